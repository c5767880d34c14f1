/*
 * File versions run from Oldest upward to Newest, and Unknown has the largest value, so a numeric
 * comparison ranks it above Newest.
 */
namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto
{
    public enum AlgVersion
    {
        Oldest=0,
        V163,
        V165,
        V166,
        V172,
        V174,
        V174S29,
        V231,
        V241,
        Newest,
        Unknown,
    }
}
