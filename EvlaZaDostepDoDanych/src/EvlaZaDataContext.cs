/*
 * Gives LINQ to SQL access to the VELRIVIK database: each table property returns the Table<T> for
 * one attribute-mapped entity type, and DajDateSerwera maps to the server's GetDate function.
 * Every constructor hands a connection and a mapping source to DataContext and then calls
 * OnCreated. Only the parameterless constructor reads the connection string from project settings.
 * Queries written against the tables are translated to SQL and run on whatever connection the
 * instance was built with.
 */
namespace EvlaZa.DostepDoDanych
{
	using System;
	using System.Data;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data.Linq.SqlClient;
	using System.Reflection;
	
	
	/// <summary>
	/// Maps this context to the database named VELRIVIK; the table properties below resolve against it
	/// through the shared attribute mapping.
	/// </summary>
	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="VELRIVIK")]
	public class EvlaZaDataContext : System.Data.Linq.DataContext
	{
		
		/// <summary>
		/// Constructors that take no mapping source of their own all use this one object, so every
		/// such context reads its attribute mapping through the same instance.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
		/// <summary>
		/// IsComposable lets this call appear inside a LINQ query, where it becomes the database's
		/// GetDate, so it yields the server's clock rather than the client's.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="GetDate", IsComposable=true)]
		public System.DateTime DajDateSerwera()
		{
			// GetCurrentMethod must run inside this mapped method, because ExecuteMethodCall finds
			// the function mapping through that MethodInfo; the object result is then unboxed to
			// DateTime.
			return ((System.DateTime)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod()))).ReturnValue));
		}
		
    /// <summary>
    /// Empty hook that every constructor calls last, so code placed here runs once for each new
    /// context.
    /// </summary>
    private void OnCreated()
    {
    }
		
		/// <summary>
		/// Uses the VELRIVIK connection string from the project settings.
		/// </summary>
		public EvlaZaDataContext() : 
				base(EvlaZa.DostepDoDanych.Properties.Settings.Default.VELRIVIKConnectionString, mappingSource)
		{
			OnCreated();
		}
		
		public EvlaZaDataContext(string connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public EvlaZaDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		/// <summary>
		/// The mappingSource parameter hides the static field, so the caller's mapping replaces the
		/// attribute mapping for this instance.
		/// </summary>
		public EvlaZaDataContext(string connection, MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public EvlaZaDataContext(System.Data.IDbConnection connection, MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		/// <summary>
		/// GetTable returns the context's table for the entity type; nothing is queried until a
		/// query over it is enumerated, and inserts or changes are written only on SubmitChanges.
		/// </summary>
		public System.Data.Linq.Table<UzytkownicyDAO> UzytkownicyDAO
		{
			get
			{
				return this.GetTable<UzytkownicyDAO>();
			}
		}
		
		public System.Data.Linq.Table<ParametryGlobalneDAO> ParametryGlobalneDAO
		{
			get
			{
				return this.GetTable<ParametryGlobalneDAO>();
			}
		}
		
		public System.Data.Linq.Table<GatunkiRybDAO> GatunkiRybDAO
		{
			get
			{
				return this.GetTable<GatunkiRybDAO>();
			}
		}
		
		public System.Data.Linq.Table<OrganyWystawiajaceMandatyDAO> OrganyWystawiajaceMandatyDAO
		{
			get
			{
				return this.GetTable<OrganyWystawiajaceMandatyDAO>();
			}
		}
		
		public System.Data.Linq.Table<MandatyDAO> MandatyDAO
		{
			get
			{
				return this.GetTable<MandatyDAO>();
			}
		}
		
		public System.Data.Linq.Table<MiejscaSkierowanDAO> MiejscaSkierowanDAO
		{
			get
			{
				return this.GetTable<MiejscaSkierowanDAO>();
			}
		}
		
		public System.Data.Linq.Table<MiejscowosciDAO> MiejscowosciDAO
		{
			get
			{
				return this.GetTable<MiejscowosciDAO>();
			}
		}
		
		public System.Data.Linq.Table<OsobyKontrolowaneDAO> OsobyKontrolowaneDAO
		{
			get
			{
				return this.GetTable<OsobyKontrolowaneDAO>();
			}
		}
		
		public System.Data.Linq.Table<RodzajeDokumentowTozsamosciDAO> RodzajeDokumentowTozsamosciDAO
		{
			get
			{
				return this.GetTable<RodzajeDokumentowTozsamosciDAO>();
			}
		}
		
		/// <summary>
		/// The property name is plural while the entity type is ZbiornikWodnyDAO, so queries go
		/// through ZbiornikiWodneDAO.
		/// </summary>
		public System.Data.Linq.Table<ZbiornikWodnyDAO> ZbiornikiWodneDAO
		{
			get
			{
				return this.GetTable<ZbiornikWodnyDAO>();
			}
		}
		
		public System.Data.Linq.Table<SposobyZalatwieniaDAO> SposobyZalatwieniaDAO
		{
			get
			{
				return this.GetTable<SposobyZalatwieniaDAO>();
			}
		}
		
		public System.Data.Linq.Table<SprawaSkierowaniaDAO> SprawaSkierowaniaDAO
		{
			get
			{
				return this.GetTable<SprawaSkierowaniaDAO>();
			}
		}
		
		public System.Data.Linq.Table<SprawaStraznicyDAO> SprawaStraznicyDAO
		{
			get
			{
				return this.GetTable<SprawaStraznicyDAO>();
			}
		}
		
		public System.Data.Linq.Table<SprawaZalatwieniaDAO> SprawaZalatwieniaDAO
		{
			get
			{
				return this.GetTable<SprawaZalatwieniaDAO>();
			}
		}
		
		public System.Data.Linq.Table<SprawyDAO> SprawyDAO
		{
			get
			{
				return this.GetTable<SprawyDAO>();
			}
		}
		
		public System.Data.Linq.Table<SprzetKlusowniczyDAO> SprzetKlusowniczyDAO
		{
			get
			{
				return this.GetTable<SprzetKlusowniczyDAO>();
			}
		}
		
		public System.Data.Linq.Table<SpoleczneStrazeRybackieDAO> SpoleczneStrazeRybackieDAO
		{
			get
			{
				return this.GetTable<SpoleczneStrazeRybackieDAO>();
			}
		}
		
		public System.Data.Linq.Table<StraznicyDAO> StraznicyDAO
		{
			get
			{
				return this.GetTable<StraznicyDAO>();
			}
		}
		
		public System.Data.Linq.Table<StraznicySSRDAO> StraznicySSRDAO
		{
			get
			{
				return this.GetTable<StraznicySSRDAO>();
			}
		}
		
		public System.Data.Linq.Table<ZakwestionowanySprzetDAO> ZakwestionowanySprzetDAO
		{
			get
			{
				return this.GetTable<ZakwestionowanySprzetDAO>();
			}
		}
		
		public System.Data.Linq.Table<ZakwestionowanaRybaDAO> ZakwestionowanaRybaDAO
		{
			get
			{
				return this.GetTable<ZakwestionowanaRybaDAO>();
			}
		}
		
		public System.Data.Linq.Table<PowiazaniaZalatwienieSkierowaniaDAO> PowiazaniaZalatwienieSkierowaniaDAO
		{
			get
			{
				return this.GetTable<PowiazaniaZalatwienieSkierowaniaDAO>();
			}
		}
		
		/// <summary>
		/// Rows read through any of these tables are tracked by this same context instance, so
		/// their changes are saved together by one SubmitChanges call.
		/// </summary>
		public System.Data.Linq.Table<ZadaniaAutoryzacjiDAO> ZadaniaAutoryzacjiDAO
		{
			get
			{
				return this.GetTable<ZadaniaAutoryzacjiDAO>();
			}
		}
	}
}
