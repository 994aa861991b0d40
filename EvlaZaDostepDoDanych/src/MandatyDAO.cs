/*
 * Maps one row of dbo.Mandaty for LINQ to SQL and keeps its key columns in step with the three
 * parent objects. The column setters store a value only when it differs from the current one. They
 * raise PropertyChanging before the write and PropertyChanged after it, so the DataContext's
 * change tracker sees each edit. The navigation setters write the matching key field directly and
 * move this object between the parents' MandatyDAO collections. The key setters refuse changes
 * once their parent has been loaded or assigned, so a key is changed either before the reference
 * is touched or by assigning the parent object.
 */
#pragma warning disable 1591

namespace EvlaZa.DostepDoDanych
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Row of dbo.Mandaty linked to up to three parents through IdSprawy, IdStraznikaVELRIVIK and
	/// IdOrganuWystawiajacego. Every column uses UpdateCheck.Never, so updates carry no optimistic
	/// concurrency check and the last submitted write wins.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Mandaty")]
	public class MandatyDAO : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One instance is shared by every object and every property. Its property name is empty,
		/// so a PropertyChanging listener learns only that some member is about to change, not
		/// which one.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdSprawy;
		
		private decimal _Kwota;
		
		private System.Nullable<char> _Rodzaj;
		
		private bool _CzyMandatVELRIVIK;
		
		private System.Nullable<int> _IdStraznikaVELRIVIK;
		
		private System.Nullable<System.DateTime> _DataWystawienia;
		
		private string _SeriaINumer;
		
		private System.Nullable<int> _IdOrganuWystawiajacego;
		
		private EntityRef<SprawyDAO> _Sprawy;
		
		private EntityRef<StraznicyDAO> _Straznicy;
		
		private EntityRef<OrganyWystawiajaceMandatyDAO> _OrganyWystawiajaceMandaty;
		
		public MandatyDAO()
		{
			// The references start unloaded, with HasLoadedOrAssignedValue false. That flag stays
			// false until the DataContext loads a parent or a navigation setter below runs, and
			// only then do the key setters start throwing.
			this._Sprawy = default(EntityRef<SprawyDAO>);
			this._Straznicy = default(EntityRef<StraznicyDAO>);
			this._OrganyWystawiajaceMandaty = default(EntityRef<OrganyWystawiajaceMandatyDAO>);
		}
		
		/// <summary>
		/// The database fills this from the identity. AutoSync.OnInsert copies that value back
		/// after the insert, so on a new object it stays 0 until then.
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
				// Assigning the current value does nothing and raises no events. A real change is
				// announced before the write, so the tracker can record the original state first.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdSprawy", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdSprawy
		{
			get
			{
				return this._IdSprawy;
			}
			set
			{
				if ((this._IdSprawy != value))
				{
					// Once SprawyDAO has been loaded or assigned, this number can no longer be set
					// directly, because it could then disagree with the referenced object.
					// Assigning SprawyDAO rewrites _IdSprawy itself.
					if (this._Sprawy.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdSprawy = value;
					this.SendPropertyChanged("IdSprawy");
				}
			}
		}
		
		/// <summary>
		/// Decimal(10,2) keeps two digits after the point and eight before it, so the largest
		/// amount the column holds is 99999999.99.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Kwota", DbType="Decimal(10,2) NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public decimal Kwota
		{
			get
			{
				return this._Kwota;
			}
			set
			{
				if ((this._Kwota != value))
				{
					this.SendPropertyChanging();
					this._Kwota = value;
					this.SendPropertyChanged("Kwota");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rodzaj", DbType="Char(1)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<char> Rodzaj
		{
			get
			{
				return this._Rodzaj;
			}
			set
			{
				if ((this._Rodzaj != value))
				{
					this.SendPropertyChanging();
					this._Rodzaj = value;
					this.SendPropertyChanged("Rodzaj");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CzyMandatVELRIVIK", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool CzyMandatVELRIVIK
		{
			get
			{
				return this._CzyMandatVELRIVIK;
			}
			set
			{
				if ((this._CzyMandatVELRIVIK != value))
				{
					this.SendPropertyChanging();
					this._CzyMandatVELRIVIK = value;
					this.SendPropertyChanged("CzyMandatVELRIVIK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdStraznikaVELRIVIK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdStraznikaVELRIVIK
		{
			get
			{
				return this._IdStraznikaVELRIVIK;
			}
			set
			{
				if ((this._IdStraznikaVELRIVIK != value))
				{
					// This is the same guard as IdSprawy, applied to the StraznicyDAO reference.
					// Null is a valid key here because the column allows it.
					if (this._Straznicy.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdStraznikaVELRIVIK = value;
					this.SendPropertyChanged("IdStraznikaVELRIVIK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataWystawienia", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DataWystawienia
		{
			get
			{
				return this._DataWystawienia;
			}
			set
			{
				if ((this._DataWystawienia != value))
				{
					this.SendPropertyChanging();
					this._DataWystawienia = value;
					this.SendPropertyChanged("DataWystawienia");
				}
			}
		}
		
		/// <summary>
		/// The mapping has no CanBeNull=false, so null is stored as SQL NULL. The string comparison
		/// in the setter is by value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SeriaINumer", DbType="VarChar(30)", UpdateCheck=UpdateCheck.Never)]
		public string SeriaINumer
		{
			get
			{
				return this._SeriaINumer;
			}
			set
			{
				if ((this._SeriaINumer != value))
				{
					this.SendPropertyChanging();
					this._SeriaINumer = value;
					this.SendPropertyChanged("SeriaINumer");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdOrganuWystawiajacego", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdOrganuWystawiajacego
		{
			get
			{
				return this._IdOrganuWystawiajacego;
			}
			set
			{
				if ((this._IdOrganuWystawiajacego != value))
				{
					if (this._OrganyWystawiajaceMandaty.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdOrganuWystawiajacego = value;
					this.SendPropertyChanged("IdOrganuWystawiajacego");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SprawyDAO_MandatyDAO", Storage="_Sprawy", ThisKey="IdSprawy", OtherKey="Id", IsForeignKey=true)]
		public SprawyDAO SprawyDAO
		{
			get
			{
				return this._Sprawy.Entity;
			}
			set
			{
				SprawyDAO previousValue = this._Sprawy.Entity;
				// The second condition lets the setter run even when the new value equals the old
				// one, as long as nothing was loaded or assigned yet. For example, assigning null
				// on a fresh object still marks the reference as assigned and writes 0 to
				// _IdSprawy.
				if (((previousValue != value) 
							|| (this._Sprawy.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this object leaves the old parent's
						// collection. If that removal calls back into this setter, it finds a null
						// previous value and goes no further.
						this._Sprawy.Entity = null;
						previousValue.MandatyDAO.Remove(this);
					}
					// The new parent is stored before this object is added to its collection. A
					// call back into this setter then sees the same value with
					// HasLoadedOrAssignedValue true, and the check above stops it.
					this._Sprawy.Entity = value;
					if ((value != null))
					{
						value.MandatyDAO.Add(this);
						// This writes the key field directly, bypassing the IdSprawy setter and
						// its guard. With a parent whose Id is 7, IdSprawy becomes 7 without its
						// own change event. A parent that has not been inserted yet still gives 0.
						this._IdSprawy = value.Id;
					}
					else
					{
						// Clearing the reference sets this non-nullable key to 0.
						this._IdSprawy = default(int);
					}
					this.SendPropertyChanged("SprawyDAO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="StraznicyDAO_MandatyDAO", Storage="_Straznicy", ThisKey="IdStraznikaVELRIVIK", OtherKey="Id", IsForeignKey=true)]
		public StraznicyDAO StraznicyDAO
		{
			get
			{
				return this._Straznicy.Entity;
			}
			set
			{
				StraznicyDAO previousValue = this._Straznicy.Entity;
				if (((previousValue != value) 
							|| (this._Straznicy.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Straznicy.Entity = null;
						previousValue.MandatyDAO.Remove(this);
					}
					this._Straznicy.Entity = value;
					if ((value != null))
					{
						value.MandatyDAO.Add(this);
						this._IdStraznikaVELRIVIK = value.Id;
					}
					else
					{
						// This key is nullable, so clearing the reference leaves
						// IdStraznikaVELRIVIK null rather than 0.
						this._IdStraznikaVELRIVIK = default(Nullable<int>);
					}
					this.SendPropertyChanged("StraznicyDAO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="OrganyWystawiajaceMandatyDAO_MandatyDAO", Storage="_OrganyWystawiajaceMandaty", ThisKey="IdOrganuWystawiajacego", OtherKey="Id", IsForeignKey=true)]
		public OrganyWystawiajaceMandatyDAO OrganWydajacyDAO
		{
			get
			{
				return this._OrganyWystawiajaceMandaty.Entity;
			}
			set
			{
				OrganyWystawiajaceMandatyDAO previousValue = this._OrganyWystawiajaceMandaty.Entity;
				if (((previousValue != value) 
							|| (this._OrganyWystawiajaceMandaty.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._OrganyWystawiajaceMandaty.Entity = null;
						previousValue.MandatyDAO.Remove(this);
					}
					this._OrganyWystawiajaceMandaty.Entity = value;
					if ((value != null))
					{
						value.MandatyDAO.Add(this);
						this._IdOrganuWystawiajacego = value.Id;
					}
					else
					{
						this._IdOrganuWystawiajacego = default(Nullable<int>);
					}
					// The event names the public property OrganWydajacyDAO, not the storage field
					// or the association.
					this.SendPropertyChanged("OrganWydajacyDAO");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Every setter calls this before it writes. It passes the shared empty-name argument each
		/// time.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new argument object is created on each call, carrying the property name the setter
		/// passed in.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
