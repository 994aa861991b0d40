/*
 * Maps rows of the dbo.ZadaniaAutoryzacji table to objects for LINQ to SQL, with one property per
 * column and a foreign-key reference to a UzytkownicyDAO row. Each setter first checks that the
 * value really differs, then raises PropertyChanging, stores the field and raises PropertyChanged,
 * in that order, so a listener sees the object before and after the change. The Uzytkownik column
 * and the UzytkownicyDAO reference share one key: assigning the reference writes the key, while
 * setting the key directly is refused once the reference holds a value. Every column uses
 * UpdateCheck.Never, so no column value is compared for optimistic concurrency on update.
 */
namespace EvlaZa.DostepDoDanych
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ZadaniaAutoryzacji")]
    public class ZadaniaAutoryzacjiDAO : global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
    {
        
        /// <summary>
        /// One shared instance is passed on every PropertyChanging raise, so that event never names
        /// the property; a listener learns which property changed only from the PropertyChanged
        /// that follows.
        /// </summary>
        private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(string.Empty);
        
        private string _ID;
        
        private string _Imie;
        
        private string _Nazwisko;
        
        private string _NrTel;
        
        private string _Pin;
        
        private string _AuthKey;
        
        private System.DateTime _DataZadania;
        
        /// <summary>
        /// Nullable, so null stands for SQL NULL in the DataRozpatrzenia column.
        /// </summary>
        private System.Nullable<System.DateTime> _DataRozpatrzenia;
        
        /// <summary>
        /// Three states: null (NULL in the Bit column), true or false.
        /// </summary>
        private System.Nullable<bool> _RozpatrzonePozytywnie;
        
        private string _Uzytkownik;
        
        /// <summary>
        /// Holds the related UzytkownicyDAO; HasLoadedOrAssignedValue stays false until LINQ to SQL
        /// loads the entity or the UzytkownicyDAO setter assigns one.
        /// </summary>
        private global::System.Data.Linq.EntityRef<UzytkownicyDAO> _Uzytkownicy;
        
        public ZadaniaAutoryzacjiDAO()
        {
            // Starts with no entity loaded or assigned, which leaves the Uzytkownik setter free to
            // change the key.
            this._Uzytkownicy = default(global::System.Data.Linq.EntityRef<UzytkownicyDAO>);
        }
        
        /// <summary>
        /// Primary key; since every column skips the update check, this key alone selects the row
        /// for updates and deletes.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="VarChar(36) NOT NULL", CanBeNull=false, IsPrimaryKey=true, UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
        public string ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                // String != compares contents, so assigning an equal string raises no events and
                // the object is not marked changed.
                if ((this._ID != value))
                {
                    this.SendPropertyChanging();
                    this._ID = value;
                    this.SendPropertyChanged("ID");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Imie", DbType="VarChar(128) NOT NULL", CanBeNull=false, UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
        public string Imie
        {
            get
            {
                return this._Imie;
            }
            set
            {
                if ((this._Imie != value))
                {
                    this.SendPropertyChanging();
                    this._Imie = value;
                    this.SendPropertyChanged("Imie");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nazwisko", DbType="VarChar(128) NOT NULL", CanBeNull=false, UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
        public string Nazwisko
        {
            get
            {
                return this._Nazwisko;
            }
            set
            {
                if ((this._Nazwisko != value))
                {
                    this.SendPropertyChanging();
                    this._Nazwisko = value;
                    this.SendPropertyChanged("Nazwisko");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NrTel", DbType="VarChar(32) NOT NULL", CanBeNull=false, UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
        public string NrTel
        {
            get
            {
                return this._NrTel;
            }
            set
            {
                if ((this._NrTel != value))
                {
                    this.SendPropertyChanging();
                    this._NrTel = value;
                    this.SendPropertyChanged("NrTel");
                }
            }
        }
        
        /// <summary>
        /// No NOT NULL here and CanBeNull keeps its default, so Pin and AuthKey may be null; the 4
        /// and 16 character limits are checked only by the database.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pin", DbType="VarChar(4)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
        public string Pin
        {
            get
            {
                return this._Pin;
            }
            set
            {
                if ((this._Pin != value))
                {
                    this.SendPropertyChanging();
                    this._Pin = value;
                    this.SendPropertyChanged("Pin");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AuthKey", DbType="VarChar(16)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
        public string AuthKey
        {
            get
            {
                return this._AuthKey;
            }
            set
            {
                if ((this._AuthKey != value))
                {
                    this.SendPropertyChanging();
                    this._AuthKey = value;
                    this.SendPropertyChanged("AuthKey");
                }
            }
        }
        
        /// <summary>
        /// The property cannot be null, but an unset value is DateTime.MinValue (year 1), while SQL
        /// Server datetime starts in 1753, so this must be set before the row is inserted.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataZadania", DbType="DateTime NOT NULL", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
        public System.DateTime DataZadania
        {
            get
            {
                return this._DataZadania;
            }
            set
            {
                if ((this._DataZadania != value))
                {
                    this.SendPropertyChanging();
                    this._DataZadania = value;
                    this.SendPropertyChanged("DataZadania");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataRozpatrzenia", DbType="DateTime", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
        public System.Nullable<System.DateTime> DataRozpatrzenia
        {
            get
            {
                return this._DataRozpatrzenia;
            }
            set
            {
                // Lifted comparison: null against a date counts as a change, null against null
                // does not.
                if ((this._DataRozpatrzenia != value))
                {
                    this.SendPropertyChanging();
                    this._DataRozpatrzenia = value;
                    this.SendPropertyChanged("DataRozpatrzenia");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RozpatrzonePozytywnie", DbType="Bit", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
        public System.Nullable<bool> RozpatrzonePozytywnie
        {
            get
            {
                return this._RozpatrzonePozytywnie;
            }
            set
            {
                if ((this._RozpatrzonePozytywnie != value))
                {
                    this.SendPropertyChanging();
                    this._RozpatrzonePozytywnie = value;
                    this.SendPropertyChanged("RozpatrzonePozytywnie");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Uzytkownik", DbType="VarChar(50)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
        public string Uzytkownik
        {
            get
            {
                return this._Uzytkownik;
            }
            set
            {
                if ((this._Uzytkownik != value))
                {
                    // Once the related user is loaded or assigned, the key may only change through
                    // the UzytkownicyDAO property, which keeps the key and the entity from
                    // disagreeing.
                    if (this._Uzytkownicy.HasLoadedOrAssignedValue)
                    {
                        throw new global::System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._Uzytkownik = value;
                    this.SendPropertyChanged("Uzytkownik");
                }
            }
        }
        
        /// <summary>
        /// Joins this row's Uzytkownik to UzytkownicyDAO.Uzytkownik; IsForeignKey marks this side
        /// as the one holding the key.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="UzytkownicyDAO_ZadaniaAutoryzacjiDAO", Storage="_Uzytkownicy", ThisKey="Uzytkownik", OtherKey="Uzytkownik", IsForeignKey=true)]
        public UzytkownicyDAO UzytkownicyDAO
        {
            get
            {
                return this._Uzytkownicy.Entity;
            }
            set
            {
                if ((this._Uzytkownicy.Entity != value))
                {
                    this.SendPropertyChanging();
                    this._Uzytkownicy.Entity = value;
                    // Writes the field directly, bypassing the Uzytkownik setter and its
                    // exception. For example, assigning a user whose Uzytkownik is "k" sets the
                    // key to "k", and assigning null clears it to null. Only the "UzytkownicyDAO"
                    // change is announced, not "Uzytkownik".
                    this._Uzytkownik = (value != null) ? value.Uzytkownik : default(string);
                    this.SendPropertyChanged("UzytkownicyDAO");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Called before each field write, so a listener can record the old state; it does nothing
        /// when no handler is attached.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// Called after the write with the property name, building new event arguments on each
        /// call.
        /// </summary>
        protected virtual void SendPropertyChanged(string propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
