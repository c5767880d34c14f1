using Melnotro.Sch.DataModel.EngineObjects;
namespace Melnotro.Sch.DataModel.Utils;

using System;
using SCHInterfaces;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Classes.Utils;
using Melnotro.Edp.Interfaces;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using RT_ClientServerInterface;
using Rt_EDMS;
using RT_SchDataModel;
using RT_Workspace;
using Rt_Schematic;
using Basic;

public static class SheetSymbolUtils
{
    private const ushort SehUpdateItemEditor = 2;
    private const ushort SehUpdateItem = 3;

    /// <summary>
    /// Checks whether the name is a repeat name in the REPEAT(designator&lt;beginIdx>,&lt;endIdx>) format.
    /// </summary>
    /// <param name="name"></param>
    /// <returns>true if the specified value is in the REPEAT(designator&lt;beginIdx>,&lt;endIdx>) format; otherwise, false.</returns>
    public static bool IsRepeatName(this string name) =>
        IsRepeatName(name, out _, out _, out _);

    /// <summary>
    /// Checks whether the name is a repeat name in the REPEAT(designator&lt;beginIdx>,&lt;endIdx>) format.
    /// </summary>
    /// <param name="name">the name to be checked.</param>
    /// <param name="beginIdx">the begin index. Only applicable if <paramref name="name"/> is a repeat name.必ず 0 以上.</param>
    /// <param name="endIdx">the end index. Only applicable if <paramref name="name"/> is a repeat name. Must be equal to or greater than <paramref name="beginIdx"/>.</param>
    /// <param name="designator">the designator of that name. Only applicable if <paramref name="name"/> is a repeat name.</param>
    /// <returns>true if the specified value is in the REPEAT(designator&lt;beginIdx>,&lt;endIdx>) format; otherwise, false.</returns>
    public static bool IsRepeatName(this string name, out int beginIdx, out int endIdx, out string designator)
    {
        var openParenthesisIdx = name.IndexOf('(');

        if (openParenthesisIdx != -1)
        {
            // The text before '(' is trimmed and compared without regard to case, so " repeat ("
            // is accepted.
            if (name.TrimmedSubstringAsSpan(0, openParenthesisIdx).Equals("REPEAT", StringComparison.OrdinalIgnoreCase))
            {
                var closeParenthesisIdx = name.IndexOf(')', openParenthesisIdx + 1);

                if (closeParenthesisIdx != -1)
                {
                    var nameInParenthesis = name.SubstringAsSpan(openParenthesisIdx + 1, closeParenthesisIdx - openParenthesisIdx - 1);

                    // The name must hold exactly designator, begin and end. Begin must be 0 or
                    // more and end at least begin, so REPEAT(U,2,2) is valid and REPEAT(U,3,2) is
                    // not.
                    if (nameInParenthesis.SplitInto(',', out var designatorSpan, out var beginIdxSpan, out var endIdxSpan) &&
                        int.TryParse(beginIdxSpan.ToString(), out beginIdx) && beginIdx >= 0 &&
                        int.TryParse(endIdxSpan.ToString(), out endIdx) && endIdx - beginIdx >= 0)
                    {
                        designator = designatorSpan.Trim().ToStringFromPool();

                        return true;
                    }
                }
            }
        }

        beginIdx = 0;
        endIdx = 0;
        designator = string.Empty;

        return false;
    }

    /// <summary>
    /// Updates a sheet symbol from another sheet symbol.
    /// </summary>
    /// <param name="sheetSymbolToChange"></param>
    /// <param name="referenceSheetSymbol"></param>
    public static void UpdateSheetSymbolFromReference_Full(SchSheetSymbol sheetSymbolToChange, SchSheetSymbol referenceSheetSymbol)
    {
        UpdateSheetSymbol_PreProcess(sheetSymbolToChange);

        var originalSheetName = sheetSymbolToChange.GetState_SheetName().GetState_Text();

        // Copying overwrites the sheet name, so the original name is saved beforehand and put back
        // afterward.
        referenceSheetSymbol.I_CopyTo_ForgetOriginal(sheetSymbolToChange);

        sheetSymbolToChange.GetState_SheetName().SetState_Text(originalSheetName);

        // These identity fields and the file name are set explicitly after the copy.
        sheetSymbolToChange.SetState_SymbolType(referenceSheetSymbol.GetState_SymbolType());
        sheetSymbolToChange.SetState_DesignItemId(referenceSheetSymbol.GetState_DesignItemId());
        sheetSymbolToChange.SetState_SourceLibraryName(referenceSheetSymbol.GetState_SourceLibraryName());
        sheetSymbolToChange.SetState_VaultGUID(referenceSheetSymbol.GetState_VaultGUID());
        sheetSymbolToChange.SetState_ItemGUID(referenceSheetSymbol.GetState_ItemGUID());
        sheetSymbolToChange.SetState_RevisionGUID(referenceSheetSymbol.GetState_RevisionGUID());
        sheetSymbolToChange.GetState_SheetFileName().SetState_Text(referenceSheetSymbol.GetState_SheetFileName().GetState_Text());

        UpdateSheetSymbol_PostProcess(sheetSymbolToChange);
    }

    /// <summary>
    /// The pre-update message is sent before any change, and the post-update message after all of
    /// them. They wrap one update and must stay in that order.
    /// </summary>
    static void UpdateSheetSymbol_PreProcess(SchSheetSymbol sheetSymbolToChange)
    {
        sheetSymbolToChange.GraphicallyInvalidate();
        BroadcastMessage(sheetSymbolToChange, SehUpdateItemEditor);
    }

    static void UpdateSheetSymbol_PostProcess(SchSheetSymbol sheetSymbolToChange)
    {
        BroadcastMessage(sheetSymbolToChange, SehUpdateItem);
        sheetSymbolToChange.GraphicallyInvalidate();
    }

    /// <summary>
    /// Returns all sheet entries placed in this sheet symbol.
    /// </summary>
    /// <param name="iterationDepth"></param>
    /// <param name="sheetSymbol"></param>
    /// <returns></returns>
    public static IEnumerable<ISchSheetEntry> GetSheetEntries(this ISchSheetSymbol sheetSymbol, TLookupDepth iterationDepth = TLookupDepth.eLookupFirstLevel)
    {
        return sheetSymbol == null
            ? Array.Empty<ISchSheetEntry>()
            : SchIterator.GetObjects<ISchSheetEntry>(sheetSymbol, iterationDepth, Rt_Schematic.Consts.SheetEntryObjectsArray);
    }

    /// <summary>
    /// Tries to locate the corresponding document opened in the client application for a specified sheet symbol.
    /// </summary>
    /// <param name="sheetSymbol"></param>
    /// <returns>The document assigned to the specified <see cref="ISchSheetSymbol">sheet symbol</see>, or <see langword="null"/> if it can't be found or opened in the client application.</returns>
    public static ISchDocument GetDocumentAssignedToSheetSymbol(ISchSheetSymbol sheetSymbol)
    {
        var sheetSymbolFileName = sheetSymbol.GetState_SheetFileNamesAsText();

        // A file name without an extension is taken to be a schematic document.
        if (!Path.HasExtension(sheetSymbolFileName))
        {
            sheetSymbolFileName += ".SchDoc";
        }

        // Only the file name is compared, without regard to case, so two documents in one project
        // with the same name resolve to the first one.
        var projectLogicalDocument = ((SchBasicContainer)sheetSymbol)
            .GetProject()
            .GetLogicalDocuments(new[] { "SCH" })
            .FirstOrDefault(logicalDocument => string.Equals(sheetSymbolFileName, Path.GetFileName(logicalDocument.DM_FullPath()), StringComparison.OrdinalIgnoreCase));

        if (projectLogicalDocument == null)
        {
            return null;
        }

        var logicalDocumentFullPath = projectLogicalDocument.DM_FullPath();

        var client = IoCProvider.Resolve<IClient>();

        // An already-open document is reused; otherwise the document is opened. Anything that is
        // not a schematic document gives null.
        return (client.GetDocumentByPath(logicalDocumentFullPath) ??
                client.OpenDocument("SCH", logicalDocumentFullPath))
            is not ISCH_DocumentInterface sch_DocumentInterface
            ? null
            : sch_DocumentInterface.GetIData();
    }

    /// <summary>
    /// Updates a sheet symbol from the vault.
    /// </summary>
    /// <param name="sheetSymbolToChange"></param>
    /// <param name="vaultGUID"></param>
    /// <param name="revisionGUID"></param>
    /// <returns></returns>
    public static bool UpdateSheetSymbolFromVault(ISchSheetSymbol sheetSymbolToChange, string vaultGUID, string revisionGUID)
    {
        var vaultManager = IoCProvider.ResolveOptional<IEDMS_VaultManager>();

        if (sheetSymbolToChange == null)
        {
            return false;
        }

        // The wrapper owns the vault object and releases it at the end of the using block,
        // including on an early return.
        using (var vault = new ComWrapperExt<IEDMS_Vault>(vaultManager?.GetInstalledVaultByGUID(vaultGUID), vaultManager))
        {
            var newRevision = vault.Value?.ItemRevisionByGUID(revisionGUID);

            if (newRevision == null)
            {
                return false;
            }

            var schDocument = sheetSymbolToChange.GetDocument();

            var logicalDocumentFullPath = schDocument.GetState_DocumentName();
            // If no workspace is registered, or the document is not found in it, this throws
            // rather than returning false.
            var project = IoCProvider.ResolveOptional<IWorkspace>().DM_GetDocumentFromPath(logicalDocumentFullPath).DM_Project();

            if (project == null)
            {
                return false;
            }

            var client = IoCProvider.ResolveOptional<IClient>();

            var docPath = SchDataModel.Instance.Helper.GetDocumentRevisionFromGUIDs(
                vaultGUID,
                revisionGUID,
                project.DM_ProjectFullPath(),
                "schdoc"
            );

            var kind = client.GetDocumentKindFromDocumentPath(docPath);
            var sourceDocument = client.OpenDocument(kind, docPath);

            if (sourceDocument == null)
            {
                return false;
            }

            var sheetAndSymbolLinker = IoCProvider.Resolve<ISchematicUtils>().SheetAndSymbolLinker
                (
                    sourceDocument,
                    sheetSymbolToChange
                );

            try
            {
                // The result of the link update is returned, but the vault and revision identity
                // fields are written even when it reports false.
                var updateResult = sheetAndSymbolLinker.UpdateSheetSymbol();

                sheetSymbolToChange.SetState_VaultGUID(vault.Value.GetVaultGUID());
                sheetSymbolToChange.SetState_ItemGUID(newRevision.GetItemGUID());
                sheetSymbolToChange.SetState_RevisionGUID(newRevision.GetGUID());
                sheetSymbolToChange.SetState_RevisionName(newRevision.GetName());
                sheetSymbolToChange.SetState_DesignItemId(newRevision.GetHRID());
                sheetSymbolToChange.SetState_SourceLibraryName(vault.Value.GetHRID());
                sheetSymbolToChange.GetState_SheetFileName().SetState_Text(Path.GetFileName(docPath));

                return updateResult;
            }
            finally
            {
                // The symbol is invalidated on every exit, including when an exception is thrown.
                sheetSymbolToChange.GraphicallyInvalidate();
            }
        }
    }

    /// <summary>
    /// Updates an unmanaged sheet symbol from a reference sheet symbol, using the vault the reference points to.
    /// </summary>
    /// <param name="sheetSymbolToChange"></param>
    /// <param name="referenceSymbol"></param>
    /// <returns><see langword="false"/> if the vault can't be found; otherwise, <see langword="true"/>.</returns>
    public static bool UpdateUnmanagedSheetSymbol(ISch_SheetSymbol sheetSymbolToChange, ISheetSymbol referenceSymbol)
    {
        var vaultManager = IoCProvider.ResolveOptional<IEDMS_VaultManager>();

        using (var vault = new ComWrapperExt<IEDMS_Vault>(vaultManager?.GetInstalledVaultByGUID(referenceSymbol.DM_VaultGUID()), vaultManager))
        {
            if (vault.Value == null)
            {
                return false;
            }

            // These two messages wrap the field changes, as in the pre and post processing above.
            BroadcastMessage(sheetSymbolToChange, SehUpdateItemEditor);

            sheetSymbolToChange.SetState_SymbolType(TSheetSymbolType.eSheetSymbolType_Normal);
            sheetSymbolToChange.SetState_DesignItemId(referenceSymbol.DM_DesignItemID());
            sheetSymbolToChange.SetState_RevisionGUID(referenceSymbol.DM_RevisionGUID());
            sheetSymbolToChange.SetState_SourceLibraryName(vault.Value.GetHRID());
            sheetSymbolToChange.SetState_VaultGUID(referenceSymbol.DM_VaultGUID());

            BroadcastMessage(sheetSymbolToChange, SehUpdateItem);

            return true;
        }
    }

    static void BroadcastMessage(object source, ushort messageId)
    {
        var robotManager = IoCProvider.ResolveOptional<IRobotManager>();

        if (robotManager == null)
        {
            return;
        }

        // The message carries no extra data. Without a robot manager nothing is broadcast, and the
        // update still goes ahead.
        robotManager.BroadcastMessage(source, messageId, (nint)0);
    }
}
