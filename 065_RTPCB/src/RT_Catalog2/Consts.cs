/*
 * Holds two service-name string constants for RT_Catalog2, which the compiler inlines into callers
 * as literals.
 */
using System.Security.Cryptography;
using System.Resources;
namespace RT_Catalog2
{
    public class Consts
    {

        public const string cServiceNameComponents = "Components";
        public const string cServiceNamePartCatalogAPI = "PARTCATALOG_API";
    }
}
