/*
 * Maps dbo.SprawaStraznicy, a link row that ties one SprawyDAO row to one StraznicyDAO row. The
 * two foreign keys, IdSprawy and IdStraznika, together form its primary key. Each key is a plain
 * int until its matching reference is loaded or assigned; after that, changing the key directly
 * throws. Assigning a reference moves this row between the parents' SprawaStraznicyDAO sets and
 * copies the parent's Id into the key.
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
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SprawaStraznicy")]
    public class SprawaStraznicyDAO : INotifyPropertyChanging, INotifyPropertyChanged
    {
		
		/// <summary>
		/// Shared changing args with an empty property name, sent for every property alike.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdSprawy;
		
		private int _IdStraznika;
		
		private EntityRef<SprawyDAO> _Sprawy;
		
		private EntityRef<StraznicyDAO> _Straznicy;

		public SprawaStraznicyDAO()
		{
			// Unassigned references report HasLoadedOrAssignedValue as false, so IdSprawy and
			// IdStraznika can be set freely until a reference is given.
			this._Sprawy = default(EntityRef<SprawyDAO>);
			this._Straznicy = default(EntityRef<StraznicyDAO>);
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
					// Throws only when the value really differs and SprawyDAO is already loaded or
					// assigned; in that state the key must change through the reference.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdStraznika", DbType="Int NOT NULL", IsPrimaryKey=true, UpdateCheck=UpdateCheck.Never)]
		public int IdStraznika
		{
			get
			{
				return this._IdStraznika;
			}
			set
			{
				if ((this._IdStraznika != value))
				{
					// The same rule applies to IdStraznika once StraznicyDAO has been loaded or
					// assigned.
					if (this._Straznicy.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdStraznika = value;
					this.SendPropertyChanged("IdStraznika");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SprawyDAO_SprawaStraznicyDAO", Storage="_Sprawy", ThisKey="IdSprawy", OtherKey="Id", IsForeignKey=true)]
		public SprawyDAO SprawyDAO
		{
			get
			{
				return this._Sprawy.Entity;
			}
			set
			{
				SprawyDAO previousValue = this._Sprawy.Entity;
				// Enters the block either when the parent changes or on the first assignment of
				// any value. For a new row, StraznicyDAO = null therefore marks the reference as
				// assigned and sets IdStraznika to 0.
				if (((previousValue != value) 
							|| (this._Sprawy.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is nulled before this row is removed from the old parent's
						// set, so a call back into this setter meets no previous parent.
						this._Sprawy.Entity = null;
						previousValue.SprawaStraznicyDAO.Remove(this);
					}
					// The new parent is stored before Add, so a call back into this setter with
					// the same parent matches previousValue and the already assigned reference,
					// and exits.
					this._Sprawy.Entity = value;
					if ((value != null))
					{
						value.SprawaStraznicyDAO.Add(this);
						// The key is written straight into the field. Only the SprawyDAO event
						// fires, not IdSprawy, and the foreign-key check in that setter is
						// skipped.
						this._IdSprawy = value.Id;
					}
					else
					{
						// With no parent the key falls back to 0.
						this._IdSprawy = default(int);
					}
					this.SendPropertyChanged("SprawyDAO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="StraznicyDAO_SprawaStraznicyDAO", Storage="_Straznicy", ThisKey="IdStraznika", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.SprawaStraznicyDAO.Remove(this);
					}
					this._Straznicy.Entity = value;
					if ((value != null))
					{
						value.SprawaStraznicyDAO.Add(this);
						// For a guard with Id 7, IdStraznika becomes 7, and this row joins that
						// guard's SprawaStraznicyDAO set.
						this._IdStraznika = value.Id;
					}
					else
					{
						this._IdStraznika = default(int);
					}
					this.SendPropertyChanged("StraznicyDAO");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Fired before the field changes, so a subscriber sees the row as it was.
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
