/*
 * Sorts the changes recorded on one ObjectChanges into report groups. Perform makes four new
 * default groups per call, labels changed properties first and then the direct parameter children
 * by change kind. A library link change is rewritten as a library source change whose group text
 * summarises what happened to the link.
 */
using System.Collections.Generic;
using RT_Comparison.Interfaces;
using RT_Workspace;
using TeldeZa.Helpers;
using TeldeZa.Contracts.Report;
using System.Linq;

namespace TeldeZa.LogicalChangesReport;

internal static class ChangesInterpreter
{
    public static void Perform(ObjectChanges objectChanges)
    {
        var defaultGroups = new Dictionary<TCMP_ChangesKind, ChangesGroup>
        {
            [TCMP_ChangesKind.NotChanged] = new("Parameters", 100),
            [TCMP_ChangesKind.Added] = new("Added Parameters", 110),
            [TCMP_ChangesKind.Removed] = new("Removed Parameters", 120),
            [TCMP_ChangesKind.Updated] = new("Modified Parameters", 130)
        };
        
        InterpretPropertiesChanges(objectChanges, defaultGroups);
        InterpretItems(objectChanges, defaultGroups);
    }

    private static void InterpretPropertiesChanges(ObjectChanges objectChanges, Dictionary<TCMP_ChangesKind, ChangesGroup> defaultGroups)
    {
        // why did not use objectChanges.ChangedProperties here: because enumerating it would cause an exception when changing values in it
        foreach (var property in objectChanges.ChangedProperties.ToArray())
        {
            // Properties that already carry a group keep it; other ungrouped properties go to
            // Modified Parameters.
            if (property.PropertyId == DmObjectProperty.LibraryLink)
                TranslateLibraryLinkPropertyChange(objectChanges);
            else if (property.Group is null)
                property.Group = defaultGroups[TCMP_ChangesKind.Updated];
        }
    }
    
    private static void InterpretItems(ObjectChanges objectChanges, Dictionary<TCMP_ChangesKind, ChangesGroup> defaultGroups)
    {
        // Only direct children of parameter kind are grouped. Each one's ChangesKind must be one
        // of the four keys, or the indexer throws.
        var parameterDiffs = objectChanges.Items.Where(i => i.ObjectKind == TWorkspaceObjectId.eIdParameter).ToArray();
        if (parameterDiffs.Any())
        {
            foreach (var parameterDiff in parameterDiffs)
            {
                parameterDiff.ChangesGroup = defaultGroups[parameterDiff.ChangesKind];
            }
        }
    }

    private static void TranslateLibraryLinkPropertyChange(ObjectChanges objectChanges)
    {
        // When either side is not IPartProperties the method returns early, leaving the library
        // link property in place with no group.
        if (objectChanges.BaseObject is not IPartProperties basePart)
            return;
        if (objectChanges.Object is not IPartProperties part)
            return;

        var libraryLink = DiffHelper.GetLibraryLink(basePart);
        var curLibraryLink = DiffHelper.GetLibraryLink(part);
        if (libraryLink.Equals(curLibraryLink))
            return;

        if (libraryLink.IsEmpty && !curLibraryLink.IsEmpty)
        {
            TranslateLibrarySourceProp("Library Link added");
            return;
        }
        
        if (!libraryLink.IsEmpty && curLibraryLink.IsEmpty)
        {
            TranslateLibrarySourceProp("Library Link removed");
            return;
        }
        
        // With both links set, the same vault and item GUIDs but a different revision GUID count
        // as a revision update. Any other difference, such as a new item GUID, falls through to
        // Component Replaced.
        if (CommonHelper.SameText(libraryLink.VaultGUID, curLibraryLink.VaultGUID) &&
            CommonHelper.SameText(libraryLink.ItemGUID, curLibraryLink.ItemGUID) &&
            !CommonHelper.SameText(libraryLink.RevisionGUID, curLibraryLink.RevisionGUID))
        {
            TranslateLibrarySourceProp("Revision Updated");
            return;
        }
        
        TranslateLibrarySourceProp("Component Replaced");

        // Reuses an existing LibrarySource change or builds one from both parts, then puts it in a
        // summary-named group with order index 90, below the defaults' 100 to 130. It then drops
        // the LibraryLink entry.
        void TranslateLibrarySourceProp(string summary)
        {
            var propertyId = DmObjectProperty.LibrarySource;
            var prop = objectChanges.FindChangedProperty(propertyId);
            if (prop is null)
            {
                prop = new ChangedProperty(
                    propertyId,
                    DiffHelper.GetName(propertyId),
                    DiffHelper.GetPropertyValue(basePart, propertyId),
                    DiffHelper.GetPropertyValue(part, propertyId), 
                    variantName: null);
                objectChanges.AddChangedProperty(prop);
            }
            prop.Group = new ChangesGroup(summary, 90);
            
            objectChanges.RemoveChangedProperty(DmObjectProperty.LibraryLink);
        }
    }
}
