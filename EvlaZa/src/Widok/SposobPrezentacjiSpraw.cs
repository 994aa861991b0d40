/*
 * Lists the two default presentation choices, which are saved by member name.
 */
namespace EvlaZa.Widok
{
    public enum SposobPrezentacjiSpraw
    {
        WgSpraw,
        WgOsob
    }
}
