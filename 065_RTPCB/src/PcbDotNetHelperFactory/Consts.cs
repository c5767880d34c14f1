/*
 * Declares a Consts class with no members in the namespace that Base imports.
 */
namespace PcbDotNetHelperFactory
{
    public class Consts
    {
    }
}
