/*
 * Three byte-sized model sources: undefined (0), file (1) and vault (2). The last one is spelled
 * eModelsource_Vault, in lower case.
 */
namespace RT_PCB
{
    public enum TModelSource : byte
    {
        eModelSource_Undefined,
        eModelSource_File,
        eModelsource_Vault
    }
    public static class TModelSourceConsts
    {
        public const TModelSource First = TModelSource.eModelSource_Undefined;
        public const TModelSource Last = TModelSource.eModelsource_Vault;
    }
}
