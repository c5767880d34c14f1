/*
 * Value kinds a BOM property can hold: string, double or boolean.
 */
namespace SelsaRix.Updater
{
    public enum EBOMPropertyType
    {
        String = 0,
        Double = 1,
        Boolean = 2
    }
}
