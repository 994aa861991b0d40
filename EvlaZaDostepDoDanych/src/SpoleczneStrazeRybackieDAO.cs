/*
 * Maps one row of dbo.SpoleczneStrazeRybackie onto an object with an identity key, a name of up to
 * 200 characters and an active flag, so LINQ to SQL can query, insert and update it. Each setter
 * compares the new value with the stored one. Only when they differ does it raise
 * PropertyChanging, write the field and raise PropertyChanged, so a change tracker can record the
 * old state before it changes. SprawyDAO refers to this type through its
 * IdSpolecznejStrazyRybackiej key.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace EvlaZa.DostepDoDanych
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SpoleczneStrazeRybackie")]
	public class SpoleczneStrazeRybackieDAO : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private int _Id;
		private string _Nazwa;
		private bool _CzyAktywny;
		
		public SpoleczneStrazeRybackieDAO()
		{
		}
		
		/// <summary>
		/// The database fills Id on insert, and AutoSync.OnInsert copies it back into the object.
		/// UpdateCheck.Never keeps this and every other column here out of the concurrency check on
		/// update.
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
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
