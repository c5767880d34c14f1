/*
 * Returns one string for a requested object attribute, read from the given container, for six
 * attribute cases. Each case tests the container against one interface and returns either one GUID
 * state or two joined by a pipe, with the vault GUID of that group first. Any other attribute, or
 * a container of the wrong type, ends in an empty string.
 */
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.Utils.ExploreObjects;

public static partial class ExploreObjectsImplementation
{
    public static string GetServerStringAttribute(IBasicContainer basicContainer, TObjectAttribute attribute)
    {
        switch (attribute)
        {
            case TObjectAttribute.kObjectAttribute_VaultSourceLibraryGUID:
                if (basicContainer is ISchLibraryComponent comp1)
                {
                    return comp1.GetState_VaultGUID();
                }
                // Breaking rather than returning lets a non-library container reach the shared
                // empty-string result at the end.
                break;

            case TObjectAttribute.eObjectAttribute_Item:
                if (basicContainer is ISchLibraryComponent comp2)
                {
                    // A vault GUID "A" and item GUID "B" give "A|B".
                    return comp2.GetState_VaultGUID() + "|" + comp2.GetState_ItemGUID();
                }
                break;

            case TObjectAttribute.kObjectAttribute_SourceLibraryItemRevisionGUID:
                if (basicContainer is ISchLibraryComponent comp3)
                {
                    return comp3.GetState_VaultGUID() + "|" + comp3.GetState_RevisionGUID();
                }
                break;

            // The symbol cases test ISchComponent instead, and read the symbol GUID states.
            case TObjectAttribute.eObjectAttribute_SymbolVault:
                if (basicContainer is ISchComponent comp4)
                {
                    return comp4.GetState_SymbolVaultGUID();
                }
                break;

            case TObjectAttribute.eObjectAttribute_SymbolItem:
                if (basicContainer is ISchComponent comp5)
                {
                    return comp5.GetState_SymbolVaultGUID() + "|" + comp5.GetState_SymbolItemGUID();
                }
                break;

            case TObjectAttribute.eObjectAttribute_SymbolRevision:
                if (basicContainer is ISchComponent comp6)
                {
                    return comp6.GetState_SymbolVaultGUID() + "|" + comp6.GetState_SymbolRevisionGUID();
                }
                break;
        }

        // An empty string, not null, is returned here.
        return string.Empty;
    }
}
