/*
 * Maps one row of dbo.Miejscowosci for LINQ to SQL and exposes the OsobyKontrolowaneDAO and
 * SprawyDAO rows that point at it. A person refers to a place through five different columns, so
 * there are five separate person sets. Each set is tied to one foreign-key column and one
 * navigation property on the person. The constructor gives each set an attach and detach callback
 * pair: adding an item sets the matching reference on it to this place, and removing it clears
 * that reference. Column setters use the same changing and changed notification as the other
 * entities.
 */
#pragma warning disable 1591

namespace EvlaZa.DostepDoDanych
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Miejscowosci")]
	public class MiejscowosciDAO : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One instance is shared by every object and property, so changing events never say which
		/// member is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Nazwa;
		
		private bool _CzyAktywny;
		
		private EntitySet<OsobyKontrolowaneDAO> _OsobyKontrolowane;
		
		private EntitySet<OsobyKontrolowaneDAO> _OsobyKontrolowane1;
		
		private EntitySet<OsobyKontrolowaneDAO> _OsobyKontrolowane2;
		
		private EntitySet<OsobyKontrolowaneDAO> _OsobyKontrolowane3;
		
		private EntitySet<OsobyKontrolowaneDAO> _OsobyKontrolowane4;
		
		private EntitySet<SprawyDAO> _Sprawy;
		
		public MiejscowosciDAO()
		{
			// Each set gets its own callback pair. If two pairs were swapped, adding to one set
			// would, for example, set AdrMelPocztaDAO on the person instead of
			// AdrMelMiejscowoscDAO.
			this._OsobyKontrolowane = new EntitySet<OsobyKontrolowaneDAO>(new Action<OsobyKontrolowaneDAO>(this.attach_OsobyKontrolowane), new Action<OsobyKontrolowaneDAO>(this.detach_OsobyKontrolowane));
			this._OsobyKontrolowane1 = new EntitySet<OsobyKontrolowaneDAO>(new Action<OsobyKontrolowaneDAO>(this.attach_OsobyKontrolowane1), new Action<OsobyKontrolowaneDAO>(this.detach_OsobyKontrolowane1));
			this._OsobyKontrolowane2 = new EntitySet<OsobyKontrolowaneDAO>(new Action<OsobyKontrolowaneDAO>(this.attach_OsobyKontrolowane2), new Action<OsobyKontrolowaneDAO>(this.detach_OsobyKontrolowane2));
			this._OsobyKontrolowane3 = new EntitySet<OsobyKontrolowaneDAO>(new Action<OsobyKontrolowaneDAO>(this.attach_OsobyKontrolowane3), new Action<OsobyKontrolowaneDAO>(this.detach_OsobyKontrolowane3));
			this._OsobyKontrolowane4 = new EntitySet<OsobyKontrolowaneDAO>(new Action<OsobyKontrolowaneDAO>(this.attach_OsobyKontrolowane4), new Action<OsobyKontrolowaneDAO>(this.detach_OsobyKontrolowane4));
			this._Sprawy = new EntitySet<SprawyDAO>(new Action<SprawyDAO>(this.attach_Sprawy), new Action<SprawyDAO>(this.detach_Sprawy));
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
				// There is no foreign-key guard here. No association on this class uses Id as its
				// own foreign key; Id is only the value that children point to.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// The column is VarChar(200) NOT NULL, but the setter accepts null and any length.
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
		
		/// <summary>
		/// This set holds persons whose AdrMelMiejscowosc equals this Id. The five person sets
		/// differ only in OtherKey, so match a set to its person-side property by that column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MiejscowosciDAO_OsobyKontrolowaneDAO", Storage="_OsobyKontrolowane", ThisKey="Id", OtherKey="AdrMelMiejscowosc")]
		public EntitySet<OsobyKontrolowaneDAO> OsobyKontrolowane
		{
			get
			{
				return this._OsobyKontrolowane;
			}
			set
			{
				// Assign fills the existing set from value, so the set object and its callbacks
				// stay the same.
				this._OsobyKontrolowane.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MiejscowosciDAO_OsobyKontrolowaneDAO1", Storage="_OsobyKontrolowane1", ThisKey="Id", OtherKey="AdrMelPoczta")]
		public EntitySet<OsobyKontrolowaneDAO> OsobyKontrolowane1
		{
			get
			{
				return this._OsobyKontrolowane1;
			}
			set
			{
				this._OsobyKontrolowane1.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MiejscowosciDAO_OsobyKontrolowaneDAO2", Storage="_OsobyKontrolowane2", ThisKey="Id", OtherKey="AdrZamMiejscowosc")]
		public EntitySet<OsobyKontrolowaneDAO> OsobyKontrolowane2
		{
			get
			{
				return this._OsobyKontrolowane2;
			}
			set
			{
				this._OsobyKontrolowane2.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MiejscowosciDAO_OsobyKontrolowaneDAO3", Storage="_OsobyKontrolowane3", ThisKey="Id", OtherKey="AdrZamPoczta")]
		public EntitySet<OsobyKontrolowaneDAO> OsobyKontrolowane3
		{
			get
			{
				return this._OsobyKontrolowane3;
			}
			set
			{
				this._OsobyKontrolowane3.Assign(value);
			}
		}
		
		/// <summary>
		/// The storage field is _OsobyKontrolowane4 and the key is MiejsceUrodzenia, but the
		/// property has no numeric suffix. It pairs with MiejsceUrodzeniaDAO on the person.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MiejscowosciDAO_OsobyKontrolowaneDAO4", Storage="_OsobyKontrolowane4", ThisKey="Id", OtherKey="MiejsceUrodzenia")]
		public EntitySet<OsobyKontrolowaneDAO> OsobyKontrolowaneDAO
		{
			get
			{
				return this._OsobyKontrolowane4;
			}
			set
			{
				this._OsobyKontrolowane4.Assign(value);
			}
		}
		
		/// <summary>
		/// This set holds cases whose IdMiejscowosci equals this Id. Its callbacks set or clear
		/// MiejscowosciDAO on each case.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MiejscowosciDAO_SprawyDAO", Storage="_Sprawy", ThisKey="Id", OtherKey="IdMiejscowosci")]
		public EntitySet<SprawyDAO> SprawyDAO
		{
			get
			{
				return this._Sprawy;
			}
			set
			{
				this._Sprawy.Assign(value);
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
		
		private void attach_OsobyKontrolowane(OsobyKontrolowaneDAO entity)
		{
			// The changing event is raised on this place, not on the person, before the person's
			// reference is pointed here.
			this.SendPropertyChanging();
			entity.AdrMelMiejscowoscDAO = this;
		}
		
		private void detach_OsobyKontrolowane(OsobyKontrolowaneDAO entity)
		{
			this.SendPropertyChanging();
			// The reference is cleared through the person's navigation property, not its key
			// column. That property then decides what AdrMelMiejscowosc becomes.
			entity.AdrMelMiejscowoscDAO = null;
		}
		
		private void attach_OsobyKontrolowane1(OsobyKontrolowaneDAO entity)
		{
			this.SendPropertyChanging();
			entity.AdrMelPocztaDAO = this;
		}
		
		private void detach_OsobyKontrolowane1(OsobyKontrolowaneDAO entity)
		{
			this.SendPropertyChanging();
			entity.AdrMelPocztaDAO = null;
		}
		
		private void attach_OsobyKontrolowane2(OsobyKontrolowaneDAO entity)
		{
			this.SendPropertyChanging();
			entity.AdrZamMiejscowoscDAO = this;
		}
		
		private void detach_OsobyKontrolowane2(OsobyKontrolowaneDAO entity)
		{
			this.SendPropertyChanging();
			entity.AdrZamMiejscowoscDAO = null;
		}
		
		private void attach_OsobyKontrolowane3(OsobyKontrolowaneDAO entity)
		{
			this.SendPropertyChanging();
			entity.AdrZamPocztaDAO = this;
		}
		
		private void detach_OsobyKontrolowane3(OsobyKontrolowaneDAO entity)
		{
			this.SendPropertyChanging();
			entity.AdrZamPocztaDAO = null;
		}
		
		private void attach_OsobyKontrolowane4(OsobyKontrolowaneDAO entity)
		{
			this.SendPropertyChanging();
			// This pair belongs to the fifth set, the one exposed as OsobyKontrolowaneDAO, and
			// writes MiejsceUrodzeniaDAO.
			entity.MiejsceUrodzeniaDAO = this;
		}
		
		private void detach_OsobyKontrolowane4(OsobyKontrolowaneDAO entity)
		{
			this.SendPropertyChanging();
			entity.MiejsceUrodzeniaDAO = null;
		}
		
		private void attach_Sprawy(SprawyDAO entity)
		{
			this.SendPropertyChanging();
			entity.MiejscowosciDAO = this;
		}
		
		private void detach_Sprawy(SprawyDAO entity)
		{
			this.SendPropertyChanging();
			// Removing a case from SprawyDAO clears its MiejscowosciDAO through the case's own
			// setter.
			entity.MiejscowosciDAO = null;
		}
	}
}
#pragma warning restore 1591
