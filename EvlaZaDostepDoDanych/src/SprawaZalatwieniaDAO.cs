/*
 * Maps dbo.SprawaZalatwienia, a link row keyed by the pair IdSprawy and IdZalatwienia. IdSprawy
 * references SprawyDAO and IdZalatwienia references SposobyZalatwieniaDAO. A key may be set
 * directly only while its reference is unassigned. The reference setters keep the parent's
 * collection and the key field in step with the chosen parent. On the SposobyZalatwieniaDAO side,
 * this setter and that class's attach and detach callbacks call each other, and the order of steps
 * below stops the loop.
 */
using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Collections.Generic;


namespace EvlaZa.DostepDoDanych
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SprawaZalatwienia")]
    public class SprawaZalatwieniaDAO : INotifyPropertyChanging, INotifyPropertyChanged
    {
		
		/// <summary>
		/// One reused args object with an empty name accompanies every changing event.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdSprawy;
		
		private int _IdZalatwienia;
		
		private EntityRef<SposobyZalatwieniaDAO> _SposobyZalatwienia;
		
		private EntityRef<SprawyDAO> _Sprawy;

		public SprawaZalatwieniaDAO()
		{
			// Default, unassigned references keep HasLoadedOrAssignedValue false, so both key
			// setters accept changes at first.
			this._SposobyZalatwienia = default(EntityRef<SposobyZalatwieniaDAO>);
			this._Sprawy = default(EntityRef<SprawyDAO>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdSprawy", DbType="Int NOT NULL", IsPrimaryKey=true, UpdateCheck=UpdateCheck.Never)]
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
					// A loaded or assigned SprawyDAO fixes IdSprawy; a different value here throws
					// ForeignKeyReferenceAlreadyHasValueException.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdZalatwienia", DbType="Int NOT NULL", IsPrimaryKey=true, UpdateCheck=UpdateCheck.Never)]
		public int IdZalatwienia
		{
			get
			{
				return this._IdZalatwienia;
			}
			set
			{
				if ((this._IdZalatwienia != value))
				{
					// Likewise, a loaded or assigned SposobyZalatwieniaDAO fixes IdZalatwienia.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SposobyZalatwieniaDAO_SprawaZalatwieniaDAO", Storage="_SposobyZalatwienia", ThisKey="IdZalatwienia", OtherKey="Id", IsForeignKey=true)]
		public SposobyZalatwieniaDAO SposobyZalatwieniaDAO
		{
			get
			{
				return this._SposobyZalatwienia.Entity;
			}
			set
			{
				SposobyZalatwieniaDAO previousValue = this._SposobyZalatwienia.Entity;
				// Proceeds when the parent differs, or on the first assignment even of null. That
				// first null assignment marks the reference as assigned and sets IdZalatwienia to
				// 0.
				if (((previousValue != value) 
							|| (this._SposobyZalatwienia.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference first matters. Remove runs the parent's
						// detach_SprawaZalatwienia, which sets this property to null again; that
						// inner call sees null equal to null and an assigned reference, so it
						// returns at once.
						this._SposobyZalatwienia.Entity = null;
						previousValue.SprawaZalatwieniaDAO.Remove(this);
					}
					// Storing the parent before Add matters for the same reason. Add runs
					// attach_SprawaZalatwienia, which assigns this same parent back; the inner
					// call sees previousValue equal to value and exits instead of adding again.
					this._SposobyZalatwienia.Entity = value;
					if ((value != null))
					{
						value.SprawaZalatwieniaDAO.Add(this);
						// Trace: with a parent whose Id is 3, IdZalatwienia becomes 3, and only
						// the SposobyZalatwieniaDAO changed event is raised.
						this._IdZalatwienia = value.Id;
					}
					else
					{
						// Detaching from every parent leaves IdZalatwienia at 0.
						this._IdZalatwienia = default(int);
					}
					this.SendPropertyChanged("SposobyZalatwieniaDAO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SprawyDAO_SprawaZalatwieniaDAO", Storage="_Sprawy", ThisKey="IdSprawy", OtherKey="Id", IsForeignKey=true)]
		public SprawyDAO SprawyDAO
		{
			get
			{
				return this._Sprawy.Entity;
			}
			set
			{
				SprawyDAO previousValue = this._Sprawy.Entity;
				if (((previousValue != value) 
							|| (this._Sprawy.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Sprawy.Entity = null;
						previousValue.SprawaZalatwieniaDAO.Remove(this);
					}
					this._Sprawy.Entity = value;
					if ((value != null))
					{
						value.SprawaZalatwieniaDAO.Add(this);
						// The SprawyDAO side follows the same order of steps, and IdSprawy takes
						// the parent's Id.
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
	}
}
