/*
 * Filters a Vault folder type list down to the types whose GUID appears in a fixed set of
 * supported GUIDs.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;

namespace Melnotro.Dxp.Edms.VaultCachingClient.Cache;

public static class FolderTypesHelper
{
    /// <summary>
    /// Uses the default ordinal comparer, so a GUID matches only in the same upper-case, hyphenated
    /// form as these entries.
    /// </summary>
    private static readonly HashSet<string> SupportedFolderTypes = new HashSet<string>
    {
        "14F7EA81-A709-46CE-A26B-750842B63CF0",
        "28E8A24F-56A4-4384-93B1-BEC0FB2687AD",
        "53BD8448-E207-438A-9662-5EEB050EBDA9",
        "89B6B381-D64E-456E-BF2A-E08CBB186A84",
        "9CE1FFE6-E60A-11DF-B822-12313F0024A2",
        "CA868FAC-E317-11DF-B822-12313F0024A2",
        "CA9FB298-E317-11DF-B822-12313F0024A2",
        "CAEF4CC2-E317-11DF-B822-12313F0024A2",
        "CAD5ABFA-E317-11DF-B822-12313F0024A2",
        "6F88FE8D-EA44-4A12-AA14-209931C6EBA9",
        "2543D354-6DAF-4B5C-9FB9-4641B18D5AD9",
        "7617B559-57AF-408F-B3CD-C79971E45EFF",
        "D401A12E-572D-4E10-B9BA-1032379166F1",
        "861DF1C7-58E5-4615-802A-9BAEDDA38FAA",
        "84554CF2-0163-42A3-8BDF-8DEB5A952913",
        "EF23E378-FE60-467B-B44C-59B0416A2059",
        "6882944C-14E2-4567-9632-CA496E0F46C6",
        "F4AAB530-FDFE-4327-B7CD-2D8532F81E8D",
        "96FDF5E0-D463-4C5C-916B-C2EC23EE8BF5",
        "E9895FFE-4383-4C2F-ABB3-48FAAFB9060F",
        "0414662A-77E5-4CF0-972C-28ED4B824AB7",
        "FE0B1914-B24C-48AD-B1E4-959F05D93254",
        "3893BDB4-A89C-477A-B5BB-D4D52E424DF1",
        "AF814A4D-BFB7-4C2E-ABD5-479EF0A03DDC",
        "F1BC5252-E4AD-481A-81D8-18F3169E9C4A",
        "7676A6A2-E325-4EA2-A627-200B29ED7DB5",
        "9A7DAAEA-CA99-43D5-B8B4-FCAB074F82AD",
        "CB449B31-5EA7-460D-BA8D-03E27DE04F84",
        "1617A8B0-BFB2-47D8-883A-A0C88D038587",
        "CAF47F35-65A6-4183-BDB8-9CA6E5B617FF"
    };

    public static VaultFolderTypeList RemoveUnsupported(this VaultFolderTypeList folderTypes)
    {
        // Matching types are copied in input order into a new list wrapped in a new
        // VaultFolderTypeList, and the input list is left as it is. An input that is empty or has
        // no supported types yields an empty list.
        var supportedTypes = new _ALU_FolderTypeList();
        supportedTypes.AddRange(((IEnumerable<ALU_FolderType>)folderTypes.FolderTypeList)
            .Where(folderType => SupportedFolderTypes.Contains(((ALU_Object)folderType).GUID)));
        return new VaultFolderTypeList(supportedTypes);
    }
}
