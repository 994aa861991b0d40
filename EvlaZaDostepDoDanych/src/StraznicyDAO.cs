/*
 * Maps a row of dbo.Straznicy, holding the identity Id, Nazwisko, Imie, a NazwaSkr of at most five
 * characters and the bool CzyAktywny. It exposes two child collections: MandatyDAO rows that point
 * back through IdStraznikaVELRIVIK, and SprawaStraznicyDAO rows that point back through
 * IdStraznika. Both collections are EntitySets whose attach and detach callbacks set or clear the
 * child's StraznicyDAO reference, so adding or removing a child here also rewrites the child's
 * side of the link. Scalar setters raise PropertyChanging and PropertyChanged only when the value
 * actually changes.
 */
namespace EvlaZa.DostepDoDanych
{
    using System.ComponentModel;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Straznicy")]
	public class StraznicyDAO : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;
		
		private string _Nazwisko;
		
		private string _Imie;
		
		private string _NazwaSkr;
		
		private bool _CzyAktywny;
		
		private EntitySet<MandatyDAO> _Mandaty;
		
		private EntitySet<SprawaStraznicyDAO> _SprawaStraznicy;

		public StraznicyDAO()
		{
			// Each set is wired to its callbacks at construction, so every Add or Remove on the
			// collection goes through the attach_ or detach_ methods below.
			this._Mandaty = new EntitySet<MandatyDAO>(new Action<MandatyDAO>(this.attach_Mandaty), new Action<MandatyDAO>(this.detach_Mandaty));
			this._SprawaStraznicy = new EntitySet<SprawaStraznicyDAO>(new Action<SprawaStraznicyDAO>(this.attach_SprawaStraznicy), new Action<SprawaStraznicyDAO>(this.detach_SprawaStraznicy));
		}
		
		/// <summary>
		/// The database assigns Id on insert, and AutoSync.OnInsert copies it back into the object
		/// afterwards, so a new instance reads 0 until then.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nazwisko", DbType="VarChar(200) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Nazwisko
		{
			get
			{
				return this._Nazwisko;
			}
			set
			{
				// String inequality compares contents, so assigning an equal string taken from
				// another source raises no events.
				if ((this._Nazwisko != value))
				{
					this.SendPropertyChanging();
					this._Nazwisko = value;
					this.SendPropertyChanged("Nazwisko");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Imie", DbType="VarChar(200) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
		
		/// <summary>
		/// The column needs a non-null value of at most five characters, and the setter itself
		/// checks neither the length nor null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NazwaSkr", DbType="VarChar(5) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string NazwaSkr
		{
			get
			{
				return this._NazwaSkr;
			}
			set
			{
				if ((this._NazwaSkr != value))
				{
					this.SendPropertyChanging();
					this._NazwaSkr = value;
					this.SendPropertyChanged("NazwaSkr");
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
		/// Tickets are matched on their IdStraznikaVELRIVIK column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="StraznicyDAO_MandatyDAO", Storage="_Mandaty", ThisKey="Id", OtherKey="IdStraznikaVELRIVIK")]
		public EntitySet<MandatyDAO> MandatyDAO
		{
			get
			{
				return this._Mandaty;
			}
			set
			{
				// Assign replaces the contents of the existing set with the given sequence and
				// keeps the same set object, so attach and detach run for the children that enter
				// or leave.
				this._Mandaty.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="StraznicyDAO_SprawaStraznicyDAO", Storage="_SprawaStraznicy", ThisKey="Id", OtherKey="IdStraznika")]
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
		/// Assigning the child's StraznicyDAO hands the back-link to the child's own setter.
		/// PropertyChanging is raised here first because this row's collection changes too.
		/// </summary>
		private void attach_Mandaty(MandatyDAO entity)
		{
			this.SendPropertyChanging();
			entity.StraznicyDAO = this;
		}

		/// <summary>
		/// Detach clears the child's reference through that same setter, which undoes what attach
		/// set.
		/// </summary>
		private void detach_Mandaty(MandatyDAO entity)
		{
			this.SendPropertyChanging();
			entity.StraznicyDAO = null;
		}

		/// <summary>
		/// The same attach and detach pattern serves SprawaStraznicyDAO children, whose back-link
		/// column is IdStraznika.
		/// </summary>
		private void attach_SprawaStraznicy(SprawaStraznicyDAO entity)
		{
			this.SendPropertyChanging();
			entity.StraznicyDAO = this;
		}

		private void detach_SprawaStraznicy(SprawaStraznicyDAO entity)
		{
			this.SendPropertyChanging();
			entity.StraznicyDAO = null;
		}
	}
}
