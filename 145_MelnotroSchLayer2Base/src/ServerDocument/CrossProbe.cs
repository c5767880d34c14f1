/*
 * Answers a cross-probe request for one schematic document by finding the requested object and
 * highlighting it. CrossProbeNotifyForErcObject filters by target file name and the ObjectKind
 * parameter, then routes functional blocks and functional connection lines into
 * CrossProbeNotifyGeneric. That generic step looks the object up by unique id and interface GUID
 * and can check its primary id against the request. It then gathers any extra objects and passes
 * the whole list to the document's highlight navigation, using the global highlight methods.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.Sch.Base.Utils;
using Rt_Schematic;
using RT_Workspace;
using SCHInterfaces;
using Melnotro.Sch.Base.Settings;

namespace Melnotro.Sch.Layer2Base.ServerDocument;

public class CrossProbe
{
    private readonly ISchDocument document;

    public CrossProbe(ISchDocument document)
    {
        this.document = document;
    }

    public bool CrossProbeNotifyForErcObject(string uniqueId, Dictionary<string, string> parametersMap, bool isLogicalSignal, string targetFileName)
    {
        // The request is ignored unless targetFileName equals the document's file name (compared
        // with its directory stripped, case-sensitive) and parametersMap carries an ObjectKind
        // entry; parametersMap is dereferenced here, so it must not be null.
        if (!string.Equals(targetFileName, Path.GetFileName(document.GetState_DocumentName())) || !parametersMap.TryGetValue("ObjectKind", out var objectKind)) return false;

        // Kinds other than "Function" and "Net" convert to eFirstObjectID and fall to the default
        // branch, which returns false.
        switch (ConvertToObjectId(objectKind))
        {
            case TObjectId.eFunctionalBlock:
                // A block is highlighted only if the request has a PrimaryId equal to the block's
                // handle, ignoring case; without PrimaryId validation fails.
                return CrossProbeNotifyGeneric<ISchFunctionalBlock>(uniqueId, parametersMap, functionalBlock => functionalBlock.GetState_Handle());
            case TObjectId.eFunctionalConnectionLine:
                return CrossProbeNotifyForFunctionalConnectionLine(uniqueId, parametersMap);
            default:
                return false;
        }
    }

    /// <summary>
    /// Handles a PrimaryId that may hold several line ids joined by '#'. Example: PrimaryId "a#b#c"
    /// makes "a" the line to look up, replacing the passed uniqueId, and adds b and c to the
    /// highlight list when the document finds them; ids it cannot find are skipped. With no
    /// PrimaryId, or an empty one, the passed uniqueId is used alone. No primary-id getter is
    /// passed, so lines are not checked against PrimaryId.
    /// </summary>
    private bool CrossProbeNotifyForFunctionalConnectionLine(string uniqueId, Dictionary<string, string> parametersMap)
    {
        if (parametersMap.TryGetValue("PrimaryId", out var lineId) && !string.IsNullOrEmpty(lineId))
        {
            var connectionLineUniqueIds = lineId.Split('#');
            uniqueId = connectionLineUniqueIds[0];
            // The extra-objects callback only runs after the first line has been found and has
            // passed validation.
            return CrossProbeNotifyGeneric<ISchFunctionalConnectionLine>(uniqueId, parametersMap, null, _ =>
            {
                List<object> otherLinesList = new List<object>();
                foreach (var connectionLineUniqueId in connectionLineUniqueIds.Skip(1))
                {
                    if (document.SupportsObject(connectionLineUniqueId, typeof(ISchFunctionalConnectionLine).GUID, out var item))
                    {
                        otherLinesList.Add(item);
                    }
                }

                return otherLinesList;
            });
        }

        return CrossProbeNotifyGeneric<ISchFunctionalConnectionLine>(uniqueId, parametersMap, null, null);
    }

    private static TObjectId ConvertToObjectId(string objectKind)
    {
        switch (objectKind)
        {
            case "Function":
                return TObjectId.eFunctionalBlock;
            case "Net":
                return TObjectId.eFunctionalConnectionLine;
            default:
                return TObjectId.eFirstObjectID;
        }
    }

    /// <summary>
    /// Overload with no extra objects.
    /// </summary>
    private bool CrossProbeNotifyGeneric<T>(string uniqueId, Dictionary<string, string> parametersMap,
        Func<T, string> primaryIdGetter)
    {
        return CrossProbeNotifyGeneric(uniqueId, parametersMap, primaryIdGetter, null);
    }

    /// <summary>
    /// When a getter is supplied, a map without a PrimaryId entry fails validation.
    /// </summary>
    private bool IsValidForCrossProbe<T>(Dictionary<string, string> parametersMap, Func<T, string> primaryIdGetter, T item)
    {
        /* Validate by checking:
         * - If there is no returned primary Id - no validation needed (NOOP)
         * - OR if the returned primary Id matches this instance primary Id
         */
        return parametersMap == null ||
               primaryIdGetter == null ||
               parametersMap.TryGetValue("PrimaryId", out var primaryId) &&
               primaryId.Equals(primaryIdGetter(item), StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Returns true only when the document supports an object with this id and T's interface GUID,
    /// the object implements T, and validation passes; otherwise nothing is highlighted and false
    /// is returned. The found item comes first in the list, followed by any extras.
    /// </summary>
    private bool CrossProbeNotifyGeneric<T>(string uniqueId, Dictionary<string, string> parametersMap,
        Func<T, string> primaryIdGetter, Func<T, List<object>> extraObjectsGetter)
    {
        if (document.SupportsObject(uniqueId, typeof(T).GUID, out var item) && item is T typedItem && IsValidForCrossProbe(parametersMap, primaryIdGetter, typedItem))
        {
            var objectList = new List<object> { typedItem };
            if (extraObjectsGetter != null) objectList.AddRange(extraObjectsGetter(typedItem));

            // The settings provider is resolved through the IoC container on each call rather than
            // stored.
            var highlightMethod = IoCProvider.Resolve<IGlobalSettingsProvider>().GlobalSettings.GetHighlightMethods();
            document.Navigate_HighlightObjectList(new Melnotro.Edp.Classes.Utils.SafeInterfaceList(objectList), highlightMethod, true);
            return true;
        }

        return false;
    }
}
