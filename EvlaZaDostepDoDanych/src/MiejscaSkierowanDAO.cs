/*
 * Maps one row of dbo.MiejscaSkierowan for LINQ to SQL: a name, an optional one-character
 * RodzajSprawy and an active flag. It also links to SprawaSkierowaniaDAO rows and to one
 * PowiazaniaZalatwienieSkierowaniaDAO row. Column setters raise PropertyChanging before and
 * PropertyChanged after storing a differing value. The child set keeps each child's back-reference
 * in step through the attach and detach callbacks wired in the constructor. The single reference
 * uses this row's own Id as its key.
 */
#pragma warning disable 1591

namespace EvlaZa.DostepDoDanych
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MiejscaSkierowan")]
	public class MiejscaSkierowanDAO : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private System.Nullable<char> _RodzajSprawy;
		
		private string _Nazwa;
		
		private bool _CzyAktywny;
		
		private EntitySet<SprawaSkierowaniaDAO> _SprawaSkierowania;
		
		private EntityRef<PowiazaniaZalatwienieSkierowaniaDAO> _PowiazaniaZalatwienieSkierowania;
		
		public MiejscaSkierowanDAO()
		{
			// The set calls these callbacks when an item is added or removed. They set or clear
			// that child's MiejscaSkierowanDAO reference.
			this._SprawaSkierowania = new EntitySet<SprawaSkierowaniaDAO>(new Action<SprawaSkierowaniaDAO>(this.attach_SprawaSkierowania), new Action<SprawaSkierowaniaDAO>(this.detach_SprawaSkierowania));
			this._PowiazaniaZalatwienieSkierowania = default(EntityRef<PowiazaniaZalatwienieSkierowaniaDAO>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					// Id is also the foreign key of the PowiazaniaZalatwienieSkierowaniaDAO
					// association. Once that reference is loaded or assigned, Id cannot change,
					// even though Id is the identity column filled on insert.
					if (this._PowiazaniaZalatwienieSkierowania.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RodzajSprawy", DbType="Char(1)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<char> RodzajSprawy
		{
			get
			{
				return this._RodzajSprawy;
			}
			set
			{
				if ((this._RodzajSprawy != value))
				{
					this.SendPropertyChanging();
					this._RodzajSprawy = value;
					this.SendPropertyChanged("RodzajSprawy");
				}
			}
		}
		
		/// <summary>
		/// The mapping declares the column non-nullable, but the setter itself accepts null and any
		/// length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nazwa", DbType="VarChar(100) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Nazwa
		{
			get
			{
				return this._Nazwa;
			}
			set
			{
				if ((this._Nazwa != value))
				{
					this.SendPropertyChanging();
					this._Nazwa = value;
					this.SendPropertyChanged("Nazwa");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CzyAktywny", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool CzyAktywny
		{
			get
			{
				return this._CzyAktywny;
			}
			set
			{
				if ((this._CzyAktywny != value))
				{
					this.SendPropertyChanging();
					this._CzyAktywny = value;
					this.SendPropertyChanged("CzyAktywny");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MiejscaSkierowanDAO_SprawaSkierowaniaDAO", Storage="_SprawaSkierowania", ThisKey="Id", OtherKey="IdSkierowania")]
		public EntitySet<SprawaSkierowaniaDAO> SprawaSkierowaniaDAO
		{
			get
			{
				return this._SprawaSkierowania;
			}
			set
			{
				// Assign replaces the contents of the existing set with those of value instead of
				// swapping the set object. The callbacks registered in the constructor therefore
				// stay attached.
				this._SprawaSkierowania.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PowiazaniaZalatwienieSkierowaniaDAO_MiejscaSkierowanDAO", Storage="_PowiazaniaZalatwienieSkierowania", ThisKey="Id", OtherKey="IdSkierowania", IsForeignKey=true)]
		public PowiazaniaZalatwienieSkierowaniaDAO PowiazaniaZalatwienieSkierowaniaDAO
		{
			get
			{
				return this._PowiazaniaZalatwienieSkierowania.Entity;
			}
			set
			{
				PowiazaniaZalatwienieSkierowaniaDAO previousValue = this._PowiazaniaZalatwienieSkierowania.Entity;
				// Only the reference is swapped here. Id is not rewritten and nothing on the other
				// object is updated. Because HasLoadedOrAssignedValue is not checked, assigning
				// null to an empty reference changes nothing.
				if ((previousValue != value))
				{
					this.SendPropertyChanging();
					this._PowiazaniaZalatwienieSkierowania.Entity = value;
					this.SendPropertyChanged("PowiazaniaZalatwienieSkierowaniaDAO");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_SprawaSkierowania(SprawaSkierowaniaDAO entity)
		{
			// The changing event is raised on this object before the child's reference is pointed
			// at it.
			this.SendPropertyChanging();
			entity.MiejscaSkierowanDAO = this;
		}
		
		private void detach_SprawaSkierowania(SprawaSkierowaniaDAO entity)
		{
			this.SendPropertyChanging();
			// Removing a child from the set clears its MiejscaSkierowanDAO reference. The child's
			// own navigation setter then decides what happens to its IdSkierowania.
			entity.MiejscaSkierowanDAO = null;
		}
	}
}
#pragma warning restore 1591
