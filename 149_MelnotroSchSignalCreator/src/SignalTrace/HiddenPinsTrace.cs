/*
 * Finds the hidden pins joined to the named hidden net for one source link. When the signals
 * creator works locally, it visits each unmasked pin directly; otherwise it adds a new pin link
 * for each to the caller's list. Pooled lists hold the intermediate results and go back to the
 * pool at the end.
 */
using System.Collections.Generic;
using Melnotro.Sch.Base.ObjectPooling;
using Melnotro.Sch.Core.Collectors;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.SignalCreator.Selections;
using Melnotro.Sch.SignalCreator.Signals;
namespace Melnotro.Sch.SignalCreator.SignalTrace;

public static class HiddenPinsTrace {
  public static void GetOutLinks(
    string srcHiddenNetName,
    SignalsCreator signalsCreator,
    ISchematicFilter filterToGetHiddenPins,
    OutLinkInfo srcOutLink,
    SchematicData schematicData,
    List<OutLinkInfo> dstOutLinks) {
    // The project-scope collector fills these occurrences using the given filter; they are then
    // resolved into objects with their schematic data and hierarchy path.
    List<(Layer2Id, Layer2Id)> hiddenPinOccurrences = SchematicObjectPool.GetList<(Layer2Id, Layer2Id)>();
    signalsCreator.ProjectScopeObjectsCollector.CollectHiddenPinOccurrences(srcHiddenNetName, filterToGetHiddenPins, hiddenPinOccurrences);
    List<(CoreObject, Melnotro.Sch.Core.Design.SchematicData, HierarchyPath)> objectsToProcess = SchematicObjectPool.GetList<(CoreObject, Melnotro.Sch.Core.Design.SchematicData, HierarchyPath)>();
    signalsCreator.GetUtils().CollectObjectsToProcess(srcHiddenNetName, Rt_Schematic.TObjectId.ePin, hiddenPinOccurrences, schematicData, srcOutLink.HierarchyPath, false, false, objectsToProcess);
    foreach (var (coreObject, pinSchematicData, hierarchyPath) in objectsToProcess) {
      // Objects that are not hidden pins, or whose owner is masked in the pin's own schematic
      // data, are skipped.
      if (coreObject is HiddenPin hiddenPin && !pinSchematicData.IsMasked(hiddenPin.OwnerObject)) {
        if (signalsCreator.IsLocal())
          signalsCreator.VisitPin(hiddenPin, hierarchyPath);
        else
          dstOutLinks.Add(new OutLinkInfo(Layer3Id.Create(), Rt_Schematic.TObjectId.ePin, hiddenPin, hierarchyPath, new int?(), (Melnotro.Sch.Core.Model.HarnessEntriesPath?) null, new int?()));
      }
    }
    // Both lists go back to the pool only after the loop, which reads from them.
    SchematicObjectPool.Return(hiddenPinOccurrences);
    SchematicObjectPool.Return(objectsToProcess);
  }
}
