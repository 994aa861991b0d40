namespace EvlaZa.Logika.Infralib
{
	/// <summary>
	/// Interfejs który umożliwia standardowe informowanie o postępie długo trwających zadań
	/// </summary>
	public interface IRaportPostepu
	{
		/// <summary>
        /// Przekazuje informację o zamierzonej liczbie wykonywanych kroków.
		/// </summary>
	    void RaportPoczatekPracy(int liczbaKrokow);

		/// <summary>
		/// Przekazuje informację o postępie wykonywania operacji przez podanie liczby kroków
		/// </summary>
		void RaportPostep(int kroki);

		/// <summary>
		/// Udostępnia informację o przebiegu wykonywania operacji przez podanie 
		/// opisu 
		/// </summary>
		void RaportWiadomosc(string wiadomosc);

		/// <summary>
		/// Przekazuje informację o zakończeniu wykonywania operacji
		/// </summary>
		void RaportKoniecPracy();

		/// <summary>
		/// Udostępnia informację czy operacja została przerwana przez użytkownika
	    /// </summary>
	    bool CzyAnulowano();

	    /// <summary>
	    /// Umożliwia potwierdzenie informacji o przerwaniu operacji
	    /// </summary>
	    bool AnulowaniePrzetworzone { get; set; }
	}
}
