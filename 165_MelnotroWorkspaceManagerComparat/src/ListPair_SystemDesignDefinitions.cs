/*
 * Compares system design harness definitions with harness wiring diagram definitions whose source
 * resolves to the same project, and records differences in entries, components and connections.
 * Which side is the harness is decided once from the reference list, and private accessors map
 * target and reference onto the harness and system design roles. Definitions pair up by resolved
 * source path. PrepareComponentPairs then builds one component list pair per paired harness, runs
 * component matching, and hands this object to automatic or dialog matching when harness
 * components stay unmatched. AnalyseMatchingResults turns those matches into a ComponentMapping
 * keyed by harness entry id, which the entry, component and connection passes read in that order.
 */
using Melnotro.Edp.Interfaces.Dcs.Shared;
using DXP;
using static DXP.Utils;
using RT_SystemDesign.ECO;
using RT_ECO;
using DialogManager.Interfaces;
using RT_Workspace;
using RT_ClientServerInterface;
using Rt_SystemDesign;
using Rt_XmlSchema;
using Rt_XmlSchema.SchemaDefinitions;
using RT_Dispose;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Melnotro.Edp.Interfaces;

#nullable disable
namespace Melnotro.WorkspaceManager.Comparators;

/// <summary>
/// Serves both as a comparator list pair and as the matched-components container that the matching
/// helper and dialog read through the Get_ accessors.
/// </summary>
internal class ListPair_SystemDesignDefinitions :
  DocumentListPair,
  IMatchedComponentsContainer
{
  /// <summary>
  /// True when the reference list holds objects from a harness wiring diagram. Then the harness
  /// side is the reference and the system design side is the target; otherwise it is the reverse.
  /// Set once, in the constructor.
  /// </summary>
  private bool referenceIsHarness;
  /// <summary>
  /// One component list pair per system design harness whose source resolves to a harness
  /// definition on the other side. Filled only by PrepareComponentPairs, and read by
  /// AnalyseMatchingResults and the Get_ accessors.
  /// </summary>
  private List<ListPair_SystemDesignComponentDefinitions> componentListPairs;

  public ListPair_SystemDesignDefinitions(
    Comparator_Abstract aComparator,
    DMObjectList aTargetList,
    DMObjectList aReferenceList)
    : base(aComparator, aTargetList, aReferenceList)
  {
    this.componentListPairs = new List<ListPair_SystemDesignComponentDefinitions>();
    // Only the first reference object decides the orientation. An empty reference list leaves
    // referenceIsHarness false, so the reference side is treated as the system design.
    DMObject dmObject = aReferenceList.FirstOrDefault<DMObject>();
    this.referenceIsHarness = dmObject != null && dmObject.ObjectIntf.DM_OwnerDocument().DM_ObjectKind() == TWorkspaceObjectId.eIdDocumentHarnessWiringDiagram;
  }

  public static bool IsValidToAdd(DMObject aItem)
  {
    // Objects that are not harness definitions are always accepted. Harness definitions need a
    // non-empty Source, because both pairing and ExpandSource resolve that path.
    return !(aItem is SystemDesignHarnessDefinition designHarnessDefinition) || !string.IsNullOrEmpty(designHarnessDefinition.Source);
  }

  /// <summary>
  /// These helpers and the four properties below translate target and reference into harness and
  /// system design roles using referenceIsHarness, so the report methods never deal with
  /// orientation.
  /// </summary>
  private DMObject GetHarnessObject(MatchedPair pair)
  {
    return !this.referenceIsHarness ? pair.TargetObject : pair.ReferenceObject;
  }

  private DMObject GetSystemDesignObject(MatchedPair pair)
  {
    return !this.referenceIsHarness ? pair.ReferenceObject : pair.TargetObject;
  }

  private Document HarnessDocument
  {
    get => !this.referenceIsHarness ? this.TargetDocument : this.ReferenceDocument;
  }

  private Document SystemDesignDocument
  {
    get => !this.referenceIsHarness ? this.ReferenceDocument : this.TargetDocument;
  }

  private DMObjectList HarnessList
  {
    get => !this.referenceIsHarness ? this.TargetList : this.ReferenceList;
  }

  private DMObjectList SystemDesignList
  {
    get => !this.referenceIsHarness ? this.ReferenceList : this.TargetList;
  }

  protected override void Report_DifferencesForMatchedPair(MatchedPair aMatchedPair)
  {
    // Both objects of the pair are cast to harness definitions; a pair of any other type throws
    // here.
    SystemDesignHarnessDefinition systemDesignObject = (SystemDesignHarnessDefinition) this.GetSystemDesignObject(aMatchedPair);
    SystemDesignHarnessDefinition harnessObject = (SystemDesignHarnessDefinition) this.GetHarnessObject(aMatchedPair);
    // The mapping is looked up by the file name of the system design source. If no component list
    // pair exists for it, for example because matching was never prepared, nothing is reported for
    // this pair.
    ComponentMapping mapping = this.AnalyseMatchingResults(systemDesignObject.Source);
    if (mapping == null)
      return;
    // Entries run first because this pass produces harnessNames, which the component and
    // connection passes copy onto harness objects.
    this.Report_DifferencesInEntries(systemDesignObject, harnessObject, mapping, out string harnessNames);
    this.Report_DifferencesInComponents(systemDesignObject, harnessObject, mapping, harnessNames);
    this.Report_DifferencesInConnections(systemDesignObject, harnessObject, mapping, harnessNames);
  }

  private void Report_DifferencesInEntries(
    SystemDesignHarnessDefinition systemDesignDefinition,
    SystemDesignHarnessDefinition harnessDefinition,
    ComponentMapping mapping,
    out string harnessNames)
  {
    harnessNames = null;
    // Both dictionaries throw if two entries share an Id.
    Dictionary<int, SystemDesignEntryDefinition> systemDesignEntries = systemDesignDefinition.Entries.OfType<SystemDesignEntryDefinition>().ToDictionary<SystemDesignEntryDefinition, int>(e => e.Id);
    Dictionary<int, SystemDesignEntryDefinition> harnessEntries = harnessDefinition.Entries.OfType<SystemDesignEntryDefinition>().ToDictionary<SystemDesignEntryDefinition, int>(e => e.Id);
    // These sets start with every entry and shrink as entries are matched. Whatever is left
    // afterwards is reported as unmatched.
    HashSet<int> keysToProcess = systemDesignEntries.Keys.ToHashSet<int>();
    HashSet<int> harnessKeysToProcess = harnessEntries.Keys.ToHashSet<int>();
    // Iterates over a copy so that removing from harnessKeysToProcess inside the loop is allowed.
    foreach (int key in harnessKeysToProcess.ToList<int>())
    {
      ComponentMapping.MappingInfo mappingInfo;
      // The mapping is keyed by harness entry Id. Harness entries without a mapping stay in harnessKeysToProcess
      // and are reported as unmatched below.
      if (mapping.TryGetValue(key, out mappingInfo))
      {
        int sysDesDefinitionId = mappingInfo.SystemDesignDefinitionId;
        SystemDesignEntryDefinition designEntryDefinition;
        SystemDesignEntryDefinition entryDefinition;
        if (systemDesignEntries.TryGetValue(sysDesDefinitionId, out designEntryDefinition) && harnessEntries.TryGetValue(key, out entryDefinition))
        {
          // Takes the short descriptor of the first matched system design entry; later matches do
          // not overwrite it.
          if (string.IsNullOrEmpty(harnessNames))
            harnessNames = designEntryDefinition.EntryDefinitionIntf.DM_ShortDescriptorString();
          // The harness entry is annotated with the mapping's result before the comparison. As a
          // result, the check below compares the system design matching id against the joined
          // harness unique ids.
          entryDefinition.TerminationType = mappingInfo.TerminationType;
          entryDefinition.HarnessMatchingId = string.Join<string>(",", mappingInfo.HarnessUniqueIds);
          // A single match shows the entry's own designator. A grouped match shows the combined
          // range from GetCombinedEntryDesignator, such as J1-3.
          entryDefinition.DisplayName = mappingInfo.TerminationType == TerminationType.Entry ? entryDefinition.Designator : mappingInfo.CombinedDesignator;
          // Removal is idempotent, so several harness entries that map to one system design entry
          // do no harm.
          keysToProcess.Remove(sysDesDefinitionId);
          harnessKeysToProcess.Remove(key);
          // Only the first member of a group reports, so a group creates at most one difference. A
          // difference is raised when the designators differ ignoring case, when both sides have
          // termination types that differ, or when the matching ids differ.
          if (mappingInfo.IsFirst && !(string.Equals(designEntryDefinition.Designator, entryDefinition.Designator, StringComparison.OrdinalIgnoreCase) && (!designEntryDefinition.HasTerminationType || !entryDefinition.HasTerminationType || designEntryDefinition.TerminationType == entryDefinition.TerminationType) && string.Equals(designEntryDefinition.HarnessMatchingId, entryDefinition.HarnessMatchingId, StringComparison.OrdinalIgnoreCase)))
            DifferenceManager.CreateDifferenceObject_SystemDesignDefinitionEntry(this.SystemDesignDocument.DocumentIntf, entryDefinition.ObjectIntf, designEntryDefinition.ObjectIntf, entryDefinition.OwnerDocument.DocumentIntf, designEntryDefinition.OwnerDocument.DocumentIntf);
        }
      }
    }
    IDXPMessagesManager messagesManager = EDP.GlobalVars.EDPWorkspace.DM_MessagesManager();
    // Leftover system design entries are reported first, then leftover harness entries.
    foreach (SystemDesignEntryDefinition aObject in keysToProcess.Select<int, SystemDesignEntryDefinition>(id => systemDesignEntries[id]).Concat<SystemDesignEntryDefinition>(harnessKeysToProcess.Select<int, SystemDesignEntryDefinition>(id => harnessEntries[id])))
    {
      // The owning document's kind decides the message. Harness entries are labelled Entry, get
      // their harness names appended and use one message kind. System design entries are labelled
      // Component and use another.
      bool isHarnessEntry = aObject.OwnerDocument.ObjectKind == TWorkspaceObjectId.eIdDocumentHarnessWiringDiagram;
      string objectLabel = isHarnessEntry ? "Entry" : "Component";
      string harnessNamesSuffix = isHarnessEntry ? " (" + aObject.HarnessNames + ")" : "";
      int messageKind = isHarnessEntry ? 408 : 20;
      messagesManager.AddMessage("[Unmatched " + objectLabel + "]", $"{objectLabel} {aObject.Designator}{harnessNamesSuffix} is unmatched.", "Comparator", aObject.OwnerDocument.DocumentIntf.DM_FileName(), string.Empty, string.Empty, messageKind, false, string.Empty, string.Empty);
    }
  }

  private void Report_DifferencesInComponents(
    SystemDesignHarnessDefinition systemDesignDefinition,
    SystemDesignHarnessDefinition harnessDefinition,
    ComponentMapping mapping,
    string harnessNames)
  {
    // Components are keyed by their entry definition id, so the same mapping keys used for entries
    // apply here; duplicate entry ids throw.
    Dictionary<int, SystemDesignComponentDefinition> systemDesignComponents = systemDesignDefinition.Components.OfType<SystemDesignComponentDefinition>().ToDictionary<SystemDesignComponentDefinition, int>(c => c.EntryDefinitionId);
    Dictionary<int, SystemDesignComponentDefinition> harnessComponents = harnessDefinition.Components.OfType<SystemDesignComponentDefinition>().ToDictionary<SystemDesignComponentDefinition, int>(c => c.EntryDefinitionId);
    // System design components still in this set at the end have no harness counterpart and become
    // removal candidates. Harness components left unmatched are not reported by this method.
    HashSet<int> sysDesCompToDelete = systemDesignComponents.Keys.ToHashSet<int>();
    HashSet<int> harnessCompToAdd = harnessComponents.Keys.ToHashSet<int>();
    foreach (int key in harnessCompToAdd.ToList<int>())
    {
      ComponentMapping.MappingInfo mappingInfo;
      if (mapping.TryGetValue(key, out mappingInfo))
      {
        int systemDesignDefinitionId = mappingInfo.SystemDesignDefinitionId;
        SystemDesignComponentDefinition designComponentDefinition;
        SystemDesignComponentDefinition harnessCompDefinition;
        if (systemDesignComponents.TryGetValue(systemDesignDefinitionId, out designComponentDefinition) && harnessComponents.TryGetValue(key, out harnessCompDefinition))
        {
          // The harness component is stamped with the harness names, the mapped entry id, the
          // termination type and the system design designator as its display name.
          harnessCompDefinition.HarnessNames = harnessNames;
          harnessCompDefinition.MappedEntryId = mappingInfo.SystemDesignDefinitionId;
          harnessCompDefinition.TerminationType = mappingInfo.TerminationType;
          harnessCompDefinition.DisplayName = designComponentDefinition.EntryDesignator;
          sysDesCompToDelete.Remove(systemDesignDefinitionId);
          harnessCompToAdd.Remove(key);
          if (mappingInfo.IsFirst)
          {
            // A system design component without a DesignItemId has nothing to compare against, so
            // the harness component is reported as an addition. Otherwise the two are compared
            // field by field.
            if (string.IsNullOrEmpty(designComponentDefinition.DesignItemId))
              this.Report_AddComponent(harnessCompDefinition);
            else
              this.Report_ChangeComponent(harnessCompDefinition, designComponentDefinition);
          }
        }
      }
    }
    foreach (int key in sysDesCompToDelete)
    {
      SystemDesignComponentDefinition designCompDefinition = systemDesignComponents[key];
      // Only system design components that carry a DesignItemId are reported as removed; empty
      // ones are ignored.
      if (!string.IsNullOrEmpty(designCompDefinition.DesignItemId))
        this.Report_RemoveComponent(designCompDefinition);
    }
  }

  private void Report_RemoveComponent(SystemDesignComponentDefinition sdComp)
  {
    // A null harness object next to a system design object marks a component present only in the
    // system design.
    DifferenceManager.CreateDifferenceObject_ExtraSystemDesignDefinitionComponent(this.SystemDesignDocument.DocumentIntf, (IDMObject) null, sdComp.ObjectIntf, this.HarnessDocument.DocumentIntf, this.SystemDesignDocument.DocumentIntf);
  }

  private void Report_AddComponent(SystemDesignComponentDefinition hComp)
  {
    // Terminations inside a group are not reported as additions.
    if (hComp.TerminationType == TerminationType.Termination)
      return;
    // The mirrored form: the harness object is given and the system design object is null.
    DifferenceManager.CreateDifferenceObject_ExtraSystemDesignDefinitionComponent(this.SystemDesignDocument.DocumentIntf, hComp.ObjectIntf, (IDMObject) null, this.HarnessDocument.DocumentIntf, this.SystemDesignDocument.DocumentIntf);
  }

  private void Report_ChangeComponent(
    SystemDesignComponentDefinition hComp,
    SystemDesignComponentDefinition sdComp)
  {
    // No difference when, compared ignoring case, the comments match (skipped for terminations),
    // the vault GUID, item GUID and database table name match, and the revision matches for
    // managed components or the design item id matches for unmanaged ones.
    if ((hComp.TerminationType == TerminationType.Termination || string.Equals(sdComp.Comment, hComp.Comment, StringComparison.OrdinalIgnoreCase)) && string.Equals(sdComp.VaultGUID, hComp.VaultGUID, StringComparison.OrdinalIgnoreCase) && (!sdComp.IsManaged || string.Equals(sdComp.RevisionId, hComp.RevisionId, StringComparison.OrdinalIgnoreCase)) && (sdComp.IsManaged || string.Equals(sdComp.DesignItemId, hComp.DesignItemId, StringComparison.OrdinalIgnoreCase)) && string.Equals(sdComp.ItemGUID, hComp.ItemGUID, StringComparison.OrdinalIgnoreCase) && string.Equals(sdComp.DatabaseTableName, hComp.DatabaseTableName, StringComparison.OrdinalIgnoreCase))
      return;
    DifferenceManager.CreateDifferenceObject_SystemDesignDefinitionComponent(this.SystemDesignDocument.DocumentIntf, hComp.ObjectIntf, sdComp.ObjectIntf, this.HarnessDocument.DocumentIntf, this.SystemDesignDocument.DocumentIntf);
  }

  /// <summary>
  /// Orders the pair so the smaller id comes first, which makes the key independent of direction:
  /// (5, 3) and (3, 5) both become (3, 5).
  /// </summary>
  private (int entry1, int entry2) GetConnectionKey(int entry1, int entry2)
  {
    return entry1 >= entry2 ? (entry2, entry1) : (entry1, entry2);
  }

  private (int entry1, int entry2) GetConnectionKey(SystemDesignConnectionDefinition definition)
  {
    return this.GetConnectionKey(definition.Entry1, definition.Entry2);
  }

  private void Report_DifferencesInConnections(
    SystemDesignHarnessDefinition systemDesignDefinition,
    SystemDesignHarnessDefinition harnessDefinition,
    ComponentMapping mapping,
    string harnessNames)
  {
    // Connections are keyed by their ordered entry pair, so two connections between the same
    // entries, in either direction, make ToDictionary throw.
    Dictionary<(int, int), SystemDesignConnectionDefinition> systemDesignConnections = systemDesignDefinition.Connections.OfType<SystemDesignConnectionDefinition>().ToDictionary<SystemDesignConnectionDefinition, (int, int)>(new Func<SystemDesignConnectionDefinition, (int, int)>(this.GetConnectionKey));
    Dictionary<(int, int), SystemDesignConnectionDefinition> harnessConnections = harnessDefinition.Connections.OfType<SystemDesignConnectionDefinition>().ToDictionary<SystemDesignConnectionDefinition, (int, int)>(new Func<SystemDesignConnectionDefinition, (int, int)>(this.GetConnectionKey));
    Dictionary<int, SystemDesignEntryDefinition> harnessEntries = harnessDefinition.Entries.OfType<SystemDesignEntryDefinition>().ToDictionary<SystemDesignEntryDefinition, int>(e => e.Id);
    HashSet<(int, int)> elementsToProcess = systemDesignConnections.Keys.ToHashSet<(int, int)>();
    HashSet<(int, int)> harnessKeysToProcess = harnessConnections.Keys.ToHashSet<(int, int)>();
    // Maps each harness entry id to the harness entries whose connection with it already has a
    // system design counterpart; Report_NewConnection consults it.
    Dictionary<int, HashSet<int>> handledHarnessConnections = new Dictionary<int, HashSet<int>>();
    // Keyed by the ordered pair of mapped system design entry ids. Holds the first harness
    // connection seen for that pair, into which later ones are merged, and the matching system
    // design connection or null.
    Dictionary<(int, int), (SystemDesignConnectionDefinition, SystemDesignConnectionDefinition)> mergedConnections = new Dictionary<(int, int), (SystemDesignConnectionDefinition, SystemDesignConnectionDefinition)>();
    // Only harness connections whose two entries are both mapped are considered. Unmapped ones are
    // left in harnessKeysToProcess and reported nowhere.
    foreach ((int entry1, int entry2) harnessKey in harnessKeysToProcess.ToList<(int, int)>())
    {
      ComponentMapping.MappingInfo mappingInfo1;
      ComponentMapping.MappingInfo mappingInfo2;
      if (mapping.TryGetValue(harnessKey.entry1, out mappingInfo1) && mapping.TryGetValue(harnessKey.entry2, out mappingInfo2))
      {
        // The indexer throws if a mapped id has no harness entry.
        SystemDesignEntryDefinition harnessEntry1 = harnessEntries[harnessKey.entry1];
        SystemDesignEntryDefinition harnessEntry2 = harnessEntries[harnessKey.entry2];
        int sysDesDefinitionId1 = mappingInfo1.SystemDesignDefinitionId;
        int sysDesDefinitionId2 = mappingInfo2.SystemDesignDefinitionId;
        (int, int) connectionKey1 = this.GetConnectionKey(harnessKey.entry1, harnessKey.entry2);
        (int, int) connectionKey2 = this.GetConnectionKey(sysDesDefinitionId1, sysDesDefinitionId2);
        SystemDesignConnectionDefinition harnessConnection;
        if (harnessConnections.TryGetValue(connectionKey1, out harnessConnection))
        {
          SystemDesignConnectionDefinition systemDesignConnection;
          systemDesignConnections.TryGetValue(connectionKey2, out systemDesignConnection);
          harnessConnection.MappedEntry1 = sysDesDefinitionId1;
          harnessConnection.MappedEntry2 = sysDesDefinitionId2;
          harnessConnection.HarnessNames = harnessNames;
          // A connection that touches a grouped component or termination is remapped against its
          // harness entries before comparison.
          if (harnessEntry1.TerminationType != TerminationType.Entry || harnessEntry2.TerminationType != TerminationType.Entry)
            harnessConnection.RemapConnection(harnessEntry1, harnessEntry2);
          (SystemDesignConnectionDefinition, SystemDesignConnectionDefinition) mergedPair;
          // Several harness connections can map to the same system design pair. They are merged
          // into the first one, so only one report is made for that pair.
          if (mergedConnections.TryGetValue(connectionKey2, out mergedPair))
            mergedPair.Item1.MergeWith(harnessConnection);
          else
            mergedConnections[connectionKey2] = (harnessConnection, systemDesignConnection);
          // Both keys are cleared from the pending sets whether or not a system design connection
          // exists.
          elementsToProcess.Remove(connectionKey2);
          harnessKeysToProcess.Remove(connectionKey1);
          // Only pairs that have a system design counterpart are marked, so that they can suppress
          // redundant new-connection reports.
          if (systemDesignConnection != null)
            this.MarkConnectionPairAsHandled(harnessKey.entry1, harnessKey.entry2, handledHarnessConnections);
        }
      }
    }
    foreach ((SystemDesignConnectionDefinition, SystemDesignConnectionDefinition) tuple in mergedConnections.Values)
    {
      SystemDesignConnectionDefinition aHarnessConn = tuple.Item1;
      SystemDesignConnectionDefinition connectionDefinition = tuple.Item2;
      // Without a system design connection, the merged harness connection is a candidate addition;
      // otherwise the two are compared.
      if (connectionDefinition == null)
        this.Report_NewConnection(aHarnessConn, handledHarnessConnections);
      else
        this.Report_ChangeConnection(aHarnessConn, connectionDefinition, mapping);
    }
    // Every system design connection that no harness connection mapped onto is reported as extra
    // on the system design side.
    foreach ((int, int) key in elementsToProcess)
    {
      SystemDesignConnectionDefinition designConnectionDefinition = systemDesignConnections[key];
      DifferenceManager.CreateDifferenceObject_ExtraSystemDesignDefinitionConnection(this.SystemDesignDocument.DocumentIntf, (IDMObject) null, designConnectionDefinition.ObjectIntf, this.HarnessDocument.DocumentIntf, this.SystemDesignDocument.DocumentIntf);
    }
  }

  private void Report_NewConnection(
    SystemDesignConnectionDefinition hConn,
    Dictionary<int, HashSet<int>> handledHarnessConnections)
  {
    HashSet<int> intSet;
    // Only the set for Entry1 is checked. A pair already marked from that entry is not reported as
    // new.
    if (handledHarnessConnections.TryGetValue(hConn.Entry1, out intSet) && intSet.Contains(hConn.Entry2))
      return;
    DifferenceManager.CreateDifferenceObject_ExtraSystemDesignDefinitionConnection(this.SystemDesignDocument.DocumentIntf, hConn.ObjectIntf, (IDMObject) null, this.HarnessDocument.DocumentIntf, this.SystemDesignDocument.DocumentIntf);
  }

  private void Report_ChangeConnection(
    SystemDesignConnectionDefinition hConn,
    SystemDesignConnectionDefinition sdConn,
    ComponentMapping mapping)
  {
    ComponentMapping.MappingInfo mappingInfo1;
    ComponentMapping.MappingInfo mappingInfo2;
    // No difference when both harness entries still map to the system design ids stored on the
    // connection and the pin pairs are equal in the same order. Pin pairs in a different order
    // count as a change.
    if (mapping.TryGetValue(hConn.Entry1, out mappingInfo1) && hConn.MappedEntry1 == mappingInfo1.SystemDesignDefinitionId && mapping.TryGetValue(hConn.Entry2, out mappingInfo2) && hConn.MappedEntry2 == mappingInfo2.SystemDesignDefinitionId && sdConn.PinPairs.SequenceEqual<(string, string)>((IEnumerable<(string, string)>) hConn.PinPairs))
      return;
    DifferenceManager.CreateDifferenceObject_SystemDesignDefinitionConnection(this.SystemDesignDocument.DocumentIntf, hConn.ObjectIntf, sdConn.ObjectIntf, hConn.OwnerDocument.DocumentIntf, sdConn.OwnerDocument.DocumentIntf);
  }

  private void MarkConnectionPairAsHandled(
    int harnessId1,
    int harnessId2,
    Dictionary<int, HashSet<int>> handledHarnessConnections)
  {
    // Returns the set for key, creating and storing an empty one on first use.
    HashSet<int> GetOrAdd(int key)
    {
      HashSet<int> intSet;
      if (!handledHarnessConnections.TryGetValue(key, out intSet))
      {
        intSet = new HashSet<int>();
        handledHarnessConnections[key] = intSet;
      }
      return intSet;
    }
    // Adds harnessId2 to harnessId1 and to every id already linked to harnessId1, then does the
    // same in reverse. ToArray takes a snapshot because the loop adds to the set it reads when
    // aParent equals harnessId1. Example: marking (1,2) gives 1→{2} and 2→{1}; then marking (2,3)
    // gives 1→{2,3}, 2→{1,3} and 3→{2}.
    foreach (int aParent in GetOrAdd(harnessId1).Concat<int>(new int[1]
    {
      harnessId1
    }).ToArray<int>())
      GetOrAdd(aParent).Add(harnessId2);
    foreach (int aParent in GetOrAdd(harnessId2).Concat<int>(new int[1]
    {
      harnessId2
    }).ToArray<int>())
      GetOrAdd(aParent).Add(harnessId1);
  }

  /// <summary>
  /// Runs the matching pipeline without reporting differences and yields one mapping per harness
  /// project. As an iterator, nothing runs until the result is enumerated, and each enumeration
  /// runs the pipeline again.
  /// </summary>
  public IEnumerable<(string harnessName, ComponentMapping mapping)> GetMatchedComponents()
  {
    this.PreProcess();
    this.Find_PerfectMatches();
    this.Find_UnMatchedTargetObjects();
    this.Find_UnMatchedReferenceObjects();
    this.Perform_ManualMatching();
    this.PostProcess();
    foreach (ListPair_SystemDesignComponentDefinitions lp in this.componentListPairs)
      yield return (lp.HarnessProject, this.AnalyseMatchingResults(lp.HarnessProject));
  }

  public override bool Run()
  {
    // The result becomes false only when manual matching fails; reporting does not affect it.
    bool succeeded = true;
    this.PreProcess();
    this.Find_PerfectMatches();
    this.Find_UnMatchedTargetObjects();
    this.Find_UnMatchedReferenceObjects();
    // Must run before reporting. It fills componentListPairs; without that, AnalyseMatchingResults
    // finds nothing and every matched pair is skipped.
    if (!this.Perform_ManualMatching())
      succeeded = false;
    this.Report_DifferencesInMatchedPairs();
    this.PostProcess();
    return succeeded;
  }

  private (int unMatchedHarnessComponents, int harnessComponentsCount) PrepareComponentPairs()
  {
    // Cleared so that a repeated run does not keep pairs from an earlier one.
    this.componentListPairs.Clear();
    // Both sides are keyed by the absolute path from ExpandSource; two definitions that resolve to
    // the same path make ToDictionary throw.
    Dictionary<string, SystemDesignHarnessDefinition> systemDesignHarnesses = this.SystemDesignList.OfType<SystemDesignHarnessDefinition>().ToDictionary<SystemDesignHarnessDefinition, string>(new Func<SystemDesignHarnessDefinition, string>(this.ExpandSource));
    Dictionary<string, SystemDesignHarnessDefinition> harnesses = this.HarnessList.OfType<SystemDesignHarnessDefinition>().ToDictionary<SystemDesignHarnessDefinition, string>(new Func<SystemDesignHarnessDefinition, string>(this.ExpandSource));
    int unMatchedHarnessComponents = 0;
    int harnessComponentsCount = 0;
    foreach (string key in systemDesignHarnesses.Keys)
    {
      SystemDesignHarnessDefinition systemDesignHarness = systemDesignHarnesses[key];
      SystemDesignHarnessDefinition harnessDefinition;
      if (harnesses.TryGetValue(key, out harnessDefinition))
      {
        // System design components are passed as the target list and harness components as the
        // reference list, which is why AnalyseMatchingResults treats ReferenceObject as the
        // harness side. The project name is the source's file name, and the designators come from
        // the first system design entry's harness names, or are empty.
        ListPair_SystemDesignComponentDefinitions componentListPair = new ListPair_SystemDesignComponentDefinitions(this.Comparator, systemDesignHarness.Components, harnessDefinition.Components, Path.GetFileName(key), systemDesignHarness.Entries.OfType<SystemDesignEntryDefinition>().FirstOrDefault<SystemDesignEntryDefinition>()?.HarnessNames ?? string.Empty);
        componentListPair.FindMatches();
        this.componentListPairs.Add(componentListPair);
        // Only harnesses that have a counterpart add to these totals.
        harnessComponentsCount += harnessDefinition.Components.Count;
        unMatchedHarnessComponents += componentListPair.UnMatchedObjects_Harness.Count;
      }
    }
    return (unMatchedHarnessComponents, harnessComponentsCount);
  }

  private ComponentMapping AnalyseMatchingResults(string source)
  {
    // Only the file name of source is compared, ignoring case, and the first pair with that name
    // is used.
    ListPair_SystemDesignComponentDefinitions componentListPair = this.componentListPairs.FirstOrDefault<ListPair_SystemDesignComponentDefinitions>(lp => lp.HarnessProject.Equals(Path.GetFileName(source), StringComparison.OrdinalIgnoreCase));
    if (componentListPair == null)
      return null;
    AlphaNumericComparer comparer = new AlphaNumericComparer();
    ComponentMapping componentMapping = new ComponentMapping();
    // Groups the pairs by system design entry id and orders each group by harness entry designator
    // using the comparer below.
    IEnumerable<List<MatchedPair>> groups = componentListPair.MatchedPairs.GroupBy<MatchedPair, int, List<MatchedPair>>(
      p => ((SystemDesignComponentDefinition) p.TargetObject).EntryDefinitionId,
      (entryId, group) => group.OrderBy(p => ((SystemDesignComponentDefinition) p.ReferenceObject).EntryDesignator, comparer).ToList());
    foreach (List<MatchedPair> pairs in groups)
    {
      // A system design entry that is matched by more than one harness component forms a group.
      bool isGroup = pairs.Count > 1;
      string combinedEntryDesignator = this.GetCombinedEntryDesignator(pairs);
      // Every member of a group carries the full list of harness unique ids, in the group's sorted
      // order.
      List<string> harnessUniqueIds = pairs.Select(p => ((SystemDesignComponentDefinition) p.ReferenceObject).UniqueId).ToList();
      int groupPosition = 0;
      foreach (MatchedPair matchedPair in pairs)
      {
        SystemDesignComponentDefinition reference = (SystemDesignComponentDefinition) matchedPair.ReferenceObject;
        SystemDesignComponentDefinition target = (SystemDesignComponentDefinition) matchedPair.TargetObject;
        // A lone match is an Entry. Inside a group, harness components flagged as components
        // become Component and the rest become Termination.
        TerminationType terminationType = !isGroup ? TerminationType.Entry : (reference.IsComponent ? TerminationType.Component : TerminationType.Termination);
        // The group position is appended to the system design unique id so each member gets a
        // distinct id. The first member (groupPosition 0) is the one that reports differences.
        componentMapping.Add(reference.EntryDefinitionId, reference.UniqueId, new ComponentMapping.MappingInfo(target.EntryDefinitionId, $"{target.UniqueId},{groupPosition}", terminationType, groupPosition == 0, harnessUniqueIds, combinedEntryDesignator));
        ++groupPosition;
      }
    }
    return componentMapping;
  }

  private string GetCombinedEntryDesignator(List<MatchedPair> pairs)
  {
    // Splits a designator into a prefix and its trailing digits; designators without trailing
    // digits are skipped.
    Regex regex = new Regex("^(?<prefix>.*?)(?<number>\\d+)$");
    int lowest = int.MaxValue;
    int highest = int.MinValue;
    string combinedEntryDesignator = null;
    foreach (MatchedPair pair in pairs)
    {
      Match match = regex.Match(((SystemDesignComponentDefinition) pair.ReferenceObject).EntryDesignator ?? "");
      if (match.Success)
      {
        // The prefix is taken from the first designator that matches; later prefixes are ignored.
        if (combinedEntryDesignator == null)
          combinedEntryDesignator = match.Groups["prefix"].Value;
        int number = int.Parse(match.Groups["number"].Value);
        lowest = Math.Min(lowest, number);
        highest = Math.Max(highest, number);
      }
    }
    // Example: J1, J2 and J3 give prefix J, lowest 1 and highest 3, so the result is J1-3. Because
    // later prefixes are ignored, X2 followed by Y10 gives X2-10.
    return $"{combinedEntryDesignator}{lowest}-{highest}";
  }

  public override bool Perform_ManualMatching()
  {
    // Without a dialog manager, no component pairs are prepared and the method reports failure.
    IWSM_DialogManager wsmDialogManager = EDP.GlobalVars.EDPWorkspace.DM_GetDialogManager();
    if (wsmDialogManager == null)
      return false;
    (int unMatchedHarnessComponents, int harnessComponentsCount) = this.PrepareComponentPairs();
    // Every harness component already found a match, so no further matching is needed.
    if (unMatchedHarnessComponents == 0)
      return true;
    // The helper picks a method from the unmatched count and the total. Any other result leaves
    // the matches as they are.
    switch (ComponentMatchHelper.SelectMatchMethodMbsHar(unMatchedHarnessComponents, harnessComponentsCount))
    {
      case ComponentMatchHelper.MatchMethod.AutomaticMatch:
        // Both routes receive this object as the container whose component pairs they adjust.
        ComponentMatchHelper.MbsHarAutomaticComponentMatching(this, WrapperFactory.Instance.UsedFlagManager as IECOObjectStateManager);
        break;
      case ComponentMatchHelper.MatchMethod.ManualMatch:
        wsmDialogManager.MbsHarConfirmComponentMatches((object) this, WrapperFactory.Instance.UsedFlagManager as IECOObjectStateManager);
        break;
    }
    return true;
  }

  private string ExpandSource(SystemDesignHarnessDefinition definition)
  {
    string path = definition.Source;
    // A relative source is resolved against the directory of the owning project file; a rooted
    // path is returned unchanged. Example: a project file in C:\Work\Sys with source ..\Har\h.prj
    // gives C:\Work\Har\h.prj.
    if (!Path.IsPathRooted(path))
      path = Path.GetFullPath(Path.Combine(RtUtils.GetDirectoryName(definition.OwnerDocument.Project.ProjectFullPath), definition.Source));
    return path;
  }

  /// <summary>
  /// These accessors index componentListPairs in the order PrepareComponentPairs added them; an
  /// index out of range throws.
  /// </summary>
  public int Get_HarnessProjectsCount() => this.componentListPairs.Count;

  public string Get_HarnessProjectName(int index) => this.componentListPairs[index].HarnessProject;

  public string Get_HarnessDesignators(int index) => this.componentListPairs[index].HarnessDesignators;

  /// <summary>
  /// Returns the file name only, without the directory.
  /// </summary>
  public string Get_MbsDocument() => Path.GetFileName(this.SystemDesignDocument.FullPath);

  public object Get_ListPair(int index) => this.componentListPairs[index];

  /// <summary>
  /// Similarity is always 0 and partial matching does nothing, so definitions pair up only through
  /// ObjectsPerfectMatch.
  /// </summary>
  protected override double GetSimilarityScore(DMObject aTargetObject, DMObject aReferenceObject)
  {
    return 0.0;
  }

  protected override void Find_PartialMatches()
  {
  }

  protected override bool ObjectsPerfectMatch(DMObject aTargetObject, DMObject aReferenceObject)
  {
    SystemDesignHarnessDefinition localObject = (SystemDesignHarnessDefinition) aTargetObject;
    SystemDesignHarnessDefinition refObject = (SystemDesignHarnessDefinition) aReferenceObject;
    string targetDirectory = RtUtils.GetDirectoryName(aTargetObject.OwnerDocument.Project.ProjectFullPath);
    string referenceDirectory = RtUtils.GetDirectoryName(aReferenceObject.OwnerDocument.Project.ProjectFullPath);
    // Each source is combined with its own project's directory. Path.Combine returns a rooted
    // source unchanged, so absolute and relative sources compare alike, ignoring case.
    return string.Equals(Path.GetFullPath(Path.Combine(targetDirectory, localObject.Source)), Path.GetFullPath(Path.Combine(referenceDirectory, refObject.Source)), StringComparison.OrdinalIgnoreCase);
  }

  /// <summary>
  /// Adapts AlphaNumericComparator to a Comparer&lt;string&gt; so that it can drive OrderBy.
  /// </summary>
  private class AlphaNumericComparer : Comparer<string>
  {
    public override int Compare(string x, string y)
    {
      return AlphaNumericComparator.Compare((object) x, (object) y);
    }
  }
}
