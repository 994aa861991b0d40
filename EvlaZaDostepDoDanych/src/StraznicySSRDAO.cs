/*
 * Maps a row of the dbo.SwiadkowieInni table to an identity Id, a NazwiskoImie of at most 300
 * characters and the bool CzyAktywny. The class has no links to other entities. Its setters
 * therefore only compare, raise PropertyChanging, store the value and raise PropertyChanged, and
 * an unchanged value raises nothing.
 */
namespace EvlaZa.DostepDoDanych
{
    using System.ComponentModel;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System;

    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SwiadkowieInni")]
	public class StraznicySSRDAO : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;
		private string _NazwiskoImie;
		private bool _CzyAktywny;

		/// <summary>
		/// There are no references or collections to set up, so every field keeps its default: Id
		/// 0, NazwiskoImie null and CzyAktywny false.
		/// </summary>
		public StraznicySSRDAO()
		{
		}

		/// <summary>
		/// Id comes from the database on insert and is read back through AutoSync.OnInsert.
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
		/// A new object must be given NazwiskoImie before insert, because it starts as null and the
		/// column is NOT NULL with CanBeNull false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NazwiskoImie", DbType="VarChar(300) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string NazwiskoImie
		{
			get
			{
				return this._NazwiskoImie;
			}
			set
			{
				if ((this._NazwiskoImie != value))
				{
					this.SendPropertyChanging();
					this._NazwiskoImie = value;
					this.SendPropertyChanged("NazwiskoImie");
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL maps directly to bool, so a new object starts as false.
		/// </summary>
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
}
