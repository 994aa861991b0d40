/*
 * Maps dbo.SprawaSkierowania, a link row whose composite primary key is the pair IdSprawy and
 * IdSkierowania. Each part of that key is also a foreign key, to a SprawyDAO row and to a
 * MiejscaSkierowanDAO row. Each key can be set as a plain int until its reference is loaded or
 * assigned; after that, only the reference property may change it. The reference setters take this
 * row out of the old parent's SprawaSkierowaniaDAO set and add it to the new parent's set. They
 * also copy the parent's Id into the matching key field.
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
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SprawaSkierowania")]
    public class SprawaSkierowaniaDAO : INotifyPropertyChanging, INotifyPropertyChanged
    {
		
		/// <summary>
		/// A single static args object with an empty property name is reused for every changing
		/// event.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdSprawy;
		
		private int _IdSkierowania;
		
		private EntityRef<MiejscaSkierowanDAO> _MiejscaSkierowan;
		
		private EntityRef<SprawyDAO> _Sprawy;

		public SprawaSkierowaniaDAO()
		{
			// Both references start empty and unassigned, which is what lets the key setters below
			// accept new values.
			this._MiejscaSkierowan = default(EntityRef<MiejscaSkierowanDAO>);
			this._Sprawy = default(EntityRef<SprawyDAO>);
		}
		
		/// <summary>
		/// First half of the composite key. Any change to it counts as a change of identity for
		/// this row.
		/// </summary>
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
					// After SprawyDAO has been loaded or assigned, writing a different IdSprawy
					// throws ForeignKeyReferenceAlreadyHasValueException, so the key cannot drift
					// away from the referenced object.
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
					if (this._MiejscaSkierowan.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdSkierowania = value;
					this.SendPropertyChanged("IdSkierowania");
				}
			}
		}
		
		/// <summary>
		/// IdSkierowania on this row is matched against Id on MiejscaSkierowanDAO.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MiejscaSkierowanDAO_SprawaSkierowaniaDAO", Storage="_MiejscaSkierowan", ThisKey="IdSkierowania", OtherKey="Id", IsForeignKey=true)]
		public MiejscaSkierowanDAO MiejscaSkierowanDAO
		{
			get
			{
				return this._MiejscaSkierowan.Entity;
			}
			set
			{
				MiejscaSkierowanDAO previousValue = this._MiejscaSkierowan.Entity;
				// The second condition lets the very first assignment through even when it is
				// null. For a new row, setting MiejscaSkierowanDAO = null passes the test, marks
				// the reference as assigned and sets IdSkierowania to 0. From then on, setting
				// IdSkierowania to 5 throws.
				if (((previousValue != value) 
							|| (this._MiejscaSkierowan.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MiejscaSkierowan.Entity = null;
						// The reference is cleared before Remove, so any call back into this
						// setter during the removal finds previousValue already null.
						previousValue.SprawaSkierowaniaDAO.Remove(this);
					}
					// The new entity is stored before Add runs. Any call back into this setter
					// with the same parent then sees previousValue equal to value, finds the
					// reference assigned, and does nothing.
					this._MiejscaSkierowan.Entity = value;
					if ((value != null))
					{
						value.SprawaSkierowaniaDAO.Add(this);
						// The key field is written directly. No IdSkierowania event fires and that
						// setter's guard is not consulted; only the MiejscaSkierowanDAO event
						// below is raised.
						this._IdSkierowania = value.Id;
					}
					else
					{
						// Clearing the reference resets the key to 0.
						this._IdSkierowania = default(int);
					}
					this.SendPropertyChanged("MiejscaSkierowanDAO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SprawyDAO_SprawaSkierowaniaDAO", Storage="_Sprawy", ThisKey="IdSprawy", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.SprawaSkierowaniaDAO.Remove(this);
					}
					this._Sprawy.Entity = value;
					if ((value != null))
					{
						value.SprawaSkierowaniaDAO.Add(this);
						// The SprawyDAO side follows the same steps: the parent's Id becomes
						// IdSprawy, and the row joins that parent's SprawaSkierowaniaDAO set.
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
		
		/// <summary>
		/// Raised before any write, including the key writes made inside the reference setters.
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
