/*
 * Maps rows of dbo.SprzetKlusowniczy, each a name and an active flag under an identity key. It
 * exposes the ZakwestionowanySprzetDAO rows whose IdSprzetu matches this Id as a collection.
 * Setters raise PropertyChanging, store the value and raise PropertyChanged, and only when the
 * value differs. The collection is built in the constructor with attach and detach handlers, so
 * adding a row to it or removing one also points that row's SprzetKlusowniczyDAO reference at this
 * object or clears it.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace EvlaZa.DostepDoDanych
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SprzetKlusowniczy")]
	public class SprzetKlusowniczyDAO : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private int _Id;
		private string _Nazwa;
		private bool _CzyAktywny;
		private EntitySet<ZakwestionowanySprzetDAO> _ZakwestionowanySprzet;
		
		public SprzetKlusowniczyDAO()
		{
			// Must exist before any row is added. The two delegates are what EntitySet calls on
			// each add and each remove.
			this._ZakwestionowanySprzet = new EntitySet<ZakwestionowanySprzetDAO>(new Action<ZakwestionowanySprzetDAO>(this.attach_ZakwestionowanySprzet), new Action<ZakwestionowanySprzetDAO>(this.detach_ZakwestionowanySprzet));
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SprzetKlusowniczyDAO_ZakwestionowanySprzetDAO", Storage="_ZakwestionowanySprzet", ThisKey="Id", OtherKey="IdSprzetu")]
		public EntitySet<ZakwestionowanySprzetDAO> ZakwestionowanySprzetDAO
		{
			get
			{
				return this._ZakwestionowanySprzet;
			}
			set
			{
				// Assign replaces the whole contents with the given rows, so each old row goes
				// through detach and each new one through attach.
				this._ZakwestionowanySprzet.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
        protected virtual void SendPropertyChanging()
        {
			if ((this.PropertyChanging != null))
			{
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
        protected virtual void SendPropertyChanged(String propertyName)
        {
			if ((this.PropertyChanged != null))
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Raises PropertyChanging on this object first, then sets the child's reference, which
		/// ties the child to this row.
		/// </summary>
		private void attach_ZakwestionowanySprzet(ZakwestionowanySprzetDAO entity)
		{
			this.SendPropertyChanging();
			entity.SprzetKlusowniczyDAO = this;
		}
		
		/// <summary>
		/// On removal the child's reference is cleared, so it no longer points at this row.
		/// </summary>
		private void detach_ZakwestionowanySprzet(ZakwestionowanySprzetDAO entity)
		{
			this.SendPropertyChanging();
			entity.SprzetKlusowniczyDAO = null;
		}
		
		/// <summary>
		/// One args object is shared by all instances and reused on every PropertyChanging, so
		/// notifying allocates nothing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
