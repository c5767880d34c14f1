/*
 * Declares an empty Consts class in the RT_Importer_Expedition namespace.
 */
using Melnotro.Edp.Interfaces;
using Basic;


namespace RT_Importer_Expedition
{
    public class Consts
    {

    }
}
