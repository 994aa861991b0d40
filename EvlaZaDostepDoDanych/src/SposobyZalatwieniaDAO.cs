/*
 * Maps rows of dbo.SposobyZalatwienia for LINQ to SQL. Each object holds five columns, a
 * one-to-many set of SprawaZalatwieniaDAO rows keyed from Id to their IdZalatwienia, and a single
 * PowiazaniaZalatwienieSkierowaniaDAO reference whose foreign key is this row's own Id. Setters
 * raise PropertyChanging before a write and PropertyChanged after it, and only when the value
 * actually changes. The attach and detach callbacks of the child set set or clear each child's
 * SposobyZalatwieniaDAO property. That property's setter adds the child back to this set, and its
 * own guard keeps the two calls from looping.
 */
using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.ComponentModel;


namespace EvlaZa.DostepDoDanych
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SposobyZalatwienia")]
    public class SposobyZalatwieniaDAO : INotifyPropertyChanging, INotifyPropertyChanged
    {
		
		/// <summary>
		/// One shared instance with an empty property name serves every changing notification, so
		/// listeners are not told which property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private System.Nullable<char> _RodzajSprawy;
		
		private string _Nazwa;
		
		private bool _WymaganyMandat;
		
		private bool _CzyAktywny;
		
		private EntitySet<SprawaZalatwieniaDAO> _SprawaZalatwienia;
		
		private EntityRef<PowiazaniaZalatwienieSkierowaniaDAO> _PowiazaniaZalatwienieSkierowania;

		public SposobyZalatwieniaDAO()
		{
			// EntitySet runs the first callback for each added child and the second for each
			// removed one.
			this._SprawaZalatwienia = new EntitySet<SprawaZalatwieniaDAO>(new Action<SprawaZalatwieniaDAO>(this.attach_SprawaZalatwienia), new Action<SprawaZalatwieniaDAO>(this.detach_SprawaZalatwienia));
			// A default EntityRef holds no entity, and it reports HasLoadedOrAssignedValue as
			// false until an entity is loaded or assigned.
			this._PowiazaniaZalatwienieSkierowania = default(EntityRef<PowiazaniaZalatwienieSkierowaniaDAO>);
		}
		
		/// <summary>
		/// The value is generated by the database on insert and copied back into _Id by AutoSync.
		/// UpdateCheck.Never leaves it out of optimistic concurrency checks.
		/// </summary>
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
					// Once the PowiazaniaZalatwienieSkierowaniaDAO reference has been loaded or
					// assigned, Id also serves as its foreign key. Changing Id directly then
					// throws; setting it to the same value passes, because the outer check skips
					// that case.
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
		
		/// <summary>
		/// Char(1) without NOT NULL maps to a nullable char. The lifted comparison treats null and
		/// null as equal, so no events fire in that case, while a change from null to a character
		/// raises both events.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WymaganyMandat", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool WymaganyMandat
		{
			get
			{
				return this._WymaganyMandat;
			}
			set
			{
				if ((this._WymaganyMandat != value))
				{
					this.SendPropertyChanging();
					this._WymaganyMandat = value;
					this.SendPropertyChanged("WymaganyMandat");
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
		
		/// <summary>
		/// Children are matched by their IdZalatwienia equalling this row's Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SposobyZalatwieniaDAO_SprawaZalatwieniaDAO", Storage="_SprawaZalatwienia", ThisKey="Id", OtherKey="IdZalatwienia")]
		public EntitySet<SprawaZalatwieniaDAO> SprawaZalatwieniaDAO
		{
			get
			{
				return this._SprawaZalatwienia;
			}
			set
			{
				this._SprawaZalatwienia.Assign(value);
			}
		}
		
		/// <summary>
		/// IsForeignKey puts the key on this side: this row's Id is matched against IdZalatwienia
		/// on the related row.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PowiazaniaZalatwienieSkierowaniaDAO_SposobyZalatwieniaDAO", Storage="_PowiazaniaZalatwienieSkierowania", ThisKey="Id", OtherKey="IdZalatwienia", IsForeignKey=true)]
		public PowiazaniaZalatwienieSkierowaniaDAO PowiazaniaZalatwienieSkierowaniaDAO
		{
			get
			{
				return this._PowiazaniaZalatwienieSkierowania.Entity;
			}
			set
			{
				// Only the held entity is replaced here. The setter does not write the Id field,
				// and it touches no collection on the related object.
				PowiazaniaZalatwienieSkierowaniaDAO previousValue = this._PowiazaniaZalatwienieSkierowania.Entity;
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

		/// <summary>
		/// Setting entity.SposobyZalatwieniaDAO to this reaches that setter. The setter finds this
		/// already stored and the reference already assigned, so it stops instead of adding the
		/// child again.
		/// </summary>
		private void attach_SprawaZalatwienia(SprawaZalatwieniaDAO entity)
		{
			this.SendPropertyChanging();
			entity.SposobyZalatwieniaDAO = this;
		}
		
		/// <summary>
		/// Clears the child's reference when it leaves this set; that setter then sets the child's
		/// IdZalatwienia to 0.
		/// </summary>
		private void detach_SprawaZalatwienia(SprawaZalatwieniaDAO entity)
		{
			this.SendPropertyChanging();
			entity.SposobyZalatwieniaDAO = null;
		}
	}
}
