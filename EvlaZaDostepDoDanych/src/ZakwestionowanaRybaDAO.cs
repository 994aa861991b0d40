/*
 * Maps a row of dbo.ZakwestionowanaRyba that belongs to one SprawyDAO through IdSprawy, may point
 * to a GatunkiRybDAO through the nullable IdGatunkuRyby, and carries the optional Ilosc, Waga,
 * Wartosc and Opis. Each foreign key has a raw setter that refuses changes once its reference is
 * loaded or assigned, and a reference setter that writes the key itself. The two reference setters
 * differ. The GatunkiRybDAO setter only swaps the reference and the key. The SprawyDAO setter also
 * moves this row out of the old owner's ZakwestionowanaRybaDAO collection and into the new
 * owner's, which keeps both sides consistent.
 */
namespace EvlaZa.DostepDoDanych
{
    using System.ComponentModel;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ZakwestionowanaRyba")]
	public class ZakwestionowanaRybaDAO : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;
		
		private int _IdSprawy;
		
		/// <summary>
		/// The field is nullable because the column allows NULL, so a row may have no GatunkiRybDAO
		/// at all.
		/// </summary>
		private System.Nullable<int> _IdGatunkuRyby;
		
		private System.Nullable<int> _Ilosc;
		
		/// <summary>
		/// Decimal(10,2) holds at most eight digits before the point and two after, so 12345678.99
		/// is the largest value; the setter does not check this range.
		/// </summary>
		private System.Nullable<decimal> _Waga;
		
		private System.Nullable<decimal> _Wartosc;
		
		private string _Opis;
		
		private EntityRef<GatunkiRybDAO> _GatunkiRyb;
		
		private EntityRef<SprawyDAO> _Sprawy;

		public ZakwestionowanaRybaDAO()
		{
			this._GatunkiRyb = default(EntityRef<GatunkiRybDAO>);
			this._Sprawy = default(EntityRef<SprawyDAO>);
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
					// Once SprawyDAO is loaded or assigned, move the row through that property,
					// because the raw key can no longer change.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdGatunkuRyby", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdGatunkuRyby
		{
			get
			{
				return this._IdGatunkuRyby;
			}
			set
			{
				// The lifted comparison treats null and null as equal, so clearing a key that is
				// already empty raises no events, while null against 5 counts as a change.
				if ((this._IdGatunkuRyby != value))
				{
					if (this._GatunkiRyb.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdGatunkuRyby = value;
					this.SendPropertyChanged("IdGatunkuRyby");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ilosc", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> Ilosc
		{
			get
			{
				return this._Ilosc;
			}
			set
			{
				if ((this._Ilosc != value))
				{
					this.SendPropertyChanging();
					this._Ilosc = value;
					this.SendPropertyChanged("Ilosc");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Waga", DbType="Decimal(10,2)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Waga
		{
			get
			{
				return this._Waga;
			}
			set
			{
				// Decimal equality ignores trailing zeros, so changing 1.5 to 1.50 raises no
				// events and keeps the old scale.
				if ((this._Waga != value))
				{
					this.SendPropertyChanging();
					this._Waga = value;
					this.SendPropertyChanged("Waga");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Wartosc", DbType="Decimal(10,2)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Wartosc
		{
			get
			{
				return this._Wartosc;
			}
			set
			{
				if ((this._Wartosc != value))
				{
					this.SendPropertyChanging();
					this._Wartosc = value;
					this.SendPropertyChanged("Wartosc");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Opis", DbType="VarChar(1000)", UpdateCheck=UpdateCheck.Never)]
		public string Opis
		{
			get
			{
				return this._Opis;
			}
			set
			{
				if ((this._Opis != value))
				{
					this.SendPropertyChanging();
					this._Opis = value;
					this.SendPropertyChanged("Opis");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GatunkiRybDAO_ZakwestionowanaRybaDAO", Storage="_GatunkiRyb", ThisKey="IdGatunkuRyby", OtherKey="Id", IsForeignKey=true)]
		public GatunkiRybDAO GatunkiRybDAO
		{
			get
			{
				return this._GatunkiRyb.Entity;
			}
			set
			{
				// Unlike SprawyDAO, this setter updates no collection, as the species has none;
				// the reference and IdGatunkuRyby change together.
				if ((this._GatunkiRyb.Entity != value))
				{
					this.SendPropertyChanging();
					this._GatunkiRyb.Entity = value;
					// default(Nullable<int>) is null, so clearing the reference sets IdGatunkuRyby
					// to null rather than 0, which matches the nullable column.
					this._IdGatunkuRyby = (value != null) ? value.Id : default(Nullable<int>);
					this.SendPropertyChanged("GatunkiRybDAO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SprawyDAO_ZakwestionowanaRybaDAO", Storage="_Sprawy", ThisKey="IdSprawy", OtherKey="Id", IsForeignKey=true)]
		public SprawyDAO SprawyDAO
		{
			get
			{
				return this._Sprawy.Entity;
			}
			set
			{
				SprawyDAO previousValue = this._Sprawy.Entity;
				// The second condition lets an assignment through even when the value matches, as
				// long as the reference was never loaded or assigned. For example, setting null on
				// a fresh object still marks the reference as assigned and writes 0 to IdSprawy.
				if (((previousValue != value) 
							|| (this._Sprawy.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove. If removal calls back into this
						// setter with null, that call finds null on both sides with the reference
						// already assigned, and stops instead of removing again.
						this._Sprawy.Entity = null;
						previousValue.ZakwestionowanaRybaDAO.Remove(this);
					}
					// The new reference is stored before Add for the same reason: a callback that
					// sets this property to value finds it already set and does nothing.
					this._Sprawy.Entity = value;
					if ((value != null))
					{
						value.ZakwestionowanaRybaDAO.Add(this);
						this._IdSprawy = value.Id;
					}
					else
					{
						// Without a SprawyDAO, the non-nullable key falls back to 0.
						this._IdSprawy = default(int);
					}
					this.SendPropertyChanged("SprawyDAO");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raised with the shared empty-name args before any field or collection is touched.
		/// </summary>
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
	}
}
