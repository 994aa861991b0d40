/*
 * Data error kinds held by WynikTlumaczenia; Nieznany, the first member, is the default.
 */
namespace EvlaZa.Logika.Infralib
{
    public enum RodzajBleduDanych
    {
        Nieznany,
        DuplikatKlucza,
        UsuwaniePrzyReferencji,
        ModyfikacjaPrzyReferencji
    }
}
