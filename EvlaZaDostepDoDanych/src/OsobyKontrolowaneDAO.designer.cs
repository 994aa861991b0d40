#pragma warning disable 1591

namespace EvlaZa.DostepDoDanych
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.OsobyKontrolowane")]
	public class OsobyKontrolowaneDAO : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Nazwisko;
		
		private string _Imie;
		
		private string _PESEL;
		
		private string _ImionaRodzicow;
		
		private string _NazwiskoRodowe;
		
		private string _DataUrodzenia;
		
		private System.Nullable<int> _MiejsceUrodzenia;
		
		private string _NrTelefonu;
		
		private System.Nullable<int> _IdDokumentuToz;
		
		private string _SeriaNumerDokumentuToz;
		
		private System.Nullable<int> _IdDokumentuToz2;
		
		private string _SeriaNumerDokumentuToz2;
		
		private System.Nullable<int> _AdrMelMiejscowosc;
		
		private string _AdrMelUlica;
		
		private string _AdrMelNrDomu;
		
		private string _AdrMelNrLokalu;
		
		private string _AdrMelKodPocztowy;
		
		private System.Nullable<int> _AdrMelPoczta;
		
		private System.Nullable<int> _AdrZamMiejscowosc;
		
		private string _AdrZamUlica;
		
		private string _AdrZamNrDomu;
		
		private string _AdrZamNrLokalu;
		
		private string _AdrZamKodPocztowy;
		
		private System.Nullable<int> _AdrZamPoczta;
		
		private string _OperZaloz;
		
		private System.DateTime _DataCzasZaloz;
		
		private string _Oper;
		
		private System.DateTime _DataCzas;

		private EntitySet<SprawyDAO> _Sprawy;

		private EntityRef<MiejscowosciDAO> _Miejscowosci;

		private EntityRef<MiejscowosciDAO> _Miejscowosci1;

		private EntityRef<MiejscowosciDAO> _Miejscowosci2;

		private EntityRef<MiejscowosciDAO> _Miejscowosci3;

		private EntityRef<MiejscowosciDAO> _Miejscowosci4;

		private EntityRef<RodzajeDokumentowTozsamosciDAO> _RodzajeDokumentowTozsamosci;

		private EntityRef<RodzajeDokumentowTozsamosciDAO> _RodzajeDokumentowTozsamosci2;

		public OsobyKontrolowaneDAO()
		{
			this._Sprawy = new EntitySet<SprawyDAO>(new Action<SprawyDAO>(this.attach_Sprawy), new Action<SprawyDAO>(this.detach_Sprawy));
			this._Miejscowosci = default(EntityRef<MiejscowosciDAO>);
			this._Miejscowosci1 = default(EntityRef<MiejscowosciDAO>);
			this._Miejscowosci2 = default(EntityRef<MiejscowosciDAO>);
			this._Miejscowosci3 = default(EntityRef<MiejscowosciDAO>);
			this._Miejscowosci4 = default(EntityRef<MiejscowosciDAO>);
			this._RodzajeDokumentowTozsamosci = default(EntityRef<RodzajeDokumentowTozsamosciDAO>);
			this._RodzajeDokumentowTozsamosci2 = default(EntityRef<RodzajeDokumentowTozsamosciDAO>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nazwisko", DbType="VarChar(2000) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Imie", DbType="VarChar(2000) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PESEL", DbType="VarChar(110)", UpdateCheck=UpdateCheck.Never)]
		public string PESEL
		{
			get
			{
				return this._PESEL;
			}
			set
			{
				if ((this._PESEL != value))
				{
					this.SendPropertyChanging();
					this._PESEL = value;
					this.SendPropertyChanged("PESEL");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ImionaRodzicow", DbType="VarChar(4000)", UpdateCheck=UpdateCheck.Never)]
		public string ImionaRodzicow
		{
			get
			{
				return this._ImionaRodzicow;
			}
			set
			{
				if ((this._ImionaRodzicow != value))
				{
					this.SendPropertyChanging();
					this._ImionaRodzicow = value;
					this.SendPropertyChanged("ImionaRodzicow");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NazwiskoRodowe", DbType="VarChar(2000)", UpdateCheck=UpdateCheck.Never)]
		public string NazwiskoRodowe
		{
			get
			{
				return this._NazwiskoRodowe;
			}
			set
			{
				if ((this._NazwiskoRodowe != value))
				{
					this.SendPropertyChanging();
					this._NazwiskoRodowe = value;
					this.SendPropertyChanged("NazwiskoRodowe");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataUrodzenia", DbType="VarChar(150)", UpdateCheck=UpdateCheck.Never)]
		public string DataUrodzenia
		{
			get
			{
				return this._DataUrodzenia;
			}
			set
			{
				if ((this._DataUrodzenia != value))
				{
					this.SendPropertyChanging();
					this._DataUrodzenia = value;
					this.SendPropertyChanged("DataUrodzenia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MiejsceUrodzenia", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> MiejsceUrodzenia
		{
			get
			{
				return this._MiejsceUrodzenia;
			}
			set
			{
				if ((this._MiejsceUrodzenia != value))
				{
					if (this._Miejscowosci4.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._MiejsceUrodzenia = value;
					this.SendPropertyChanged("MiejsceUrodzenia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NrTelefonu", DbType="VarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string NrTelefonu
		{
			get
			{
				return this._NrTelefonu;
			}
			set
			{
				if ((this._NrTelefonu != value))
				{
					this.SendPropertyChanging();
					this._NrTelefonu = value;
					this.SendPropertyChanged("NrTelefonu");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdDokumentuToz", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdDokumentuToz
		{
			get
			{
				return this._IdDokumentuToz;
			}
			set
			{
				if ((this._IdDokumentuToz != value))
				{
					if (this._RodzajeDokumentowTozsamosci.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdDokumentuToz = value;
					this.SendPropertyChanged("IdDokumentuToz");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SeriaNumerDokumentuToz", DbType="VarChar(1000)", UpdateCheck=UpdateCheck.Never)]
		public string SeriaNumerDokumentuToz
		{
			get
			{
				return this._SeriaNumerDokumentuToz;
			}
			set
			{
				if ((this._SeriaNumerDokumentuToz != value))
				{
					this.SendPropertyChanging();
					this._SeriaNumerDokumentuToz = value;
					this.SendPropertyChanged("SeriaNumerDokumentuToz");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdDokumentuToz2", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdDokumentuToz2
		{
			get
			{
				return this._IdDokumentuToz2;
			}
			set
			{
				if ((this._IdDokumentuToz2 != value))
				{
					if (this._RodzajeDokumentowTozsamosci2.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdDokumentuToz2 = value;
					this.SendPropertyChanged("IdDokumentuToz2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SeriaNumerDokumentuToz2", DbType="VarChar(1000)", UpdateCheck=UpdateCheck.Never)]
		public string SeriaNumerDokumentuToz2
		{
			get
			{
				return this._SeriaNumerDokumentuToz2;
			}
			set
			{
				if ((this._SeriaNumerDokumentuToz2 != value))
				{
					this.SendPropertyChanging();
					this._SeriaNumerDokumentuToz2 = value;
					this.SendPropertyChanged("SeriaNumerDokumentuToz2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AdrMelMiejscowosc", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> AdrMelMiejscowosc
		{
			get
			{
				return this._AdrMelMiejscowosc;
			}
			set
			{
				if ((this._AdrMelMiejscowosc != value))
				{
					if (this._Miejscowosci.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._AdrMelMiejscowosc = value;
					this.SendPropertyChanged("AdrMelMiejscowosc");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AdrMelUlica", DbType="VarChar(4000)", UpdateCheck=UpdateCheck.Never)]
		public string AdrMelUlica
		{
			get
			{
				return this._AdrMelUlica;
			}
			set
			{
				if ((this._AdrMelUlica != value))
				{
					this.SendPropertyChanging();
					this._AdrMelUlica = value;
					this.SendPropertyChanged("AdrMelUlica");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AdrMelNrDomu", DbType="VarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string AdrMelNrDomu
		{
			get
			{
				return this._AdrMelNrDomu;
			}
			set
			{
				if ((this._AdrMelNrDomu != value))
				{
					this.SendPropertyChanging();
					this._AdrMelNrDomu = value;
					this.SendPropertyChanged("AdrMelNrDomu");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AdrMelNrLokalu", DbType="VarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string AdrMelNrLokalu
		{
			get
			{
				return this._AdrMelNrLokalu;
			}
			set
			{
				if ((this._AdrMelNrLokalu != value))
				{
					this.SendPropertyChanging();
					this._AdrMelNrLokalu = value;
					this.SendPropertyChanged("AdrMelNrLokalu");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AdrMelKodPocztowy", DbType="VarChar(150)", UpdateCheck=UpdateCheck.Never)]
		public string AdrMelKodPocztowy
		{
			get
			{
				return this._AdrMelKodPocztowy;
			}
			set
			{
				if ((this._AdrMelKodPocztowy != value))
				{
					this.SendPropertyChanging();
					this._AdrMelKodPocztowy = value;
					this.SendPropertyChanged("AdrMelKodPocztowy");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AdrMelPoczta", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> AdrMelPoczta
		{
			get
			{
				return this._AdrMelPoczta;
			}
			set
			{
				if ((this._AdrMelPoczta != value))
				{
					if (this._Miejscowosci1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._AdrMelPoczta = value;
					this.SendPropertyChanged("AdrMelPoczta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AdrZamMiejscowosc", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> AdrZamMiejscowosc
		{
			get
			{
				return this._AdrZamMiejscowosc;
			}
			set
			{
				if ((this._AdrZamMiejscowosc != value))
				{
					if (this._Miejscowosci2.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._AdrZamMiejscowosc = value;
					this.SendPropertyChanged("AdrZamMiejscowosc");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AdrZamUlica", DbType="VarChar(4000)", UpdateCheck=UpdateCheck.Never)]
		public string AdrZamUlica
		{
			get
			{
				return this._AdrZamUlica;
			}
			set
			{
				if ((this._AdrZamUlica != value))
				{
					this.SendPropertyChanging();
					this._AdrZamUlica = value;
					this.SendPropertyChanged("AdrZamUlica");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AdrZamNrDomu", DbType="VarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string AdrZamNrDomu
		{
			get
			{
				return this._AdrZamNrDomu;
			}
			set
			{
				if ((this._AdrZamNrDomu != value))
				{
					this.SendPropertyChanging();
					this._AdrZamNrDomu = value;
					this.SendPropertyChanged("AdrZamNrDomu");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AdrZamNrLokalu", DbType="VarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string AdrZamNrLokalu
		{
			get
			{
				return this._AdrZamNrLokalu;
			}
			set
			{
				if ((this._AdrZamNrLokalu != value))
				{
					this.SendPropertyChanging();
					this._AdrZamNrLokalu = value;
					this.SendPropertyChanged("AdrZamNrLokalu");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AdrZamKodPocztowy", DbType="VarChar(150)", UpdateCheck=UpdateCheck.Never)]
		public string AdrZamKodPocztowy
		{
			get
			{
				return this._AdrZamKodPocztowy;
			}
			set
			{
				if ((this._AdrZamKodPocztowy != value))
				{
					this.SendPropertyChanging();
					this._AdrZamKodPocztowy = value;
					this.SendPropertyChanged("AdrZamKodPocztowy");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AdrZamPoczta", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> AdrZamPoczta
		{
			get
			{
				return this._AdrZamPoczta;
			}
			set
			{
				if ((this._AdrZamPoczta != value))
				{
					if (this._Miejscowosci3.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._AdrZamPoczta = value;
					this.SendPropertyChanged("AdrZamPoczta");
				}
			}
		}
		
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="OsobyKontrolowaneDAO_SprawyDAO", Storage="_Sprawy", ThisKey="Id", OtherKey="IdOsoby")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MiejscowosciDAO_OsobyKontrolowaneDAO", Storage="_Miejscowosci", ThisKey="AdrMelMiejscowosc", OtherKey="Id", IsForeignKey=true)]
		public MiejscowosciDAO AdrMelMiejscowoscDAO
		{
			get
			{
				return this._Miejscowosci.Entity;
			}
			set
			{
				MiejscowosciDAO previousValue = this._Miejscowosci.Entity;
				if (((previousValue != value) 
							|| (this._Miejscowosci.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Miejscowosci.Entity = null;
						previousValue.OsobyKontrolowane.Remove(this);
					}
					this._Miejscowosci.Entity = value;
					if ((value != null))
					{
						value.OsobyKontrolowane.Add(this);
						this._AdrMelMiejscowosc = value.Id;
					}
					else
					{
						this._AdrMelMiejscowosc = default(Nullable<int>);
					}
					this.SendPropertyChanged("AdrMelMiejscowoscDAO");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MiejscowosciDAO_OsobyKontrolowaneDAO1", Storage="_Miejscowosci1", ThisKey="AdrMelPoczta", OtherKey="Id", IsForeignKey=true)]
		public MiejscowosciDAO AdrMelPocztaDAO
		{
			get
			{
				return this._Miejscowosci1.Entity;
			}
			set
			{
				MiejscowosciDAO previousValue = this._Miejscowosci1.Entity;
				if (((previousValue != value) 
							|| (this._Miejscowosci1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Miejscowosci1.Entity = null;
						previousValue.OsobyKontrolowane1.Remove(this);
					}
					this._Miejscowosci1.Entity = value;
					if ((value != null))
					{
						value.OsobyKontrolowane1.Add(this);
						this._AdrMelPoczta = value.Id;
					}
					else
					{
						this._AdrMelPoczta = default(Nullable<int>);
					}
					this.SendPropertyChanged("AdrMelPocztaDAO");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MiejscowosciDAO_OsobyKontrolowaneDAO2", Storage="_Miejscowosci2", ThisKey="AdrZamMiejscowosc", OtherKey="Id", IsForeignKey=true)]
		public MiejscowosciDAO AdrZamMiejscowoscDAO
		{
			get
			{
				return this._Miejscowosci2.Entity;
			}
			set
			{
				MiejscowosciDAO previousValue = this._Miejscowosci2.Entity;
				if (((previousValue != value) 
							|| (this._Miejscowosci2.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Miejscowosci2.Entity = null;
						previousValue.OsobyKontrolowane2.Remove(this);
					}
					this._Miejscowosci2.Entity = value;
					if ((value != null))
					{
						value.OsobyKontrolowane2.Add(this);
						this._AdrZamMiejscowosc = value.Id;
					}
					else
					{
						this._AdrZamMiejscowosc = default(Nullable<int>);
					}
					this.SendPropertyChanged("AdrZamMiejscowoscDAO");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MiejscowosciDAO_OsobyKontrolowaneDAO3", Storage="_Miejscowosci3", ThisKey="AdrZamPoczta", OtherKey="Id", IsForeignKey=true)]
		public MiejscowosciDAO AdrZamPocztaDAO
		{
			get
			{
				return this._Miejscowosci3.Entity;
			}
			set
			{
				MiejscowosciDAO previousValue = this._Miejscowosci3.Entity;
				if (((previousValue != value) 
							|| (this._Miejscowosci3.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Miejscowosci3.Entity = null;
						previousValue.OsobyKontrolowane3.Remove(this);
					}
					this._Miejscowosci3.Entity = value;
					if ((value != null))
					{
						value.OsobyKontrolowane3.Add(this);
						this._AdrZamPoczta = value.Id;
					}
					else
					{
						this._AdrZamPoczta = default(Nullable<int>);
					}
					this.SendPropertyChanged("AdrZamPocztaDAO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MiejscowosciDAO_OsobyKontrolowaneDAO4", Storage="_Miejscowosci4", ThisKey="MiejsceUrodzenia", OtherKey="Id", IsForeignKey=true)]
		public MiejscowosciDAO MiejsceUrodzeniaDAO
		{
			get
			{
				return this._Miejscowosci4.Entity;
			}
			set
			{
				MiejscowosciDAO previousValue = this._Miejscowosci4.Entity;
				if (((previousValue != value) 
							|| (this._Miejscowosci4.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Miejscowosci4.Entity = null;
						previousValue.OsobyKontrolowaneDAO.Remove(this);
					}
					this._Miejscowosci4.Entity = value;
					if ((value != null))
					{
						value.OsobyKontrolowaneDAO.Add(this);
						this._MiejsceUrodzenia = value.Id;
					}
					else
					{
						this._MiejsceUrodzenia = default(Nullable<int>);
					}
					this.SendPropertyChanged("MiejsceUrodzeniaDAO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="RodzajeDokumentowTozsamosciDAO_OsobyKontrolowaneDAO", Storage="_RodzajeDokumentowTozsamosci", ThisKey="IdDokumentuToz", OtherKey="Id", IsForeignKey=true)]
		public RodzajeDokumentowTozsamosciDAO RodzajeDokumentowTozsamosciDAO
		{
			get
			{
				return this._RodzajeDokumentowTozsamosci.Entity;
			}
			set
			{
				RodzajeDokumentowTozsamosciDAO previousValue = this._RodzajeDokumentowTozsamosci.Entity;
				if (((previousValue != value) 
							|| (this._RodzajeDokumentowTozsamosci.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._RodzajeDokumentowTozsamosci.Entity = null;
						previousValue.OsobyKontrolowaneDAO.Remove(this);
					}
					this._RodzajeDokumentowTozsamosci.Entity = value;
					if ((value != null))
					{
						value.OsobyKontrolowaneDAO.Add(this);
						this._IdDokumentuToz = value.Id;
					}
					else
					{
						this._IdDokumentuToz = default(Nullable<int>);
					}
					this.SendPropertyChanged("RodzajeDokumentowTozsamosciDAO");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="RodzajeDokumentowTozsamosciDAO_OsobyKontrolowaneDAO1", Storage="_RodzajeDokumentowTozsamosci2", ThisKey="IdDokumentuToz2", OtherKey="Id", IsForeignKey=true)]
		public RodzajeDokumentowTozsamosciDAO RodzajeDokumentowTozsamosci2DAO
		{
			get
			{
				return this._RodzajeDokumentowTozsamosci2.Entity;
			}
			set
			{
				if ((this._RodzajeDokumentowTozsamosci2.Entity != value))
				{
					this.SendPropertyChanging();
					this._RodzajeDokumentowTozsamosci2.Entity = value;
					this._IdDokumentuToz2 = (value != null) ? value.Id : default(Nullable<int>);
					this.SendPropertyChanged("RodzajeDokumentowTozsamosci2DAO");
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
		
		private void attach_Sprawy(SprawyDAO entity)
		{
			this.SendPropertyChanging();
			entity.OsobyKontrolowaneDAO = this;
		}
		
		private void detach_Sprawy(SprawyDAO entity)
		{
			this.SendPropertyChanging();
			entity.OsobyKontrolowaneDAO = null;
		}
	}
}
#pragma warning restore 1591
