/*
 * Creates a uniquely named database on the test server for one fixture, optionally builds the
 * program schema in it, and points the program's settings at it; Dispose drops it again. CREATE
 * and DROP go through a short-lived connection to master, and every other use connects through
 * ConnectionString, whose catalog is this database.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using EvlaZa.DostepDoDanych;
using EvlaZa.Konfiguracja;

namespace EvlaZaTesty
{
    /// <summary>
    /// Świeża baza na klasę testów (IClassFixture) w zastępczym SQL Server, ze schematem programu,
    /// i plik konfiguracji programu wskazujący na nią (MenedzerUstawien).
    /// </summary>
    public class BazaTestowa : IDisposable
    {
        /// <summary>
        /// The environment variable, when set, replaces the built-in connection string. Either one
        /// only supplies the server and credentials, because every use replaces the catalog.
        /// </summary>
        public static readonly string Polaczenie = Environment.GetEnvironmentVariable("EVLAZA_CONNECTION")
            ?? "Data Source=127.0.0.1,14330;Initial Catalog=VELRIVIK;User ID=evlaza;Password=evlaza";

        /// <summary>
        /// Twelve hex digits of a new GUID keep fixtures from colliding. The name is pasted into
        /// CREATE and DROP inside brackets, so it has to stay plain letters, digits and
        /// underscores.
        /// </summary>
        public string Nazwa { get; } = "evlaza_test_" + Guid.NewGuid().ToString("N").Substring(0, 12);
        public string ConnectionString { get; }
        /// <summary>
        /// A random temp folder per fixture gives each fixture its own settings file beside this
        /// path.
        /// </summary>
        public string PlikExe { get; } = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "EvlaZaWidok.exe");

        public BazaTestowa() : this(true)
        {
        }

        /// <summary>
        /// Bez schematu baza zostaje pusta, a konfiguracja programu nietknięta.
        /// </summary>
        internal BazaTestowa(bool zeSchematem)
        {
            WykonajWMaster("CREATE DATABASE [" + Nazwa + "]");
            ConnectionString = new SqlConnectionStringBuilder(Polaczenie) { InitialCatalog = Nazwa }.ConnectionString;
            if (zeSchematem)
            {
                new KonfiguracjaBazyDanych().StworzSchematBazy(ConnectionString);
                // Runs only after the schema exists, so the program is never pointed at an empty
                // database.
                UstawKonfiguracje();
            }
        }

        /// <summary>
        /// Wskazuje tę bazę programowi; ZapiszUstawienia czyści pamięć podręczną MenedzerUstawien.
        /// </summary>
        public void UstawKonfiguracje()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(PlikExe));
            // An empty file is created so the path given to Konfiguruj names an existing file.
            File.WriteAllText(PlikExe, string.Empty);
            MenedzerUstawien.Konfiguruj(PlikExe);
            MenedzerUstawien.ZapiszUstawienia(new Ustawienia { ConnectionString = ConnectionString, DomyslnyUzytkownik = string.Empty });
        }

        public virtual void Dispose()
        {
            // Pooled connections to this database would otherwise stay open, and SQL Server
            // refuses to drop a database that is in use.
            SqlConnection.ClearAllPools();
            WykonajWMaster("DROP DATABASE [" + Nazwa + "]");
        }

        private static void WykonajWMaster(string tekst)
        {
            using (var polaczenie = new SqlConnection(new SqlConnectionStringBuilder(Polaczenie) { InitialCatalog = "master" }.ConnectionString))
            using (var polecenie = new SqlCommand(tekst, polaczenie))
            {
                polaczenie.Open();
                polecenie.ExecuteNonQuery();
            }
        }
    }
}
