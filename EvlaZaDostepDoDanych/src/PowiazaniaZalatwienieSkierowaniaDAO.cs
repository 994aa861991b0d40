/*
 * Maps one row of dbo.PowiazaniaZalatwienieSkierowania, whose composite primary key is the pair
 * IdZalatwienia and IdSkierowania, each also a foreign key to the Id of a SposobyZalatwieniaDAO or
 * a MiejscaSkierowanDAO. Each key can be set either as a raw number or through its matching
 * reference property. Once a reference has been loaded or assigned, the raw setter refuses
 * changes, so the number and the reference cannot drift apart. Every effective write raises
 * PropertyChanging before the change and PropertyChanged after it, which is how a tracking
 * DataContext notices edits.
 */
namespace EvlaZa.DostepDoDanych
{
    using System.ComponentModel;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PowiazaniaZalatwienieSkierowania")]
	public class PowiazaniaZalatwienieSkierowaniaDAO : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging this class
		/// raises, so no object is allocated for that event on each write.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _IdZalatwienia;
		
		private int _IdSkierowania;
		
		private EntityRef<SposobyZalatwieniaDAO> _SposobyZalatwienia;
		
		private EntityRef<MiejscaSkierowanDAO> _MiejscaSkierowania;

		/// <summary>
		/// A default EntityRef holds nothing and reports HasLoadedOrAssignedValue as false, so both
		/// raw key setters stay usable until a reference is set or loaded.
		/// </summary>
		public PowiazaniaZalatwienieSkierowaniaDAO()
		{
			this._SposobyZalatwienia = default(EntityRef<SposobyZalatwieniaDAO>);
			this._MiejscaSkierowania = default(EntityRef<MiejscaSkierowanDAO>);
		}
		
		/// <summary>
		/// UpdateCheck.Never keeps this column out of the optimistic concurrency check on update
		/// and delete.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdZalatwienia", DbType="Int NOT NULL", IsPrimaryKey=true, UpdateCheck=UpdateCheck.Never)]
		public int IdZalatwienia
		{
			get
			{
				return this._IdZalatwienia;
			}
			set
			{
				// Writing the same number again raises no events and skips the reference check.
				if ((this._IdZalatwienia != value))
				{
					// Once the reference is loaded or assigned, change the key through
					// SposobyZalatwieniaDAO instead, because a raw write here would disagree with
					// the referenced row's Id.
					if (this._SposobyZalatwienia.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdZalatwienia = value;
					this.SendPropertyChanged("IdZalatwienia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdSkierowania", DbType="Int NOT NULL", IsPrimaryKey=true, UpdateCheck=UpdateCheck.Never)]
		public int IdSkierowania
		{
			get
			{
				return this._IdSkierowania;
			}
			set
			{
				if ((this._IdSkierowania != value))
				{
					if (this._MiejscaSkierowania.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdSkierowania = value;
					this.SendPropertyChanged("IdSkierowania");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SposobyZalatwieniaDAO_PowiazaniaZalatwienieSkierowaniaDAO", Storage="_SposobyZalatwienia", ThisKey="IdZalatwienia", OtherKey="Id", IsForeignKey=true)]
		public SposobyZalatwieniaDAO SposobyZalatwieniaDAO
		{
			get
			{
				return this._SposobyZalatwienia.Entity;
			}
			set
			{
				// This swaps the reference and writes IdZalatwienia with it; the settling side
				// holds no collection of links to update.
				if ((this._SposobyZalatwienia.Entity != value))
				{
					this.SendPropertyChanging();
					this._SposobyZalatwienia.Entity = value;
					// A null reference stores 0, because the column is a non-nullable int. For
					// example, clearing the reference of a row linked to Id 7 leaves IdZalatwienia
					// at 0.
					this._IdZalatwienia = (value != null) ? value.Id : default(int);
					this.SendPropertyChanged("SposobyZalatwieniaDAO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MiejscaSkierowanDAO_PowiazaniaZalatwienieSkierowaniaDAO", Storage="_MiejscaSkierowania", ThisKey="IdSkierowania", OtherKey="Id", IsForeignKey=true)]
		public MiejscaSkierowanDAO MiejscaSkierowanDAO
		{
			get
			{
				return this._MiejscaSkierowania.Entity;
			}
			set
			{
				// As above, the reference and IdSkierowania change together.
				if ((this._MiejscaSkierowania.Entity != value))
				{
					this.SendPropertyChanging();
					this._MiejscaSkierowania.Entity = value;
					// As with the other key, null gives 0; otherwise the new row's Id is copied.
					this._IdSkierowania = (value != null) ? value.Id : default(int);
					this.SendPropertyChanged("MiejscaSkierowanDAO");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raised before the field changes, so a listener can still read the old value.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// A fresh args object carries the property name. For the reference setters this is the
		/// reference's name, not the key's, even though the key field changed too.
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
