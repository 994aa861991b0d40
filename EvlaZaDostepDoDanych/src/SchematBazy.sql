-- Schemat bazy danych: jedna tabela na klasę DAO (typy kolumn z DbType atrybutów [Column]),
-- klucze obce z asocjacji IsForeignKey=true; wiersze podrzędne sprawy usuwane razem ze sprawą.
CREATE TABLE [dbo].[Uzytkownicy] (
	[Uzytkownik] varchar(50) NOT NULL,
	[Haslo] varchar(100) NOT NULL,
	[Uprawnienia] int NOT NULL,
	[DataZmianyHasla] datetime NOT NULL,
	CONSTRAINT [PK_Uzytkownicy] PRIMARY KEY ([Uzytkownik])
);
CREATE TABLE [dbo].[ParametryGlobalne] (
	[Nazwa] varchar(100) NOT NULL,
	[Wartosc] varchar(1000) NOT NULL,
	CONSTRAINT [PK_ParametryGlobalne] PRIMARY KEY ([Nazwa])
);
CREATE TABLE [dbo].[GatunkiRyb] (
	[Id] int IDENTITY(1,1) NOT NULL,
	[Nazwa] varchar(100) NOT NULL,
	[CzyAktywny] bit NOT NULL,
	CONSTRAINT [PK_GatunkiRyb] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[OrganyWystawiajaceMandaty] (
	[Id] int IDENTITY(1,1) NOT NULL,
	[Nazwa] varchar(500) NOT NULL,
	[CzyAktywny] bit NOT NULL,
	CONSTRAINT [PK_OrganyWystawiajaceMandaty] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[Miejscowosci] (
	[Id] int IDENTITY(1,1) NOT NULL,
	[Nazwa] varchar(200) NOT NULL,
	[CzyAktywny] bit NOT NULL,
	CONSTRAINT [PK_Miejscowosci] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[RodzajeDokumentowTozsamosci] (
	[Id] int IDENTITY(1,1) NOT NULL,
	[Nazwa] varchar(200) NOT NULL,
	[CzyAktywny] bit NOT NULL,
	CONSTRAINT [PK_RodzajeDokumentowTozsamosci] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[ZbiornikiWodne] (
	[Id] int IDENTITY(1,1) NOT NULL,
	[Nazwa] varchar(200) NOT NULL,
	[CzyAktywny] bit NOT NULL,
	CONSTRAINT [PK_ZbiornikiWodne] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[SpoleczneStrazeRybackie] (
	[Id] int IDENTITY(1,1) NOT NULL,
	[Nazwa] varchar(200) NOT NULL,
	[CzyAktywny] bit NOT NULL,
	CONSTRAINT [PK_SpoleczneStrazeRybackie] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[SprzetKlusowniczy] (
	[Id] int IDENTITY(1,1) NOT NULL,
	[Nazwa] varchar(200) NOT NULL,
	[CzyAktywny] bit NOT NULL,
	CONSTRAINT [PK_SprzetKlusowniczy] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[Straznicy] (
	[Id] int IDENTITY(1,1) NOT NULL,
	[Nazwisko] varchar(200) NOT NULL,
	[Imie] varchar(200) NOT NULL,
	[NazwaSkr] varchar(5) NOT NULL,
	[CzyAktywny] bit NOT NULL,
	CONSTRAINT [PK_Straznicy] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[SwiadkowieInni] (
	[Id] int IDENTITY(1,1) NOT NULL,
	[NazwiskoImie] varchar(300) NOT NULL,
	[CzyAktywny] bit NOT NULL,
	CONSTRAINT [PK_SwiadkowieInni] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[MiejscaSkierowan] (
	[Id] int IDENTITY(1,1) NOT NULL,
	[RodzajSprawy] char(1) NULL,
	[Nazwa] varchar(100) NOT NULL,
	[CzyAktywny] bit NOT NULL,
	CONSTRAINT [PK_MiejscaSkierowan] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[SposobyZalatwienia] (
	[Id] int IDENTITY(1,1) NOT NULL,
	[RodzajSprawy] char(1) NULL,
	[Nazwa] varchar(100) NOT NULL,
	[WymaganyMandat] bit NOT NULL,
	[CzyAktywny] bit NOT NULL,
	CONSTRAINT [PK_SposobyZalatwienia] PRIMARY KEY ([Id])
);
CREATE TABLE [dbo].[PowiazaniaZalatwienieSkierowania] (
	[IdZalatwienia] int NOT NULL,
	[IdSkierowania] int NOT NULL,
	CONSTRAINT [PK_PowiazaniaZalatwienieSkierowania] PRIMARY KEY ([IdZalatwienia], [IdSkierowania]),
	CONSTRAINT [FK_PowiazaniaZalatwienieSkierowania_SposobyZalatwienia] FOREIGN KEY ([IdZalatwienia]) REFERENCES [dbo].[SposobyZalatwienia] ([Id]),
	CONSTRAINT [FK_PowiazaniaZalatwienieSkierowania_MiejscaSkierowan] FOREIGN KEY ([IdSkierowania]) REFERENCES [dbo].[MiejscaSkierowan] ([Id])
);
CREATE TABLE [dbo].[OsobyKontrolowane] (
	[Id] int IDENTITY(1,1) NOT NULL,
	[Nazwisko] varchar(2000) NOT NULL,
	[Imie] varchar(2000) NOT NULL,
	[PESEL] varchar(110) NULL,
	[ImionaRodzicow] varchar(4000) NULL,
	[NazwiskoRodowe] varchar(2000) NULL,
	[DataUrodzenia] varchar(150) NULL,
	[MiejsceUrodzenia] int NULL,
	[NrTelefonu] varchar(20) NULL,
	[IdDokumentuToz] int NULL,
	[SeriaNumerDokumentuToz] varchar(1000) NULL,
	[IdDokumentuToz2] int NULL,
	[SeriaNumerDokumentuToz2] varchar(1000) NULL,
	[AdrMelMiejscowosc] int NULL,
	[AdrMelUlica] varchar(4000) NULL,
	[AdrMelNrDomu] varchar(100) NULL,
	[AdrMelNrLokalu] varchar(100) NULL,
	[AdrMelKodPocztowy] varchar(150) NULL,
	[AdrMelPoczta] int NULL,
	[AdrZamMiejscowosc] int NULL,
	[AdrZamUlica] varchar(4000) NULL,
	[AdrZamNrDomu] varchar(100) NULL,
	[AdrZamNrLokalu] varchar(100) NULL,
	[AdrZamKodPocztowy] varchar(150) NULL,
	[AdrZamPoczta] int NULL,
	[OperZaloz] varchar(50) NOT NULL,
	[DataCzasZaloz] datetime NOT NULL,
	[Oper] varchar(50) NOT NULL,
	[DataCzas] datetime NOT NULL,
	CONSTRAINT [PK_OsobyKontrolowane] PRIMARY KEY ([Id]),
	CONSTRAINT [FK_OsobyKontrolowane_Miejscowosci] FOREIGN KEY ([AdrMelMiejscowosc]) REFERENCES [dbo].[Miejscowosci] ([Id]),
	CONSTRAINT [FK_OsobyKontrolowane_Miejscowosci1] FOREIGN KEY ([AdrMelPoczta]) REFERENCES [dbo].[Miejscowosci] ([Id]),
	CONSTRAINT [FK_OsobyKontrolowane_Miejscowosci2] FOREIGN KEY ([AdrZamMiejscowosc]) REFERENCES [dbo].[Miejscowosci] ([Id]),
	CONSTRAINT [FK_OsobyKontrolowane_Miejscowosci3] FOREIGN KEY ([AdrZamPoczta]) REFERENCES [dbo].[Miejscowosci] ([Id]),
	CONSTRAINT [FK_OsobyKontrolowane_Miejscowosci4] FOREIGN KEY ([MiejsceUrodzenia]) REFERENCES [dbo].[Miejscowosci] ([Id]),
	CONSTRAINT [FK_OsobyKontrolowane_RodzajeDokumentowTozsamosci] FOREIGN KEY ([IdDokumentuToz]) REFERENCES [dbo].[RodzajeDokumentowTozsamosci] ([Id]),
	CONSTRAINT [FK_OsobyKontrolowane_RodzajeDokumentowTozsamosci1] FOREIGN KEY ([IdDokumentuToz2]) REFERENCES [dbo].[RodzajeDokumentowTozsamosci] ([Id])
);
CREATE TABLE [dbo].[Sprawy] (
	[Id] int IDENTITY(1,1) NOT NULL,
	[Numer] varchar(200) NOT NULL,
	[IdOsoby] int NULL,
	[Data] datetime NULL,
	[IdMiejscowosci] int NULL,
	[IdZbiornika] int NULL,
	[Rodzaj] char(1) NULL,
	[OpisSprawy] varchar(8000) NULL,
	[OpisZalatwienia] varchar(4000) NULL,
	[InniSwiadkowie] varchar(1000) NULL,
	[ZakwestionowanoInne] varchar(4000) NULL,
	[CzyImport] bit NOT NULL,
	[OperZaloz] varchar(50) NOT NULL,
	[DataCzasZaloz] datetime NOT NULL,
	[Oper] varchar(50) NOT NULL,
	[DataCzas] datetime NOT NULL,
	[Flaga] varchar(3) NULL,
	[IdSpolecznejStrazyRybackiej] int NULL,
	CONSTRAINT [PK_Sprawy] PRIMARY KEY ([Id]),
	CONSTRAINT [FK_Sprawy_Miejscowosci] FOREIGN KEY ([IdMiejscowosci]) REFERENCES [dbo].[Miejscowosci] ([Id]),
	CONSTRAINT [FK_Sprawy_ZbiornikiWodne] FOREIGN KEY ([IdZbiornika]) REFERENCES [dbo].[ZbiornikiWodne] ([Id]),
	CONSTRAINT [FK_Sprawy_OsobyKontrolowane] FOREIGN KEY ([IdOsoby]) REFERENCES [dbo].[OsobyKontrolowane] ([Id]),
	CONSTRAINT [FK_Sprawy_SpoleczneStrazeRybackie] FOREIGN KEY ([IdSpolecznejStrazyRybackiej]) REFERENCES [dbo].[SpoleczneStrazeRybackie] ([Id])
);
CREATE TABLE [dbo].[SprawaSkierowania] (
	[IdSprawy] int NOT NULL,
	[IdSkierowania] int NOT NULL,
	CONSTRAINT [PK_SprawaSkierowania] PRIMARY KEY ([IdSprawy], [IdSkierowania]),
	CONSTRAINT [FK_SprawaSkierowania_MiejscaSkierowan] FOREIGN KEY ([IdSkierowania]) REFERENCES [dbo].[MiejscaSkierowan] ([Id]),
	CONSTRAINT [FK_SprawaSkierowania_Sprawy] FOREIGN KEY ([IdSprawy]) REFERENCES [dbo].[Sprawy] ([Id]) ON DELETE CASCADE
);
CREATE TABLE [dbo].[SprawaStraznicy] (
	[IdSprawy] int NOT NULL,
	[IdStraznika] int NOT NULL,
	CONSTRAINT [PK_SprawaStraznicy] PRIMARY KEY ([IdSprawy], [IdStraznika]),
	CONSTRAINT [FK_SprawaStraznicy_Sprawy] FOREIGN KEY ([IdSprawy]) REFERENCES [dbo].[Sprawy] ([Id]) ON DELETE CASCADE,
	CONSTRAINT [FK_SprawaStraznicy_Straznicy] FOREIGN KEY ([IdStraznika]) REFERENCES [dbo].[Straznicy] ([Id])
);
CREATE TABLE [dbo].[SprawaZalatwienia] (
	[IdSprawy] int NOT NULL,
	[IdZalatwienia] int NOT NULL,
	CONSTRAINT [PK_SprawaZalatwienia] PRIMARY KEY ([IdSprawy], [IdZalatwienia]),
	CONSTRAINT [FK_SprawaZalatwienia_SposobyZalatwienia] FOREIGN KEY ([IdZalatwienia]) REFERENCES [dbo].[SposobyZalatwienia] ([Id]),
	CONSTRAINT [FK_SprawaZalatwienia_Sprawy] FOREIGN KEY ([IdSprawy]) REFERENCES [dbo].[Sprawy] ([Id]) ON DELETE CASCADE
);
CREATE TABLE [dbo].[Mandaty] (
	[Id] int IDENTITY(1,1) NOT NULL,
	[IdSprawy] int NOT NULL,
	[Kwota] decimal(10,2) NOT NULL,
	[Rodzaj] char(1) NULL,
	[CzyMandatVELRIVIK] bit NOT NULL,
	[IdStraznikaVELRIVIK] int NULL,
	[DataWystawienia] datetime NULL,
	[SeriaINumer] varchar(30) NULL,
	[IdOrganuWystawiajacego] int NULL,
	CONSTRAINT [PK_Mandaty] PRIMARY KEY ([Id]),
	CONSTRAINT [FK_Mandaty_Sprawy] FOREIGN KEY ([IdSprawy]) REFERENCES [dbo].[Sprawy] ([Id]) ON DELETE CASCADE,
	CONSTRAINT [FK_Mandaty_Straznicy] FOREIGN KEY ([IdStraznikaVELRIVIK]) REFERENCES [dbo].[Straznicy] ([Id]),
	CONSTRAINT [FK_Mandaty_OrganyWystawiajaceMandaty] FOREIGN KEY ([IdOrganuWystawiajacego]) REFERENCES [dbo].[OrganyWystawiajaceMandaty] ([Id])
);
CREATE TABLE [dbo].[ZakwestionowanySprzet] (
	[Id] int IDENTITY(1,1) NOT NULL,
	[IdSprawy] int NOT NULL,
	[IdSprzetu] int NOT NULL,
	[Ilosc] int NOT NULL,
	[Opis] varchar(1000) NULL,
	CONSTRAINT [PK_ZakwestionowanySprzet] PRIMARY KEY ([Id]),
	CONSTRAINT [FK_ZakwestionowanySprzet_Sprawy] FOREIGN KEY ([IdSprawy]) REFERENCES [dbo].[Sprawy] ([Id]) ON DELETE CASCADE,
	CONSTRAINT [FK_ZakwestionowanySprzet_SprzetKlusowniczy] FOREIGN KEY ([IdSprzetu]) REFERENCES [dbo].[SprzetKlusowniczy] ([Id])
);
CREATE TABLE [dbo].[ZakwestionowanaRyba] (
	[Id] int IDENTITY(1,1) NOT NULL,
	[IdSprawy] int NOT NULL,
	[IdGatunkuRyby] int NULL,
	[Ilosc] int NULL,
	[Waga] decimal(10,2) NULL,
	[Wartosc] decimal(10,2) NULL,
	[Opis] varchar(1000) NULL,
	CONSTRAINT [PK_ZakwestionowanaRyba] PRIMARY KEY ([Id]),
	CONSTRAINT [FK_ZakwestionowanaRyba_GatunkiRyb] FOREIGN KEY ([IdGatunkuRyby]) REFERENCES [dbo].[GatunkiRyb] ([Id]),
	CONSTRAINT [FK_ZakwestionowanaRyba_Sprawy] FOREIGN KEY ([IdSprawy]) REFERENCES [dbo].[Sprawy] ([Id]) ON DELETE CASCADE
);
CREATE TABLE [dbo].[ZadaniaAutoryzacji] (
	[ID] varchar(36) NOT NULL,
	[Imie] varchar(128) NOT NULL,
	[Nazwisko] varchar(128) NOT NULL,
	[NrTel] varchar(32) NOT NULL,
	[Pin] varchar(4) NULL,
	[AuthKey] varchar(16) NULL,
	[DataZadania] datetime NOT NULL,
	[DataRozpatrzenia] datetime NULL,
	[RozpatrzonePozytywnie] bit NULL,
	[Uzytkownik] varchar(50) NULL,
	CONSTRAINT [PK_ZadaniaAutoryzacji] PRIMARY KEY ([ID]),
	CONSTRAINT [FK_ZadaniaAutoryzacji_Uzytkownicy] FOREIGN KEY ([Uzytkownik]) REFERENCES [dbo].[Uzytkownicy] ([Uzytkownik])
);
