/*
 * Maps four SQL Server tables (dbo.Uzytkownicy, dbo.ParametryGlobalne, dbo.GatunkiRyb,
 * dbo.OrganyWystawiajaceMandaty) to LINQ to SQL entity classes through Table and Column
 * attributes. Each property setter compares the new value with its backing field and, only when
 * they differ, raises PropertyChanging before the write and PropertyChanged after it, which is how
 * a change-tracking DataContext learns that an entity needs updating. Every mapped column here
 * uses UpdateCheck.Never, so these columns are not part of any optimistic concurrency check on
 * update. OrganyWystawiajaceMandatyDAO also owns an EntitySet of MandatyDAO rows whose add and
 * remove callbacks set or clear each row's back-reference.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;

namespace EvlaZa.DostepDoDanych
{
	/// <summary>
	/// Row of dbo.Uzytkownicy keyed by the Uzytkownik string; nothing in this class checks string
	/// lengths against the VarChar limits declared on its columns.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Uzytkownicy")]
	public class UzytkownicyDAO : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared, property-less instance is reused for every PropertyChanging event, so no
		/// allocation happens per change, but handlers cannot tell from it which property is about
		/// to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private string _Uzytkownik;
		
		private string _Haslo;
		
		private int _Uprawnienia;
		
		private System.DateTime _DataZmianyHasla;
		public UzytkownicyDAO()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Uzytkownik", DbType="VarChar(50) NOT NULL", CanBeNull=false, IsPrimaryKey=true, UpdateCheck=UpdateCheck.Never)]
		public string Uzytkownik
		{
			get
			{
				return this._Uzytkownik;
			}
			set
			{
				// String != compares content, so assigning an equal string, or null over null,
				// raises no events and leaves the entity unmarked.
				if ((this._Uzytkownik != value))
				{
					// Raised before the field is written so a listener can still capture the old
					// state of the entity.
					this.SendPropertyChanging();
					this._Uzytkownik = value;
					this.SendPropertyChanged("Uzytkownik");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Haslo", DbType="VarChar(100) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Haslo
		{
			get
			{
				return this._Haslo;
			}
			set
			{
				if ((this._Haslo != value))
				{
					this.SendPropertyChanging();
					this._Haslo = value;
					this.SendPropertyChanged("Haslo");
				}
			}
		}
		
		/// <summary>
		/// Int is a value type, so no CanBeNull is needed; an unset entity holds 0 here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Uprawnienia", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int Uprawnienia
		{
			get
			{
				return this._Uprawnienia;
			}
			set
			{
				if ((this._Uprawnienia != value))
				{
					this.SendPropertyChanging();
					this._Uprawnienia = value;
					this.SendPropertyChanged("Uprawnienia");
				}
			}
		}
		
		/// <summary>
		/// DateTime equality compares ticks only, so assigning a value with the same ticks but a
		/// different Kind raises no events and is not saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataZmianyHasla", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime DataZmianyHasla
		{
			get
			{
				return this._DataZmianyHasla;
			}
			set
			{
				if ((this._DataZmianyHasla != value))
				{
					this.SendPropertyChanging();
					this._DataZmianyHasla = value;
					this.SendPropertyChanged("DataZmianyHasla");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Does nothing when no handler is attached; being protected virtual, a derived class can
		/// replace how the notice is sent.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing notice, this allocates new args on each call so the property name
		/// reaches the handler.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
    }

	/// <summary>
	/// Name/value row of dbo.ParametryGlobalne, keyed by Nazwa, with Wartosc holding up to 1000
	/// characters as declared for the column.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ParametryGlobalne")]
	public class ParametryGlobalneDAO : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private string _Nazwa;
		
		private string _Wartosc;
		public ParametryGlobalneDAO()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nazwa", DbType="VarChar(100) NOT NULL", CanBeNull=false, IsPrimaryKey=true, UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Wartosc", DbType="VarChar(1000) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Wartosc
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

	/// <summary>
	/// Row of dbo.GatunkiRyb with a database-generated Id and a CzyAktywny flag mapped to a Bit
	/// column.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.GatunkiRyb")]
	public class GatunkiRybDAO : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private int _Id;
		private string _Nazwa;
		
		private bool _CzyAktywny;

		public GatunkiRybDAO()
		{
		}
		
		/// <summary>
		/// IsDbGenerated with AutoSync.OnInsert means the database assigns the IDENTITY value and
		/// LINQ to SQL reads it back into Id after the insert, so a value set here before inserting
		/// is not what ends up stored.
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
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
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

	/// <summary>
	/// Row of dbo.OrganyWystawiajaceMandaty that, besides its own columns, exposes the MandatyDAO
	/// rows linked to it by Id.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.OrganyWystawiajaceMandaty")]
	public class OrganyWystawiajaceMandatyDAO : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private int _Id;
		private string _Nazwa;
		
		private bool _CzyAktywny;
		/// <summary>
		/// Child collection for the association below; it is created in the constructor, so the
		/// getter never returns null.
		/// </summary>
		private EntitySet<MandatyDAO> _Mandaty;

		public OrganyWystawiajaceMandatyDAO()
		{
			// The two callbacks run whenever an entity is added to or removed from the set,
			// keeping each child's back-reference in step with the collection.
			this._Mandaty = new EntitySet<MandatyDAO>(new Action<MandatyDAO>(this.attach_Mandaty), new Action<MandatyDAO>(this.detach_Mandaty));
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nazwa", DbType="VarChar(500) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
		
		/// <summary>
		/// Links this Id to the IdOrganuWystawiajacego column of the child rows, e.g. Id 5 collects
		/// every MandatyDAO whose IdOrganuWystawiajacego is 5.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="OrganyWystawiajaceMandatyDAO_MandatyDAO", Storage="_Mandaty", ThisKey="Id", OtherKey="IdOrganuWystawiajacego")]
		public EntitySet<MandatyDAO> MandatyDAO
		{
			get
			{
				return this._Mandaty;
			}
			set
			{
				// Assign replaces the contents of the existing set instead of swapping the object,
				// so the attach and detach callbacks stay wired.
				this._Mandaty.Assign(value);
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
		/// Marks this entity as changing, then points the added child at this parent through its
		/// OrganWydajacyDAO property.
		/// </summary>
		private void attach_Mandaty(MandatyDAO entity)
		{
			this.SendPropertyChanging();
			entity.OrganWydajacyDAO = this;
		}
		
		/// <summary>
		/// Marks this entity as changing, then clears the removed child's OrganWydajacyDAO
		/// reference so it no longer points here.
		/// </summary>
		private void detach_Mandaty(MandatyDAO entity)
		{
			this.SendPropertyChanging();
			entity.OrganWydajacyDAO = null;
		}
    }
}
#pragma warning restore 1591
