/*
 * Maps rows of the dbo.RodzajeDokumentowTozsamosci table to objects for LINQ to SQL. Each object
 * holds three columns and a one-to-many set of OsobyKontrolowaneDAO rows, joined from Id to their
 * IdDokumentuToz. Each column setter raises PropertyChanging before the write and PropertyChanged
 * after it, and only when the value differs, so a subscribed change tracker can record edits.
 * Adding a child to the set or removing one runs the attach or detach callback, which points the
 * child's back-reference at this object or clears it.
 */
using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.ComponentModel;


namespace EvlaZa.DostepDoDanych
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.RodzajeDokumentowTozsamosci")]
    public class RodzajeDokumentowTozsamosciDAO : INotifyPropertyChanging, INotifyPropertyChanged
    {
		
		/// <summary>
		/// One shared instance with an empty property name is sent with every changing
		/// notification, so handlers learn that the object is about to change but not which
		/// property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Nazwa;
		
		private bool _CzyAktywny;
		
		private EntitySet<OsobyKontrolowaneDAO> _OsobyKontrolowane;

		public RodzajeDokumentowTozsamosciDAO()
		{
			// The set calls attach_OsobyKontrolowane on each Add and detach_OsobyKontrolowane on
			// each Remove, so both sides of the relation change together.
			this._OsobyKontrolowane = new EntitySet<OsobyKontrolowaneDAO>(new Action<OsobyKontrolowaneDAO>(this.attach_OsobyKontrolowane), new Action<OsobyKontrolowaneDAO>(this.detach_OsobyKontrolowane));
		}
		
		/// <summary>
		/// The database assigns Id on insert, and AutoSync.OnInsert reads the new value back into
		/// _Id afterwards. UpdateCheck.Never keeps this column out of concurrency checks on update.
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
		
		/// <summary>
		/// The string != operator compares by value, so assigning an equal string raises no events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nazwa", DbType="VarChar(200) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="RodzajeDokumentowTozsamosciDAO_OsobyKontrolowaneDAO", Storage="_OsobyKontrolowane", ThisKey="Id", OtherKey="IdDokumentuToz")]
		public EntitySet<OsobyKontrolowaneDAO> OsobyKontrolowaneDAO
		{
			get
			{
				return this._OsobyKontrolowane;
			}
			set
			{
				// Assign replaces the contents of the existing EntitySet rather than the field
				// itself, so the callbacks wired in the constructor stay in force.
				this._OsobyKontrolowane.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called before a field is written, so a subscriber still sees the old state when the
		/// event arrives.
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

		/// <summary>
		/// Raises the changing event on this parent as well, because adding a child changes the
		/// relation that this object holds.
		/// </summary>
		private void attach_OsobyKontrolowane(OsobyKontrolowaneDAO entity)
		{
			this.SendPropertyChanging();
			entity.RodzajeDokumentowTozsamosciDAO = this;
		}
		
		private void detach_OsobyKontrolowane(OsobyKontrolowaneDAO entity)
		{
			this.SendPropertyChanging();
			entity.RodzajeDokumentowTozsamosciDAO = null;
		}
	}
}
