/*
 * Maps one row of dbo.Sprawy, with its Numer, Data, text columns and the OperZaloz/DataCzasZaloz
 * and Oper/DataCzas column pairs, and links it to the rows around it. Six EntitySet collections
 * hold child rows whose IdSprawy equals this Id. Four EntityRef fields hold the MiejscowosciDAO,
 * ZbiornikWodnyDAO, OsobyKontrolowaneDAO and SpoleczneStrazeRybackieDAO rows that the nullable key
 * columns point to. Scalar setters raise PropertyChanging and PropertyChanged only when the value
 * changes, and the key setters also refuse a change once the matching reference is loaded or
 * assigned. Reference setters keep key and reference in step, and the attach and detach handlers
 * keep each child's back reference in step with the collection holding it.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;

namespace EvlaZa.DostepDoDanych
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Sprawy")]
	public class SprawyDAO : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Each underscore field is the Storage named by a column or association attribute, so LINQ
		/// to SQL reads and writes it directly without going through the property setters or
		/// raising events.
		/// </summary>
		private int _Id;
		private string _Numer;
		private System.Nullable<int> _IdOsoby;
		private System.Nullable<System.DateTime> _Data;
		private System.Nullable<int> _IdMiejscowosci;
		private System.Nullable<int> _IdZbiornika;
		private System.Nullable<char> _Rodzaj;
		private string _OpisSprawy;
		private string _OpisZalatwienia;
		private string _InniSwiadkowie;
		private string _ZakwestionowanoInne;
		private bool _CzyImport;
		private string _OperZaloz;
		private System.DateTime _DataCzasZaloz;
		private string _Oper;
		private System.DateTime _DataCzas;
		private string _Flaga;
		private System.Nullable<int> _IdSpolecznejStrazyRybackiej;
		/// <summary>
		/// The collections hold child rows linked through their IdSprawy column; each is created in
		/// the constructor, so none is ever null.
		/// </summary>
		private EntitySet<MandatyDAO> _Mandaty;
		private EntitySet<SprawaSkierowaniaDAO> _SprawaSkierowania;
		private EntitySet<SprawaStraznicyDAO> _SprawaStraznicy;
		private EntitySet<SprawaZalatwieniaDAO> _SprawaZalatwienia;
		private EntitySet<ZakwestionowanySprzetDAO> _ZakwestionowanySprzet;
		private EntitySet<ZakwestionowanaRybaDAO> _ZakwestionowanaRyba;
		/// <summary>
		/// References to parent rows; each is paired with the nullable key column named in its
		/// ThisKey, and the two must describe the same parent.
		/// </summary>
		private EntityRef<MiejscowosciDAO> _Miejscowosci;
		private EntityRef<ZbiornikWodnyDAO> _Zbiorniki;
		private EntityRef<OsobyKontrolowaneDAO> _OsobyKontrolowane;
		private EntityRef<SpoleczneStrazeRybackieDAO> _SpoleczneStrazeRybackie;
		
		/// <summary>
		/// Wires each child collection to its attach and detach handler before anything can add to
		/// it, and starts every parent reference empty, so HasLoadedOrAssignedValue is false until
		/// a parent is loaded or assigned.
		/// </summary>
		public SprawyDAO()
		{
			this._Mandaty = new EntitySet<MandatyDAO>(new Action<MandatyDAO>(this.attach_Mandaty), new Action<MandatyDAO>(this.detach_Mandaty));
			this._SprawaSkierowania = new EntitySet<SprawaSkierowaniaDAO>(new Action<SprawaSkierowaniaDAO>(this.attach_SprawaSkierowania), new Action<SprawaSkierowaniaDAO>(this.detach_SprawaSkierowania));
			this._SprawaStraznicy = new EntitySet<SprawaStraznicyDAO>(new Action<SprawaStraznicyDAO>(this.attach_SprawaStraznicy), new Action<SprawaStraznicyDAO>(this.detach_SprawaStraznicy));
			this._SprawaZalatwienia = new EntitySet<SprawaZalatwieniaDAO>(new Action<SprawaZalatwieniaDAO>(this.attach_SprawaZalatwienia), new Action<SprawaZalatwieniaDAO>(this.detach_SprawaZalatwienia));
			this._ZakwestionowanySprzet = new EntitySet<ZakwestionowanySprzetDAO>(new Action<ZakwestionowanySprzetDAO>(this.attach_ZakwestionowanySprzet), new Action<ZakwestionowanySprzetDAO>(this.detach_ZakwestionowanySprzet));
			this._ZakwestionowanaRyba = new EntitySet<ZakwestionowanaRybaDAO>(new Action<ZakwestionowanaRybaDAO>(this.attach_ZakwestionowanaRyba), new Action<ZakwestionowanaRybaDAO>(this.detach_ZakwestionowanaRyba));
			this._Miejscowosci = default(EntityRef<MiejscowosciDAO>);
			this._Zbiorniki = default(EntityRef<ZbiornikWodnyDAO>);
			this._OsobyKontrolowane = default(EntityRef<OsobyKontrolowaneDAO>);
			this._SpoleczneStrazeRybackie = default(EntityRef<SpoleczneStrazeRybackieDAO>);
		}
		
		/// <summary>
		/// Filled by the IDENTITY column on insert and copied back by AutoSync.OnInsert; all six
		/// child associations use it as ThisKey, so children match this row through it.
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
		/// Like every column here, UpdateCheck.Never keeps it out of the WHERE clause of updates,
		/// so an update does not check whether another writer changed it meanwhile.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Numer", DbType="VarChar(200) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Numer
		{
			get
			{
				return this._Numer;
			}
			set
			{
				if ((this._Numer != value))
				{
					this.SendPropertyChanging();
					this._Numer = value;
					this.SendPropertyChanged("Numer");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdOsoby", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdOsoby
		{
			get
			{
				return this._IdOsoby;
			}
			set
			{
				// Setting the key to its current value skips the whole block, so it never throws,
				// even with a loaded reference.
				if ((this._IdOsoby != value))
				{
					// Once OsobyKontrolowaneDAO is loaded or assigned, the key may change only
					// through that reference, since changing it here would leave key and object
					// naming different rows; so it throws
					// ForeignKeyReferenceAlreadyHasValueException. On a new object whose reference
					// was never touched, the key can be set freely.
					if (this._OsobyKontrolowane.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdOsoby = value;
					this.SendPropertyChanged("IdOsoby");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Data", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Data
		{
			get
			{
				return this._Data;
			}
			set
			{
				if ((this._Data != value))
				{
					this.SendPropertyChanging();
					this._Data = value;
					this.SendPropertyChanged("Data");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdMiejscowosci", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdMiejscowosci
		{
			get
			{
				return this._IdMiejscowosci;
			}
			set
			{
				if ((this._IdMiejscowosci != value))
				{
					// Same rule as IdOsoby, tied to MiejscowosciDAO.
					if (this._Miejscowosci.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdMiejscowosci = value;
					this.SendPropertyChanged("IdMiejscowosci");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdZbiornika", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdZbiornika
		{
			get
			{
				return this._IdZbiornika;
			}
			set
			{
				if ((this._IdZbiornika != value))
				{
					// Same rule, tied to ZbiornikiDAO.
					if (this._Zbiorniki.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdZbiornika = value;
					this.SendPropertyChanged("IdZbiornika");
				}
			}
		}
		
		/// <summary>
		/// A nullable char stored in a Char(1) column; null leaves the column NULL.
		/// </summary>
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
		
		/// <summary>
		/// The VarChar lengths in these DbType values are not checked by the setters; they matter
		/// only when the database is written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OpisSprawy", DbType="VarChar(8000)", UpdateCheck=UpdateCheck.Never)]
		public string OpisSprawy
		{
			get
			{
				return this._OpisSprawy;
			}
			set
			{
				if ((this._OpisSprawy != value))
				{
					this.SendPropertyChanging();
					this._OpisSprawy = value;
					this.SendPropertyChanged("OpisSprawy");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OpisZalatwienia", DbType="VarChar(4000)", UpdateCheck=UpdateCheck.Never)]
		public string OpisZalatwienia
		{
			get
			{
				return this._OpisZalatwienia;
			}
			set
			{
				if ((this._OpisZalatwienia != value))
				{
					this.SendPropertyChanging();
					this._OpisZalatwienia = value;
					this.SendPropertyChanged("OpisZalatwienia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InniSwiadkowie", DbType="VarChar(1000)", UpdateCheck=UpdateCheck.Never)]
		public string InniSwiadkowie
		{
			get
			{
				return this._InniSwiadkowie;
			}
			set
			{
				if ((this._InniSwiadkowie != value))
				{
					this.SendPropertyChanging();
					this._InniSwiadkowie = value;
					this.SendPropertyChanged("InniSwiadkowie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ZakwestionowanoInne", DbType="VarChar(4000)", UpdateCheck=UpdateCheck.Never)]
		public string ZakwestionowanoInne
		{
			get
			{
				return this._ZakwestionowanoInne;
			}
			set
			{
				if ((this._ZakwestionowanoInne != value))
				{
					this.SendPropertyChanging();
					this._ZakwestionowanoInne = value;
					this.SendPropertyChanged("ZakwestionowanoInne");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CzyImport", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool CzyImport
		{
			get
			{
				return this._CzyImport;
			}
			set
			{
				if ((this._CzyImport != value))
				{
					this.SendPropertyChanging();
					this._CzyImport = value;
					this.SendPropertyChanged("CzyImport");
				}
			}
		}
		
		/// <summary>
		/// NOT NULL with CanBeNull=false means a new row needs OperZaloz and Oper set before
		/// insert, although the setters themselves accept null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OperZaloz", DbType="VarChar(50) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string OperZaloz
		{
			get
			{
				return this._OperZaloz;
			}
			set
			{
				if ((this._OperZaloz != value))
				{
					this.SendPropertyChanging();
					this._OperZaloz = value;
					this.SendPropertyChanged("OperZaloz");
				}
			}
		}
		
		/// <summary>
		/// A plain DateTime, so if it is never set it stays DateTime.MinValue, which lies outside
		/// the SQL DateTime range; DataCzasZaloz and DataCzas must be set before submitting.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataCzasZaloz", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime DataCzasZaloz
		{
			get
			{
				return this._DataCzasZaloz;
			}
			set
			{
				if ((this._DataCzasZaloz != value))
				{
					this.SendPropertyChanging();
					this._DataCzasZaloz = value;
					this.SendPropertyChanged("DataCzasZaloz");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Oper", DbType="VarChar(50) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Oper
		{
			get
			{
				return this._Oper;
			}
			set
			{
				if ((this._Oper != value))
				{
					this.SendPropertyChanging();
					this._Oper = value;
					this.SendPropertyChanged("Oper");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataCzas", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime DataCzas
		{
			get
			{
				return this._DataCzas;
			}
			set
			{
				if ((this._DataCzas != value))
				{
					this.SendPropertyChanging();
					this._DataCzas = value;
					this.SendPropertyChanged("DataCzas");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Flaga", DbType="VarChar (3)", UpdateCheck=UpdateCheck.Never)]
		public string Flaga
		{
			get
			{
				return this._Flaga;
			}
			set
			{
				if ((this._Flaga != value))
				{
					this.SendPropertyChanging();
					this._Flaga = value;
					this.SendPropertyChanged("Flaga");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdSpolecznejStrazyRybackiej", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdSpolecznejStrazyRybackiej
		{
			get
			{
				return this._IdSpolecznejStrazyRybackiej;
			}
			set
			{
				if ((this._IdSpolecznejStrazyRybackiej != value))
				{
					// Same rule, tied to SpoleczneStrazeRybackieDAO.
					if (this._SpoleczneStrazeRybackie.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdSpolecznejStrazyRybackiej = value;
					this.SendPropertyChanged("IdSpolecznejStrazyRybackiej");
				}
			}
		}
		
		/// <summary>
		/// ThisKey Id and OtherKey IdSprawy: a MandatyDAO row belongs here when its IdSprawy equals
		/// this Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SprawyDAO_MandatyDAO", Storage="_Mandaty", ThisKey="Id", OtherKey="IdSprawy")]
		public EntitySet<MandatyDAO> MandatyDAO
		{
			get
			{
				return this._Mandaty;
			}
			set
			{
				// Assign replaces the contents, running detach for each row removed and attach for
				// each row added, so their back references follow.
				this._Mandaty.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SprawyDAO_SprawaSkierowaniaDAO", Storage="_SprawaSkierowania", ThisKey="Id", OtherKey="IdSprawy")]
		public EntitySet<SprawaSkierowaniaDAO> SprawaSkierowaniaDAO
		{
			get
			{
				return this._SprawaSkierowania;
			}
			set
			{
				this._SprawaSkierowania.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SprawyDAO_SprawaStraznicyDAO", Storage="_SprawaStraznicy", ThisKey="Id", OtherKey="IdSprawy")]
		public EntitySet<SprawaStraznicyDAO> SprawaStraznicyDAO
		{
			get
			{
				return this._SprawaStraznicy;
			}
			set
			{
				this._SprawaStraznicy.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SprawyDAO_SprawaZalatwieniaDAO", Storage="_SprawaZalatwienia", ThisKey="Id", OtherKey="IdSprawy")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SprawyDAO_ZakwestionowanySprzetDAO", Storage="_ZakwestionowanySprzet", ThisKey="Id", OtherKey="IdSprawy")]
		public EntitySet<ZakwestionowanySprzetDAO> ZakwestionowanySprzetDAO
		{
			get
			{
				return this._ZakwestionowanySprzet;
			}
			set
			{
				this._ZakwestionowanySprzet.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SprawyDAO_ZakwestionowanaRybaDAO", Storage="_ZakwestionowanaRyba", ThisKey="Id", OtherKey="IdSprawy")]
		public EntitySet<ZakwestionowanaRybaDAO> ZakwestionowanaRybaDAO
		{
			get
			{
				return this._ZakwestionowanaRyba;
			}
			set
			{
				this._ZakwestionowanaRyba.Assign(value);
			}
		}
		
		/// <summary>
		/// IsForeignKey marks this side as holding the key: IdMiejscowosci on this row refers to
		/// MiejscowosciDAO.Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MiejscowosciDAO_SprawyDAO", Storage="_Miejscowosci", ThisKey="IdMiejscowosci", OtherKey="Id", IsForeignKey=true)]
		public MiejscowosciDAO MiejscowosciDAO
		{
			get
			{
				return this._Miejscowosci.Entity;
			}
			set
			{
				MiejscowosciDAO previousValue = this._Miejscowosci.Entity;
				// Runs when the parent changes, or when the reference was never loaded or
				// assigned, so even assigning null records the reference as assigned and clears
				// the key. For example, a new SprawyDAO with IdMiejscowosci = 5 is given
				// MiejscowosciDAO = null: previousValue is null, the condition holds because
				// nothing was assigned yet, and IdMiejscowosci ends as null.
				if (((previousValue != value) 
							|| (this._Miejscowosci.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Miejscowosci.Entity = null;
						previousValue.SprawyDAO.Remove(this);
					}
					this._Miejscowosci.Entity = value;
					if ((value != null))
					{
						// Joins the new parent's SprawyDAO collection and copies its Id into the
						// key field directly. This skips the IdMiejscowosci setter, which would
						// throw now that the reference is assigned.
						value.SprawyDAO.Add(this);
						this._IdMiejscowosci = value.Id;
					}
					else
					{
						// No parent means no key, so IdMiejscowosci becomes null.
						this._IdMiejscowosci = default(Nullable<int>);
					}
					this.SendPropertyChanged("MiejscowosciDAO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ZbiornikWodnyDAO_SprawyDAO", Storage="_Zbiorniki", ThisKey="IdZbiornika", OtherKey="Id", IsForeignKey=true)]
		public ZbiornikWodnyDAO ZbiornikiDAO
		{
			get
			{
				return this._Zbiorniki.Entity;
			}
			set
			{
				ZbiornikWodnyDAO previousValue = this._Zbiorniki.Entity;
				// Unlike MiejscowosciDAO, it reacts only to a different value and updates just the
				// reference and the key; it adds this row to no ZbiornikWodnyDAO collection and
				// removes it from none.
				if ((previousValue != value))
				{
					this.SendPropertyChanging();
					this._Zbiorniki.Entity = value;
					// The key is written to the field rather than through IdZbiornika, so the
					// throw for an assigned reference does not fire; a null value clears the key.
					this._IdZbiornika = (value != null) ? value.Id : default(Nullable<int>);
					this.SendPropertyChanged("ZbiornikiDAO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="OsobyKontrolowaneDAO_SprawyDAO", Storage="_OsobyKontrolowane", ThisKey="IdOsoby", OtherKey="Id", IsForeignKey=true)]
		public OsobyKontrolowaneDAO OsobyKontrolowaneDAO
		{
			get
			{
				return this._OsobyKontrolowane.Entity;
			}
			set
			{
				OsobyKontrolowaneDAO previousValue = this._OsobyKontrolowane.Entity;
				// Same sequence as MiejscowosciDAO: clear the old link, set the new one, join its
				// SprawyDAO collection and copy its Id into IdOsoby.
				if (((previousValue != value) 
							|| (this._OsobyKontrolowane.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._OsobyKontrolowane.Entity = null;
						previousValue.SprawyDAO.Remove(this);
					}
					this._OsobyKontrolowane.Entity = value;
					if ((value != null))
					{
						value.SprawyDAO.Add(this);
						this._IdOsoby = value.Id;
					}
					else
					{
						this._IdOsoby = default(Nullable<int>);
					}
					this.SendPropertyChanged("OsobyKontrolowaneDAO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SpoleczneStrazeRybackieDAO_SprawyDAO", Storage="_SpoleczneStrazeRybackie", ThisKey="IdSpolecznejStrazyRybackiej", OtherKey="Id", IsForeignKey=true)]
		public SpoleczneStrazeRybackieDAO SpoleczneStrazeRybackieDAO
		{
			get
			{
				return this._SpoleczneStrazeRybackie.Entity;
			}
			set
			{
				SpoleczneStrazeRybackieDAO previousValue = this._SpoleczneStrazeRybackie.Entity;
				// Handled like ZbiornikiDAO: only the reference and IdSpolecznejStrazyRybackiej
				// change, and SpoleczneStrazeRybackieDAO has no collection to update.
				if ((previousValue != value))
				{
					this.SendPropertyChanging();
					this._SpoleczneStrazeRybackie.Entity = value;
					this._IdSpolecznejStrazyRybackiej = (value != null) ? value.Id : default(Nullable<int>);
					this.SendPropertyChanged("SpoleczneStrazeRybackieDAO");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
        /// <summary>
        /// Called before each field write so a listener can capture the old state; one shared args
        /// object is reused for every call.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
			if ((this.PropertyChanging != null))
			{
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
        /// <summary>
        /// Raised after the write, with the property name, and only when some handler is
        /// subscribed.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
			if ((this.PropertyChanged != null))
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// EntitySet calls this when a MandatyDAO is added to MandatyDAO. It announces a change on
		/// this row, then points the child's SprawyDAO reference here, which ties the child to this
		/// row.
		/// </summary>
		private void attach_Mandaty(MandatyDAO entity)
		{
			this.SendPropertyChanging();
			entity.SprawyDAO = this;
		}
		
		/// <summary>
		/// Called on removal; clearing the child's reference detaches it from this row.
		/// </summary>
		private void detach_Mandaty(MandatyDAO entity)
		{
			this.SendPropertyChanging();
			entity.SprawyDAO = null;
		}
		
		/// <summary>
		/// The remaining attach and detach pairs repeat this for their own child types.
		/// </summary>
		private void attach_SprawaSkierowania(SprawaSkierowaniaDAO entity)
		{
			this.SendPropertyChanging();
			entity.SprawyDAO = this;
		}
		
		private void detach_SprawaSkierowania(SprawaSkierowaniaDAO entity)
		{
			this.SendPropertyChanging();
			entity.SprawyDAO = null;
		}
		
		private void attach_SprawaStraznicy(SprawaStraznicyDAO entity)
		{
			this.SendPropertyChanging();
			entity.SprawyDAO = this;
		}
		
		private void detach_SprawaStraznicy(SprawaStraznicyDAO entity)
		{
			this.SendPropertyChanging();
			entity.SprawyDAO = null;
		}
		
		private void attach_SprawaZalatwienia(SprawaZalatwieniaDAO entity)
		{
			this.SendPropertyChanging();
			entity.SprawyDAO = this;
		}
		
		private void detach_SprawaZalatwienia(SprawaZalatwieniaDAO entity)
		{
			this.SendPropertyChanging();
			entity.SprawyDAO = null;
		}
		
		private void attach_ZakwestionowanySprzet(ZakwestionowanySprzetDAO entity)
		{
			this.SendPropertyChanging();
			entity.SprawyDAO = this;
		}
		
		private void detach_ZakwestionowanySprzet(ZakwestionowanySprzetDAO entity)
		{
			this.SendPropertyChanging();
			entity.SprawyDAO = null;
		}
		
		private void attach_ZakwestionowanaRyba(ZakwestionowanaRybaDAO entity)
		{
			this.SendPropertyChanging();
			entity.SprawyDAO = this;
		}
		
		private void detach_ZakwestionowanaRyba(ZakwestionowanaRybaDAO entity)
		{
			this.SendPropertyChanging();
			entity.SprawyDAO = null;
		}
		
		/// <summary>
		/// Shared by every instance and every call, so raising PropertyChanging allocates no new
		/// args object.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
