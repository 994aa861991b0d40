/*
 * Maps a row of dbo.ZakwestionowanySprzet that links one SprawyDAO through IdSprawy and one
 * SprzetKlusowniczyDAO through IdSprzetu, and holds a required Ilosc and an optional Opis. Both
 * keys are non-nullable ints. Unlike ZakwestionowanaRybaDAO, both reference setters here keep a
 * collection on the other side in step: each removes this row from the previous owner's
 * ZakwestionowanySprzetDAO set and adds it to the new owner's. The raw key setters throw once the
 * matching reference is loaded or assigned, so after that the references are the only way to
 * re-point the row.
 */
namespace EvlaZa.DostepDoDanych
{
    using System.ComponentModel;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ZakwestionowanySprzet")]
	public class ZakwestionowanySprzetDAO : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;
		
		private int _IdSprawy;
		
		private int _IdSprzetu;
		
		private int _Ilosc;
		
		private string _Opis;
		
		private EntityRef<SprawyDAO> _Sprawy;
		
		private EntityRef<SprzetKlusowniczyDAO> _SprzetKlusowniczy;

		public ZakwestionowanySprzetDAO()
		{
			// Both references start empty, so IdSprawy and IdSprzetu can be set directly on a new
			// object until a reference is assigned.
			this._Sprawy = default(EntityRef<SprawyDAO>);
			this._SprzetKlusowniczy = default(EntityRef<SprzetKlusowniczyDAO>);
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
					// This exception means the row must be moved through SprawyDAO, which also
					// updates the collections on both sides.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdSprzetu", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdSprzetu
		{
			get
			{
				return this._IdSprzetu;
			}
			set
			{
				if ((this._IdSprzetu != value))
				{
					// The same guard protects IdSprzetu once SprzetKlusowniczyDAO has been set or
					// loaded.
					if (this._SprzetKlusowniczy.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdSprzetu = value;
					this.SendPropertyChanged("IdSprzetu");
				}
			}
		}
		
		/// <summary>
		/// Ilosc is a plain int with no range check, so zero or negative counts pass through
		/// unchanged.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ilosc", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int Ilosc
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SprawyDAO_ZakwestionowanySprzetDAO", Storage="_Sprawy", ThisKey="IdSprawy", OtherKey="Id", IsForeignKey=true)]
		public SprawyDAO SprawyDAO
		{
			get
			{
				return this._Sprawy.Entity;
			}
			set
			{
				SprawyDAO previousValue = this._Sprawy.Entity;
				// The setter also runs when the reference was never loaded or assigned, so a first
				// assignment of null still counts: it marks the reference as assigned and sets
				// IdSprawy to 0.
				if (((previousValue != value) 
							|| (this._Sprawy.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before Remove, and storing the new one before
						// Add, turns any callback into this setter from the collections into a
						// no-op, because the callback finds the reference already holding the
						// value it is given.
						this._Sprawy.Entity = null;
						previousValue.ZakwestionowanySprzetDAO.Remove(this);
					}
					this._Sprawy.Entity = value;
					if ((value != null))
					{
						value.ZakwestionowanySprzetDAO.Add(this);
						this._IdSprawy = value.Id;
					}
					else
					{
						this._IdSprawy = default(int);
					}
					this.SendPropertyChanged("SprawyDAO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SprzetKlusowniczyDAO_ZakwestionowanySprzetDAO", Storage="_SprzetKlusowniczy", ThisKey="IdSprzetu", OtherKey="Id", IsForeignKey=true)]
		public SprzetKlusowniczyDAO SprzetKlusowniczyDAO
		{
			get
			{
				return this._SprzetKlusowniczy.Entity;
			}
			set
			{
				SprzetKlusowniczyDAO previousValue = this._SprzetKlusowniczy.Entity;
				// This is the same re-pointing sequence as for SprawyDAO above, applied to
				// SprzetKlusowniczyDAO and IdSprzetu.
				if (((previousValue != value) 
							|| (this._SprzetKlusowniczy.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SprzetKlusowniczy.Entity = null;
						previousValue.ZakwestionowanySprzetDAO.Remove(this);
					}
					this._SprzetKlusowniczy.Entity = value;
					if ((value != null))
					{
						value.ZakwestionowanySprzetDAO.Add(this);
						this._IdSprzetu = value.Id;
					}
					else
					{
						// With no SprzetKlusowniczyDAO the key becomes 0, because the int column
						// cannot hold null.
						this._IdSprzetu = default(int);
					}
					this.SendPropertyChanged("SprzetKlusowniczyDAO");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raised with the shared empty-name args before any field is touched, including from the
		/// reference setters before either collection changes.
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
