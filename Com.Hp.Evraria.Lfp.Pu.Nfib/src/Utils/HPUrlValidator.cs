/*
 * Two-value enum where HttpSources is implicitly 0 and HttpDestinations is 1.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Utils
{
    public enum HPUrlValidator
    {
        HttpSources,
        HttpDestinations
    }
}
