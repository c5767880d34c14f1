/*
 * Extension helpers over the design workspace API. They find the project that owns a schematic
 * document or container through the global workspace, and expose a project's indexed parameter and
 * document lists as sequences. ToSafeString encodes text for use in variant unique names and room
 * names. GetSheetSymbolNames and GetPhysicalPath work as a pair: the first maps each sheet symbol
 * unique id to its sheet file name, and the second uses that map to fill blank segments of a
 * component's physical path.
 */
namespace Melnotro.Edp.Classes;

using Interfaces;
using RT_Workspace;
using RT_ClientServerInterface;
using Rt_Schematic;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

public static class EdpExtenstions
{
    public const string NoVariantUniqueName = "No_Variant_Unique_Id";

    /// <summary>
    /// Looks the document up in the workspace, using its name as a full path, and returns null when
    /// the workspace holds no such document.
    /// </summary>
    public static IProject GetProject(this ISch_Document schDocument)
    {
        return GetProjectByDocumentPath(schDocument.GetState_DocumentName());
    }

    public static IProject GetProject(this ISch_BasicContainer container)
    {
        var schDoc = container.GetState_OwnerSchDocument();
        return schDoc == null ? null : GetProject(schDoc);
    }

    /// <summary>
    /// Iterator: nothing is read until enumeration starts, and the count is taken once at that
    /// point.
    /// </summary>
    public static IEnumerable<IParameter> GetParameters(this IProject project)
    {
        var paramCount = project.DM_ParameterCount();
        for (int i = 0; i < paramCount; i++)
        {
            yield return project.DM_Parameters(i);
        }
    }

    public static IEnumerable<IParameter> GetManagedParameters(this IProject project)
    {
        var paramCount = project.DM_ManagedParameterCount();
        for (int i = 0; i < paramCount; i++)
        {
            yield return project.DM_ManagedParameters(i);
        }
    }

    public static IProject GetProjectFromPath(this string fullPath)
    {
        return EDP.GlobalVars.EDPWorkspace.DM_GetProjectFromPath(fullPath);
    }

    public static IProject GetProjectByDocumentPath(string fullPath)
    {
        IDocument document = EDP.GlobalVars.EDPWorkspace.DM_GetDocumentFromPath(fullPath);
        return document?.DM_Project();
    }

    /// <summary>
    /// With no kinds given, every logical document is yielded; otherwise the document kind must
    /// match one of them, ignoring case.
    /// </summary>
    public static IEnumerable<IDocument> GetLogicalDocuments(this IProject project, params String[] documentKinds)
    {
        var count = project.DM_LogicalDocumentCount();
        for (int i = 0; i < count; i++)
        {
            var doc = project.DM_LogicalDocuments(i);
            if(documentKinds.Length == 0 || documentKinds.Contains(doc.DM_DocumentKind(), StringComparer.OrdinalIgnoreCase))
                yield return doc;
        }
    }

    /// <summary>
    /// Unlike GetLogicalDocuments, the kind comparison here is ordinal and case-sensitive, and each
    /// match is mapped to its server document.
    /// </summary>
    public static IEnumerable<IServerDocument> GetServerDocumentsOfKind(this IProject project, string docKind)
    {
        return project.GetLogicalDocuments()
            .Where(doc => doc.DM_DocumentKind() == docKind)
            .Select(doc => doc.DM_ServerDocument());    
    }

    /// <summary>
    /// A null or empty id gives an empty list, because GetPhysicalNames returns an empty list for a
    /// null document.
    /// </summary>
    public static List<Tuple<string, string, string>> GetPhysicalDocumentNames(this IProject project, string documentId)
    {
        IDocument doc = null;
        if (!string.IsNullOrEmpty(documentId))
        {
            doc = project.DM_GetDocumentByDocumentId(documentId);

        }
        return GetPhysicalNames(doc);
    }

    /// <summary>
    /// Each tuple holds the physical instance path, the room name and the room name encoded by
    /// ToSafeString, one tuple per physical document.
    /// </summary>
    public static List<Tuple<string, string, string>> GetPhysicalNames(this IDocument document)
    {
        var result = new List<Tuple<string, string, string>>();
        if (document != null)
        {
            for (int j = 0; j < document.DM_PhysicalDocumentCount(); j++)
            {
                var physDoc = document.DM_PhysicalDocument(j);
                string room = physDoc.DM_PhysicalRoomName();
                result.Add(new Tuple<string, string, string>(physDoc.DM_PhysicalInstancePath(), room, ToSafeString(room)));
            }
        }
        return result;
    }

    /// <summary>
    /// The description is encoded and appended after the id; an empty description adds nothing.
    /// </summary>
    public static String GetUniqueName(this IProjectVariant projectVariant) => projectVariant.DM_UniqueId() + ToSafeString(projectVariant.DM_Description());

    /// <summary>
    /// Null or empty text gives an empty string. Otherwise the output holds only letters, digits,
    /// '-' and '_'; for example "ab" encodes to "YWI=" and, once the padding is dropped, becomes
    /// "YWI".
    /// </summary>
    public static String ToSafeString(String text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return string.Empty;
        }
        // Convert to base64 and remove all characters that are an issue in the unique name
        return Convert.ToBase64String(Encoding.UTF8.GetBytes(text)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
    }

    /// <summary>
    /// A null project or a missing flattened document gives an empty map. Symbols that are null or
    /// lack an id or file name are skipped, and a repeated id keeps the last file name seen.
    /// </summary>
    public static Dictionary<string, string> GetSheetSymbolNames(this IProject project)
    {
        var sheetSymbolNames = new Dictionary<string, string>();
        var flattenedDocument = project?.DM_DocumentFlattened();
        if (flattenedDocument == null)
        {
            return sheetSymbolNames;
        }

        for (var i = 0; i < flattenedDocument.DM_SheetSymbolCount(); ++i)
        {
            var sheetSymbol = flattenedDocument.DM_SheetSymbols(i);
            if (sheetSymbol == null)
            {
                continue;
            }

            var uniqueId = sheetSymbol.DM_UniqueId();
            var fileName = sheetSymbol.DM_SheetSymbolFileName();
            if (string.IsNullOrEmpty(uniqueId) || string.IsNullOrEmpty(fileName))
            {
                continue;
            }

            sheetSymbolNames[uniqueId] = Path.GetFileNameWithoutExtension(fileName);
        }
        return sheetSymbolNames;
    }

    /// <summary>
    /// Fills each empty segment of the backslash-separated physical path with the sheet name found
    /// for the id at the same position in the unique id path. For example, segments Top, "", R5
    /// with ids X, Y, Z and Y mapped to Power give Top\Power\R5.
    /// </summary>
    public static String GetPhysicalPath(this IComponent component, Dictionary<string, string> sheetNames)
    {
        var physicalPath = component?.DM_PhysicalPath();
        // A null component, a null or empty path, or a null or empty map returns the path
        // unchanged.
        if (sheetNames is not { Count: > 0 } || string.IsNullOrEmpty(physicalPath))
        {
            return physicalPath;
        }

        var parts = physicalPath.Split('\\');
        if (!parts.Any(string.IsNullOrEmpty))
        {
            // Already in the readable format
            return physicalPath;
        }

        var ids = component.DM_UniqueIdPath()?.Split('\\');
        // Segments are matched by position, so a differing segment count or a missing id path
        // leaves the path as it is.
        if (parts.Length != ids?.Length)
        {
            return physicalPath;
        }

        for (var i = 0; i < parts.Length; ++i)
        {
            string value;
            if (string.IsNullOrEmpty(parts[i]) && sheetNames.TryGetValue(ids[i], out value))
            {
                parts[i] = value;
            }
        }
        return string.Join(@"\", parts);
    }
}
