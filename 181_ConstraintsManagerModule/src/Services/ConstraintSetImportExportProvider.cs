/*
 * Moves constraint sets and per-scope constraints between a constraint document and an XML file
 * that the user picks through file dialogs. Export gathers the document's constraint sets, the
 * rules behind the selected scopes and scope pairs, and any selected advanced rules into items
 * grouped by set type. The user picks among these items, and each picked item is written as an
 * element: its attributes describe the source scopes and its CDATA holds the set as serialized by
 * the matching repository domain. Import parses such a file into the same kind of items and lets
 * the user pick. It then adds whole constraint sets first, per-scope constraints next and advanced
 * rules last. Old set ids are kept in an instance map for the length of one import, so that
 * per-scope constraints can be re-attached to the sets imported alongside them.
 */
using Melnotro.Edp.Interfaces.Extenstions;
using Infrastructure.Messaging.Interfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Infrastructure;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Helpers;
using ConstraintsManager.Contracts.Messages.Document;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.UI.Models;
using ConstraintsManager.UI.ViewModels.Physical.Messages;
using ConstraintsManager.Module.DataModels;
using ConstraintsManager.Module.DataModels.Rules.Electrical;
using ConstraintsManager.Module.DataModels.Rules.Primitives;
using ConstraintsManager.Module.DataModels.Scopes;
using ConstraintsManager.Module.DataModels.ConstraintSets;
using ConstraintsManager.UI.Properties;
using InvalidExpressionException = System.Data.InvalidExpressionException;
using ClearanceConstraintSetData = ConstraintsManager.Module.DataModels.ConstraintSets.ClearanceConstraintSetData;
using ElectricalDiffPairsConstraintSetData = ConstraintsManager.Module.DataModels.ConstraintSets.ElectricalDiffPairsConstraintSetData;
using ElectricalNetsConstraintSetData = ConstraintsManager.Module.DataModels.ConstraintSets.ElectricalNetsConstraintSetData;
using PhysicalConstraintSetData = ConstraintsManager.Module.DataModels.ConstraintSets.PhysicalConstraintSetData;
using ScopeData = ConstraintsManager.Module.DataModels.Scopes.ScopeData;
using ClearanceData = ConstraintsManager.Module.DataModels.Rules.Electrical.ClearanceData;

namespace ConstraintsManager.Module.Services
{
  internal class ConstraintSetImportExportProvider : IConstraintSetImportExportProvider
  {
    private const string DocumentElementName = "ConstraintSets";

    private const string SerializerVersionElementName = "SerializerVersion";

    /// <summary>
    /// Namespace of the root element. Export writes it, and import refuses any file whose root
    /// element is in a different namespace (the comparison ignores case).
    /// </summary>
    private const string XmlNamespace = "http://vendor.example/ns/ConstraintManager2";

    /// <summary>
    /// Written as the SerializerVersion attribute on the root element. Import does not read it
    /// back.
    /// </summary>
    private const string SerializationVersionKey = "1.0";

    private const string PhysicalItemName = "Physical";

    private const string ElectricalNetItemName = "ElectricalNet";

    private const string ElectricalDiffPairItemName = "ElectricalDiffPair";

    private const string ClearanceItemName = "Clearance";

    private const string AdvancedItemName = "Advanced";

    private const string SourceTypeText = "SourceType";

    private const string IsClassFromText = "IsClassFrom";

    private const string IsClassToText = "IsClassTo";

    private const string IsPredefinedFromText = "IsPredefinedFrom";

    private const string IsPredefinedToText = "IsPredefinedTo";

    private const string TypeFromText = "TypeFrom";

    private const string TypeToText = "TypeTo";

    private const string NameFromText = "NameFrom";

    private const string NameToText = "NameTo";

    /// <summary>
    /// The file dialogs below use literal strings with this same extension and filter text, so a
    /// change here must be repeated there.
    /// </summary>
    private const string DialogDefaultExt = "*.CstrDot";

    private const string DialogFilter = "ConstraintSets Database (*.CstrDot)|*.CstrDot";

    private const string ClassText = "Class";

    private const string TrueText = "True";

    private const string FalseText = "False";

    private const string AssignedConstraintSetIdText = "AssignedConstraintSetId";

    /// <summary>
    /// Maps each scope type to the text written into the file's type attributes.
    /// GetScopeTypeFromSourceType does the reverse lookup on this same table, so every value must
    /// stay unique and must match the files that were already written. Any scope type missing from
    /// the table throws KeyNotFoundException during export.
    /// </summary>
    private static readonly Dictionary<ScopeType, string> ScopeDescription = new Dictionary<ScopeType, string>
    {
      {
        ScopeType.Net,
        "Net"
      },
      {
        ScopeType.DiffPair,
        "Diff Pair"
      },
      {
        ScopeType.XSignal,
        "xNet"
      },
      {
        ScopeType.PinPair,
        "Pin Pair"
      },
      {
        ScopeType.Room,
        "Room"
      },
      {
        ScopeType.All,
        "All"
      },
      {
        ScopeType.Group,
        "Group"
      }
    };

    /// <summary>
    /// Maps a constraint set's identity string, as it appears in the file, to the imported set
    /// object. Import clears it at the start and fills it before the set receives a new identity.
    /// This lets AssignedConstraintSetId attributes, which still hold the old ids, find the sets
    /// imported in the same run.
    /// </summary>
    private readonly Dictionary<string, IConstraintSetData> ConstraintSetIdToConstraintSetMap = new Dictionary<string, IConstraintSetData>();

    private readonly IAnalyticsService analyticsService;

    private readonly IDialogsProvider dialogsProvider;

    /// <summary>
    /// Decides whether an export item starts out checked in the selection dialog, given the set
    /// built for a scope and the rules that set came from.
    /// </summary>
    private delegate bool IsSelectedDelegate(IConstraintSetData set, IEnumerable<IRuleData> rules);

    public ConstraintSetImportExportProvider(IAnalyticsService analyticsService, IDialogsProvider dialogsProvider)
    {
      this.analyticsService = analyticsService;
      this.dialogsProvider = dialogsProvider;
    }

    /// <summary>
    /// Shared by import and export. The flag tells the dialog which mode it is in, and the returned
    /// items are the ones the user kept.
    /// </summary>
    private IEnumerable<IImportExportItem> ImportFromUser(IReadOnlyDictionary<ConstraintSetType, IReadOnlyList<IImportExportItem>> availableConstraintSets, bool isImport)
    {
      return this.dialogsProvider.SelectConstraintSetsForImportExport(availableConstraintSets, isImport);
    }

    public void Import(IConstraintDocument document, IRepository repository, IMessenger messenger)
    {
      // Clear first, so that ids from an earlier import cannot be matched against sets in this
      // file.
      this.ConstraintSetIdToConstraintSetMap.Clear();
      this.analyticsService?.TrackFeature("ConstraintsAndConstraintSets", "Import");
      // Suppress may return null when there is no analytics service. A using block on null is
      // legal and simply disposes nothing.
      using (this.analyticsService?.Suppress("EditRules"))
      {
        // Null means the user cancelled, the file was missing, the namespace did not match, or no
        // usable element was found. In every one of these cases nothing is changed.
        IReadOnlyDictionary<ConstraintSetType, IReadOnlyList<IImportExportItem>> importedItemsByType = this.ImportConstraintSetsInternal(repository);
        if (importedItemsByType == null)
        {
          return;
        }
        List<IImportExportItem> importedItems = this.ImportFromUser(importedItemsByType, true).ToList();
        if (!importedItems.Any())
        {
          return;
        }
        List<IAdvancedConstraintSetData> advancedSets = new List<IAdvancedConstraintSetData>();
        // Items flagged as constraint sets sort first (true before false). ImportConstraintSet
        // then fills the id map before any per-scope constraint looks up its assigned set id.
        foreach (IImportExportItem importedItem in importedItems.OrderByDescending((IImportExportItem item) => item.IsConstraintSetSourceType))
        {
          if (importedItem.IsConstraintSetSourceType)
          {
            // Whole constraint sets are added as named sets in the document.
            this.ImportConstraintSet(document, repository, importedItem.ConstraintSet);
          }
          else if (importedItem.ConstraintSet is IAdvancedConstraintSetData advancedSet)
          {
            // Advanced sets are held back, so that their rules go in after all ordinary
            // constraints and sets.
            advancedSets.Add(advancedSet);
          }
          else
          {
            this.ImportBasicConstraint(document, repository, importedItem);
          }
        }
        // If advanced rules are not supported, the collected advanced sets are dropped without any
        // message.
        if (repository.FeatureSupportInfoProvider.SupportsAdvancedRules())
        {
          // Rules are added in ascending priority order, and sets without a rule are skipped.
          foreach (IAdvancedConstraintSetData advancedSet in from set in advancedSets
                                                       where set.Rule != null
                                                       orderby set.Rule.Priority
                                                       select set)
          {
            repository.AdvancedDomain.AddOrUpdateAdvancedRule(document, advancedSet.Rule, repository);
          }
        }
        // Sent only once everything has been added. The views refresh scopes, physical rows and
        // expression lists in a single pass.
        messenger?.Send(new ScopesChangedMessage(this));
        messenger?.Send(new InvalidatePhysicalRowsMessage(this));
        messenger?.Send(new ExpressionListChangedMessage(this, true));
      }
    }

    /// <summary>
    /// Adds one imported set as a new named set in the document of its kind, after renaming it if
    /// the name is already taken. Sets of any other kind are recorded in the id map and get a new
    /// identity, but are not added.
    /// </summary>
    private void ImportConstraintSet(IConstraintDocument document, IRepository repository, IConstraintSetData constraintSetData)
    {
      // The key is the identity from the file, taken before it is replaced on the next line.
      this.ConstraintSetIdToConstraintSetMap.AddIgnoreDuplicate(constraintSetData.Identity.ToString(), constraintSetData);
      // Gives the set a fresh identity, so it cannot clash with a set that already exists in the
      // document.
      constraintSetData.GenerateNewIdentity();
      if (!(constraintSetData is PhysicalConstraintSetData physicalConstraintSetData))
      {
        if (!(constraintSetData is ElectricalNetsConstraintSetData electricalNetsConstraintSetData))
        {
          if (!(constraintSetData is ElectricalDiffPairsConstraintSetData electricalDiffPairsConstraintSetData))
          {
            if (!(constraintSetData is ClearanceConstraintSetData clearanceConstraintSetData))
            {
              return;
            }
            // Names are checked only against sets of the same kind, so a clearance set and a
            // physical set may share a name.
            clearanceConstraintSetData.Name = CheckIsConstraintSetNameUniqueAndFix(clearanceConstraintSetData, document.ClearanceConstraintSets);
            repository.ClearanceDomain.AddClearanceConstraintSet(document, clearanceConstraintSetData);
          }
          else
          {
            electricalDiffPairsConstraintSetData.Name = CheckIsConstraintSetNameUniqueAndFix(electricalDiffPairsConstraintSetData, document.ElectricalDiffPairsConstraintSets);
            repository.ElectricalDomain.AddElectricalDiffPairsConstraintSet(document, electricalDiffPairsConstraintSetData);
          }
        }
        else
        {
          electricalNetsConstraintSetData.Name = CheckIsConstraintSetNameUniqueAndFix(electricalNetsConstraintSetData, document.ElectricalNetsConstraintSets);
          repository.ElectricalDomain.AddElectricalNetsConstraintSet(document, electricalNetsConstraintSetData);
        }
      }
      else
      {
        physicalConstraintSetData.Name = CheckIsConstraintSetNameUniqueAndFix(physicalConstraintSetData, document.PhysicalConstraintSets);
        repository.PhysicalDomain.AddPhysicalConstraintSet(document, physicalConstraintSetData);
      }
    }

    /// <summary>
    /// Applies one per-scope constraint from the file to the matching scope in the document. A
    /// clearance item needs both its from scope and its to scope. Every other kind needs only the
    /// from scope. If a scope can neither be found nor created, the item is skipped.
    /// </summary>
    private void ImportBasicConstraint(IConstraintDocument document, IRepository repository, IImportExportItem importedItem)
    {
      // Throws if the item's type text is empty or is not one of the ScopeDescription values.
      // Nothing catches the exception inside this class.
      ScopeType scopeTypeFromSourceType = GetScopeTypeFromSourceType(importedItem.FromItem.Type);
      if (importedItem.ConstraintSet is IClearanceConstraintSetData constraintSet)
      {
        // Clearance scopes are looked up among the existing clearance constraints first, then
        // among all scopes, and are created only as a last resort.
        IScopeData fromScope = this.GetOrCreateClearanceScope(document, repository, scopeTypeFromSourceType, importedItem.FromItem);
        if (fromScope == null)
        {
          return;
        }
        // The variable is reused here for the to side, because the from side has already been
        // resolved.
        scopeTypeFromSourceType = GetScopeTypeFromSourceType(importedItem.ToItem.Type);
        IScopeData toScope = this.GetOrCreateClearanceScope(document, repository, scopeTypeFromSourceType, importedItem.ToItem);
        if (toScope == null)
        {
          return;
        }
        this.ImportClearanceConstraint(repository, document, fromScope, toScope, constraintSet, importedItem.AssignedConstraintSetId);
      }
      else
      {
        // Non-clearance items never prefer existing constraint keys. They use the first live scope
        // whose name, class flag and predefined flag match, or else a newly created scope.
        IScopeData scopeData = FindScopeInDocument(document, importedItem.FromItem) ?? CreateNewScopeIfCan(document, repository, importedItem.FromItem);
        if (scopeData == null)
        {
          return;
        }
        // Advanced items never reach this point, so only these three kinds apply here. Any other
        // kind falls through without doing anything.
        switch (importedItem.ConstraintSet)
        {
          case IPhysicalConstraintSetData physicalConstraintSet:
            this.ImportPhysicalConstraint(repository, document, scopeTypeFromSourceType, scopeData, importedItem.FromItem.IsPredefined, physicalConstraintSet, importedItem.AssignedConstraintSetId);
            break;
          case IElectricalNetsConstraintSetData electricalNetsConstraintSet:
            this.ImportElectricalNetConstraint(repository, document, scopeTypeFromSourceType, scopeData, importedItem.FromItem.IsPredefined, electricalNetsConstraintSet, importedItem.AssignedConstraintSetId);
            break;
          case IElectricalDiffPairsConstraintSetData electricalDiffPairsConstraintSet:
            this.ImportElectricalDiffPairConstraint(repository, document, scopeTypeFromSourceType, scopeData, importedItem.FromItem.IsPredefined, electricalDiffPairsConstraintSet, importedItem.AssignedConstraintSetId);
            break;
        }
      }
    }

    /// <summary>
    /// Asks for a file and reads it element by element. Each element that has a TypeFrom and a
    /// NameFrom attribute and a known local name becomes an item, with the embedded set
    /// deserialized by the domain for that kind. Items are grouped by set type, and each type's
    /// list keeps the order of the file.
    /// </summary>
    private IReadOnlyDictionary<ConstraintSetType, IReadOnlyList<IImportExportItem>> ImportConstraintSetsInternal(IRepository repository)
    {
      // The open dialog requires the file to exist already. The extension and filter text repeat
      // the DialogDefaultExt and DialogFilter constants.
      FileDialogSettings settings = new FileDialogSettings
      {
        ValidateNames = true,
        CheckFileExists = true,
        CheckPathExists = true,
        DefaultExt = "*.CstrDot",
        Filter = "ConstraintSets Database (*.CstrDot)|*.CstrDot"
      };
      FileDialogResult fileDialogResult = this.dialogsProvider.ShowOpenDialog(settings);
      // A null Success counts as a cancel, because GetValueOrDefault turns it into false.
      if (!fileDialogResult.Success.GetValueOrDefault() || string.IsNullOrEmpty(fileDialogResult.FileName) || !File.Exists(fileDialogResult.FileName))
      {
        return null;
      }
      using (FileStream input = new FileStream(fileDialogResult.FileName, FileMode.Open))
      {
        using (XmlReader xmlReader = XmlReader.Create(input))
        {
          // Moves to the root element, so the namespace check below looks at the document element
          // and not at the XML declaration.
          xmlReader.MoveToContent();
          if (!string.Equals(xmlReader.NamespaceURI, "http://vendor.example/ns/ConstraintManager2", StringComparison.OrdinalIgnoreCase))
          {
            return null;
          }
          Dictionary<ConstraintSetType, IList<IImportExportItem>> itemsByType = new Dictionary<ConstraintSetType, IList<IImportExportItem>>();
          // Reading starts after the root element, so the root's own attributes are never taken as
          // an item.
          while (xmlReader.Read())
          {
            if (xmlReader.IsStartElement())
            {
              string sourceType = xmlReader.GetAttribute("SourceType");
              string typeFrom = xmlReader.GetAttribute("TypeFrom");
              // Elements without a from type or a from name are skipped without any message,
              // because the item could not be placed on a scope.
              if (string.IsNullOrEmpty(typeFrom))
              {
                continue;
              }
              string nameFrom = xmlReader.GetAttribute("NameFrom");
              if (string.IsNullOrEmpty(nameFrom))
              {
                continue;
              }
              // Only the exact, case-sensitive text "True" counts as true. A missing attribute or
              // any other value means false.
              bool isClassFrom = string.Equals(xmlReader.GetAttribute("IsClassFrom"), "True");
              bool isPredefinedFrom = string.Equals(xmlReader.GetAttribute("IsPredefinedFrom"), "True");
              // May be null or empty. The Import*Constraint methods treat both as meaning that no
              // set is assigned.
              string assignedConstraintSetId = xmlReader.GetAttribute("AssignedConstraintSetId");
              // Elements with any other local name are ignored. ReadElementContentAsString takes
              // the text of the element and moves the reader past its end tag.
              switch (xmlReader.LocalName)
              {
                case "Physical":
                  AddConstraintSetToList(ConstraintSetType.Physical, repository.PhysicalDomain.GetPhysicalConstraintSetFromString(xmlReader.ReadElementContentAsString()), sourceType, typeFrom, nameFrom, isClassFrom, isPredefinedFrom, itemsByType, assignedConstraintSetId);
                  break;
                case "ElectricalNet":
                  AddConstraintSetToList(ConstraintSetType.ElectricalNet, repository.ElectricalDomain.GetElectricalNetsConstraintSetFromString(xmlReader.ReadElementContentAsString()), sourceType, typeFrom, nameFrom, isClassFrom, isPredefinedFrom, itemsByType, assignedConstraintSetId);
                  break;
                case "ElectricalDiffPair":
                  AddConstraintSetToList(ConstraintSetType.ElectricalDiffPair, repository.ElectricalDomain.GetElectricalDiffPairsConstraintSetFromString(xmlReader.ReadElementContentAsString()), sourceType, typeFrom, nameFrom, isClassFrom, isPredefinedFrom, itemsByType, assignedConstraintSetId);
                  break;
                case "Clearance":
                  {
                    // The To attributes are read only for clearance elements, because only
                    // clearance items pair two scopes.
                    string typeTo = xmlReader.GetAttribute("TypeTo");
                    string nameTo = xmlReader.GetAttribute("NameTo");
                    bool isClassTo = string.Equals(xmlReader.GetAttribute("IsClassTo"), "True");
                    bool isPredefinedTo = string.Equals(xmlReader.GetAttribute("IsPredefinedTo"), "True");
                    AddConstraintSetToList(ConstraintSetType.Clearance, repository.ClearanceDomain.GetClearanceConstraintSetFromString(xmlReader.ReadElementContentAsString()), sourceType, typeFrom, typeTo, nameFrom, nameTo, isClassFrom, isClassTo, isPredefinedFrom, isPredefinedTo, itemsByType, assignedConstraintSetId);
                    break;
                  }
                case "Advanced":
                  // Advanced items are always listed. Whether they can be imported depends on
                  // whether the repository supports advanced rules.
                  AddConstraintSetToList(ConstraintSetType.Advanced, repository.AdvancedDomain.GetAdvancedConstraintSetFromString(xmlReader.ReadElementContentAsString()), sourceType, typeFrom, nameFrom, isClassFrom, isPredefinedFrom, itemsByType, assignedConstraintSetId, repository.FeatureSupportInfoProvider.SupportsAdvancedRules());
                  break;
              }
            }
          }
          // A file that has the right namespace but no usable element is reported to the user and
          // treated like a cancelled import.
          if (!itemsByType.Any())
          {
            this.dialogsProvider.ShowInfo(Resources.NoValidDataInFileMessage, "Information");
            return null;
          }
          // Gives the internal mutable lists a read-only view for the selection dialog. The lists
          // themselves are not copied.
          return itemsByType.ToDictionary((KeyValuePair<ConstraintSetType, IList<IImportExportItem>> pair) => pair.Key, (KeyValuePair<ConstraintSetType, IList<IImportExportItem>> pair) => (IReadOnlyList<IImportExportItem>)pair.Value);
        }
      }
    }

    /// <summary>
    /// Appends _1, _2 and so on to the original name until no set in the list has that name, using
    /// a case-sensitive comparison. For example, if "Default" and "Default_1" both exist, the
    /// result is "Default_2". A name that is already free is returned unchanged.
    /// </summary>
    private static string CheckIsConstraintSetNameUniqueAndFix(IConstraintSetData constraintSet, IReadOnlyList<IConstraintSetData> constraintSetsToCheck)
    {
      int suffix = 0;
      string fixedConstraintSetName = constraintSet.Name;
      // Each check scans the whole list again. The suffix is always built from the original name,
      // so the suffixes never pile up into forms like "A_1_1".
      while (constraintSetsToCheck.Any((IConstraintSetData item) => string.Equals(item.Name, fixedConstraintSetName)))
      {
        suffix++;
        fixedConstraintSetName = $"{constraintSet.Name}_{suffix}";
      }
      return fixedConstraintSetName;
    }

    /// <summary>
    /// Overload for single-scope items. It has no to side, and both to flags are false.
    /// </summary>
    private static void AddConstraintSetToList(ConstraintSetType type, IConstraintSetData data, string sourceType, string typeFrom, string nameFrom, bool isClassFrom, bool isPredefinedFrom, IDictionary<ConstraintSetType, IList<IImportExportItem>> availableConstraintSets, string assignedConstraintSetId, bool canBeImported = true)
    {
      AddConstraintSetToList(type, data, sourceType, typeFrom, null, nameFrom, null, isClassFrom, isClassTo: false, isPredefinedFrom, isPredefinedTo: false, availableConstraintSets, assignedConstraintSetId, canBeImported);
    }

    /// <summary>
    /// Appends one item to the list for its set type, creating the list on first use. The
    /// canBeImported value is passed to two parameters of the constructor.
    /// </summary>
    private static void AddConstraintSetToList(ConstraintSetType type, IConstraintSetData data, string sourceType, string typeFrom, string typeTo, string nameFrom, string nameTo, bool isClassFrom, bool isClassTo, bool isPredefinedFrom, bool isPredefinedTo, IDictionary<ConstraintSetType, IList<IImportExportItem>> availableConstraintSets, string assignedConstraintSetId, bool canBeImported = true)
    {
      // Lists are always stored as List<IImportExportItem>, so the typed lookup finds the list an
      // earlier element added for the same type.
      if (!availableConstraintSets.TryGetValueOfType(type, out List<IImportExportItem> items))
      {
        items = new List<IImportExportItem>();
        availableConstraintSets.Add(type, items);
      }
      items.Add(new ImportExportItem(data, sourceType, typeFrom, typeTo, nameFrom, nameTo, isClassFrom, isClassTo, isPredefinedFrom, isPredefinedTo, canBeImported, assignedConstraintSetId, null, canBeImported));
    }

    /// <summary>
    /// Builds every candidate item for export, marks which ones start out checked, and hands them
    /// to ExportConstraintSetsInternal. The constraintSetType parameter picks the kind whose items
    /// are checked, and selectedRules adds the scopes and items those rules come from.
    /// </summary>
    public void Export(IConstraintDocument document, IRepository repository, ConstraintSetType constraintSetType, IReadOnlyList<(IScopeData, IScopeData)> selectedItems, IReadOnlyList<IRuleData> selectedRules)
    {
      this.analyticsService?.TrackFeature("ConstraintsAndConstraintSets", "Export");
      using (this.analyticsService?.Suppress("EditRules"))
      {
        // Scopes taken from the selected rules are merged with the explicit selection. The hash
        // set removes pairs that occur twice, and the array that results replaces selectedItems
        // for the rest of the method.
        if (selectedRules != null)
        {
          HashSet<(IScopeData, IScopeData)> scopePairs = ConstraintDocumentHelper.GetScopesFromRules(document, repository, selectedRules);
          foreach (var item in selectedItems)
          {
            scopePairs.Add(item);
          }
          selectedItems = scopePairs.ToArray();
        }
        Dictionary<ConstraintSetType, List<IImportExportItem>> collectedRules = new Dictionary<ConstraintSetType, List<IImportExportItem>>();
        // Exporting only advanced rules with no scopes selected skips this block. In that case
        // only advanced items are offered.
        if (selectedItems.Any() || constraintSetType != ConstraintSetType.Advanced)
        {
          // Lists every named set in the document, checked only when its kind matches
          // constraintSetType. Clearance sets are left out when any of their rules has a source
          // board name.
          foreach (ImportExportItem setItem in from item in document.ClearanceConstraintSets.Where((IClearanceConstraintSetData constraintSetData) => constraintSetData.ClearanceRulesMap.Values.All((IRuleData rule) => string.IsNullOrEmpty(rule.SrcBoardName))).Cast<IConstraintSetData>()
                                                .Concat(document.PhysicalConstraintSets).Concat(document.ElectricalNetsConstraintSets).Concat(document.ElectricalDiffPairsConstraintSets)
                                             select new ImportExportItem(item, "Constraint Set", constraintSetType == item.Type, null))
          {
            AddToCollectedRules(collectedRules, setItem.ConstraintSet.Type, setItem);
          }
          // An empty set stands in when selectedRules is null, so the check inside the lambda
          // never meets null.
          HashSet<IRuleData> selectedRulesSet = selectedRules?.ToHashSet();
          if (selectedRulesSet == null)
          {
            selectedRulesSet = new HashSet<IRuleData>();
          }
          // A scope's item is checked when its kind matches the requested kind, or when any of its
          // rules was among the selected rules.
          CollectConstraintRules(collectedRules, (IConstraintSetData constraintSet, IEnumerable<IRuleData> rules) => constraintSet.Type == constraintSetType || rules.Any(selectedRulesSet.Contains), document, repository, selectedItems);
        }
        if (selectedRules != null)
        {
          // Each advanced rule becomes its own set named after the rule, listed in ascending
          // priority order and always checked.
          foreach (IRuleData advancedRule in from rule in selectedRules
                                      where rule.IsAdvanced
                                      orderby rule.Priority
                                      select rule)
          {
            AdvancedConstraintSetData advancedSet = new AdvancedConstraintSetData
            {
              Name = advancedRule.Name,
              Rule = advancedRule
            };
            string scopeName = GetScopeName(advancedRule.ExpressionScopeData, advancedRule.ScopeExpressionValue);
            // For a binary rule the description is the first scope name alone. Any other rule
            // shows both scope names joined by " - ".
            string description = (advancedRule.IsBinaryRule ? scopeName : (scopeName + " - " + GetScopeName(advancedRule.ExpressionScopeData2, advancedRule.ScopeExpression2Value)));
            AddToCollectedRules(collectedRules, ConstraintSetType.Advanced, new ImportExportItem(advancedSet, description, true, null));
          }
        }
        this.ExportConstraintSetsInternal(repository, collectedRules.ToDictionary((KeyValuePair<ConstraintSetType, List<IImportExportItem>> pair) => pair.Key, (KeyValuePair<ConstraintSetType, List<IImportExportItem>> pair) => (IReadOnlyList<IImportExportItem>)pair.Value));
        // Prefers the expression scope's name and falls back to the raw expression value when
        // there is no scope.
        string GetScopeName(IExpressionScopeData scope, string value)
        {
          if (scope != null)
          {
            return scope.Name;
          }
          return value;
        }
      }
    }

    /// <summary>
    /// Lets the user pick the items to keep, then asks for a target file and writes them. If
    /// nothing is picked, no save dialog is shown.
    /// </summary>
    private void ExportConstraintSetsInternal(IRepository repository, IReadOnlyDictionary<ConstraintSetType, IReadOnlyList<IImportExportItem>> availableItems)
    {
      List<IImportExportItem> list = this.ImportFromUser(availableItems, isImport: false).ToList();
      if (!list.Any())
      {
        return;
      }
      // CheckFileExists is false so that a new file name can be entered. FileMode.Create below
      // overwrites an existing file.
      FileDialogSettings settings = new FileDialogSettings
      {
        ValidateNames = true,
        CheckFileExists = false,
        CheckPathExists = true,
        DefaultExt = "*.CstrDot",
        Filter = "ConstraintSets Database (*.CstrDot)|*.CstrDot"
      };
      // A cancelled dialog or an empty name leaves the file system untouched.
      FileDialogResult fileDialogResult = this.dialogsProvider.ShowSaveDialog(settings);
      if (!fileDialogResult.Success.GetValueOrDefault() || string.IsNullOrEmpty(fileDialogResult.FileName))
      {
        return;
      }
      using FileStream output = new FileStream(fileDialogResult.FileName, FileMode.Create);
      using XmlWriter xmlWriter = XmlWriter.Create(output, GetSerializationSettings());
      // The root element carries the namespace that import checks for. The child elements below
      // inherit it, because they are written without a namespace of their own.
      xmlWriter.WriteStartElement("ConstraintSets", "http://vendor.example/ns/ConstraintManager2");
      xmlWriter.WriteAttributeString("SerializerVersion", "1.0");
      // Items are written in the order the dialog returned them.
      foreach (IImportExportItem item in list)
      {
        string constraintSetAsXmlString = null;
        string localName = null;
        switch (item.ConstraintSet)
        {
          case IPhysicalConstraintSetData physicalConstraintSetData:
            constraintSetAsXmlString = repository.PhysicalDomain.GetPhysicalConstraintSetAsString(physicalConstraintSetData);
            localName = "Physical";
            break;
          case IElectricalNetsConstraintSetData electricalNetsConstraintSetData:
            constraintSetAsXmlString = repository.ElectricalDomain.GetElectricalNetsConstraintSetAsString(electricalNetsConstraintSetData);
            localName = "ElectricalNet";
            break;
          case IElectricalDiffPairsConstraintSetData electricalDiffPairsConstraintSetData:
            constraintSetAsXmlString = repository.ElectricalDomain.GetElectricalDiffPairsConstraintSetAsString(electricalDiffPairsConstraintSetData);
            localName = "ElectricalDiffPair";
            break;
          case IClearanceConstraintSetData clearanceConstraintSetData:
            constraintSetAsXmlString = repository.ClearanceDomain.GetClearanceConstraintSetAsString(clearanceConstraintSetData);
            localName = "Clearance";
            break;
          case IAdvancedConstraintSetData advancedConstraintSetData:
            constraintSetAsXmlString = repository.AdvancedDomain.GetAdvancedConstraintSetAsString(advancedConstraintSetData);
            localName = "Advanced";
            break;
        }
        // Items whose kind has no case above, or whose serialized text is empty, are left out of
        // the file.
        if (!string.IsNullOrEmpty(constraintSetAsXmlString))
        {
          xmlWriter.WriteStartElement(localName);
          xmlWriter.WriteAttributeString("SourceType", item.SourceType);
          xmlWriter.WriteAttributeString("TypeFrom", item.FromItem.Type);
          xmlWriter.WriteAttributeString("NameFrom", item.FromItem.Name);
          // Import only uses this id when it is not empty, and then only to find a set that was
          // imported in the same run.
          xmlWriter.WriteAttributeString("AssignedConstraintSetId", item.AssignedConstraintSetId);
          xmlWriter.WriteAttributeString("IsClassFrom", item.FromItem.IsClass ? "True" : "False");
          xmlWriter.WriteAttributeString("IsPredefinedFrom", item.FromItem.IsPredefined ? "True" : "False");
          // Only clearance items have a to side, matching the To attributes that import reads for
          // clearance elements.
          if (item.ToItem != null)
          {
            xmlWriter.WriteAttributeString("TypeTo", item.ToItem.Type);
            xmlWriter.WriteAttributeString("NameTo", item.ToItem.Name);
            xmlWriter.WriteAttributeString("IsClassTo", item.ToItem.IsClass ? "True" : "False");
            xmlWriter.WriteAttributeString("IsPredefinedTo", item.ToItem.IsPredefined ? "True" : "False");
          }
          // The serialized set is stored as CDATA, so its markup does not become part of the outer
          // document. Import reads it back with ReadElementContentAsString.
          xmlWriter.WriteCData(constraintSetAsXmlString);
          xmlWriter.WriteEndElement();
        }
      }
      xmlWriter.WriteEndElement();
    }

    /// <summary>
    /// UTF-8 with indentation. ConformanceLevel.Auto lets the writer start without an XML
    /// declaration being demanded.
    /// </summary>
    private static XmlWriterSettings GetSerializationSettings()
    {
      return new XmlWriterSettings
      {
        Encoding = Encoding.UTF8,
        ConformanceLevel = ConformanceLevel.Auto,
        Indent = true
      };
    }

    /// <summary>
    /// Builds the per-scope items for export. The physical, electrical net and diff pair items are
    /// built once for each distinct row scope, so a scope that appears in several pairs is listed
    /// once. Clearance items are built for each selected pair.
    /// </summary>
    private static void CollectConstraintRules(Dictionary<ConstraintSetType, List<IImportExportItem>> collectedRules, IsSelectedDelegate isSelected, IConstraintDocument document, IRepository repository, IReadOnlyList<(IScopeData, IScopeData)> selectedItems)
    {
      // Only the row side of each pair matters for the single-scope kinds. The second scope is
      // used for clearance only.
      foreach (IScopeData item in (from i in selectedItems
                                   select i.Item1).Distinct())
      {
        CollectPhysicalConstraintRules(document, repository, isSelected, item, collectedRules);
        CollectElectricalNetConstraintRules(document, repository, isSelected, item, collectedRules);
        CollectElectricalDiffPairConstraintRules(document, repository, isSelected, item, collectedRules);
      }
      // Shared by all the clearance lookups in this call. This keeps a pair and its reverse, such
      // as (A,B) and (B,A), from being exported twice.
      HashSet<(IScopeData, IScopeData)> visitedClearanceScopes = new HashSet<(IScopeData, IScopeData)>();
      foreach (var selectedItem in selectedItems)
      {
        var (rowItem, optionalCollItem) = selectedItem;
        CollectClearanceConstraintRules(document, repository, isSelected, rowItem, optionalCollItem, visitedClearanceScopes, collectedRules);
      }
    }

    /// <summary>
    /// Turns the physical constraint of one scope into a temporary set named after the scope. If
    /// the scope has no constraint, only the default Net scope falls back to the document's default
    /// physical constraint. Every other scope without a constraint adds nothing.
    /// </summary>
    private static void CollectPhysicalConstraintRules(IConstraintDocument document, IRepository repository, IsSelectedDelegate isSelected, IScopeData item, Dictionary<ConstraintSetType, List<IImportExportItem>> collectedRules)
    {
      if (!document.PhysicalConstraints.TryGetValue(item, out var value))
      {
        if (!object.Equals(item, repository.Scopes.GetDefaultScope(ScopeType.Net)))
        {
          return;
        }
        value = document.DefaultPhysicalConstraint;
      }
      // The set is created from the scope's current rules, and the item records the id of any set
      // assigned to it, so import can reassign that set.
      IPhysicalConstraintSetData physicalConstraintSetData = repository.PhysicalDomain.CreatePhysicalConstraintSet(item.Name, value.RulesByTypeMap);
      AddToCollectedRules(collectedRules, physicalConstraintSetData.Type, new ImportExportItem(physicalConstraintSetData, GetSourceTypeFromScope(item), ScopeDescription[item.ScopeType], item.IsClass, item.IsPredefined, value.AssignedConstraint?.Identity.ToString(), isSelected(physicalConstraintSetData, value.RulesByTypeMap.Values), null));
    }

    /// <summary>
    /// Does the same for electrical net constraints, including the same fallback to the default for
    /// the default Net scope.
    /// </summary>
    private static void CollectElectricalNetConstraintRules(IConstraintDocument document, IRepository repository, IsSelectedDelegate isSelected, IScopeData item, Dictionary<ConstraintSetType, List<IImportExportItem>> collectedRules)
    {
      if (!document.ElectricalNetsConstraints.TryGetValue(item, out var value))
      {
        if (!object.Equals(item, repository.Scopes.GetDefaultScope(ScopeType.Net)))
        {
          return;
        }
        value = document.DefaultElectricalNetsConstraint;
      }
      IElectricalNetsConstraintSetData electricalNetsConstraintSetData = repository.ElectricalDomain.CreateElectricalNetsConstraintSet(item.Name, value.RulesByTypeMap);
      AddToCollectedRules(collectedRules, electricalNetsConstraintSetData.Type, new ImportExportItem(electricalNetsConstraintSetData, GetSourceTypeFromScope(item), ScopeDescription[item.ScopeType], item.IsClass, item.IsPredefined, value.AssignedConstraint?.Identity.ToString(), isSelected(electricalNetsConstraintSetData, value.RulesByTypeMap.Values), null));
    }

    /// <summary>
    /// Does the same for diff pair constraints, but without a fallback to a default, so a scope
    /// without its own diff pair constraint adds nothing.
    /// </summary>
    private static void CollectElectricalDiffPairConstraintRules(IConstraintDocument document, IRepository repository, IsSelectedDelegate isSelected, IScopeData item, Dictionary<ConstraintSetType, List<IImportExportItem>> collectedRules)
    {
      if (document.ElectricalDiffPairsConstraints.TryGetValue(item, out var value))
      {
        IElectricalDiffPairsConstraintSetData electricalDiffPairsConstraintSetData = repository.ElectricalDomain.CreateElectricalDiffPairsConstraintSet(item.Name, value.RulesByTypeMap);
        AddToCollectedRules(collectedRules, electricalDiffPairsConstraintSetData.Type, new ImportExportItem(electricalDiffPairsConstraintSetData, GetSourceTypeFromScope(item), ScopeDescription[item.ScopeType], item.IsClass, item.IsPredefined, value.AssignedConstraint?.Identity.ToString(), isSelected(electricalDiffPairsConstraintSetData, value.RulesByTypeMap.Values), null));
      }
    }

    /// <summary>
    /// Builds clearance items for the row scope. If no partner scope is given, it builds one item
    /// for each partner that has clearance rules. If a partner is given, it builds an item only
    /// when that partner has clearance rules. Pairs already visited in either direction are
    /// skipped.
    /// </summary>
    private static void CollectClearanceConstraintRules(IConstraintDocument document, IRepository repository, IsSelectedDelegate isSelected, IScopeData rowItem, IScopeData optionalCollItem, HashSet<(IScopeData, IScopeData)> visitedClearanceScopes, Dictionary<ConstraintSetType, List<IImportExportItem>> collectedRules)
    {
      if (!document.ClearanceConstraints.TryGetValue(rowItem, out var clearanceConstraint))
      {
        return;
      }

      // Builds one clearance item for the row scope and the given partner, named "Row - Partner".
      // It carries the per-layer clearance rules and, when they are present, the creepage rule and
      // the z-axis rule.
      void TryAddClearanceRule(IScopeData collItem, IReadOnlyDictionary<ILayerData, IRuleData> clearanceRules)
      {
        // Add returns false for a pair that has already been recorded. Adding the reverse pair on
        // the next line blocks the mirrored entry as well.
        if (!visitedClearanceScopes.Add((rowItem, collItem)))
        {
          return;
        }
        visitedClearanceScopes.Add((collItem, rowItem));
        // Creepage, z-axis and assigned-set lookups may find nothing. The value then stays null
        // and is passed on as null.
        clearanceConstraint.ScopesToCreepageRulesMap.TryGetValue(collItem, out var creepageRule);
        clearanceConstraint.ScopesToZAxisClearanceRulesMap.TryGetValue(collItem, out var zAxisClearanceRule);
        clearanceConstraint.AssignedConstraintsSets.TryGetValue(collItem, out var assignedSet);
        // Each per-layer rule is cast to IClearanceData, so the clearance rules map must hold
        // clearance rules only.
        IClearanceConstraintSetData clearanceConstraintSetData = repository.ClearanceDomain.CreateClearanceConstraintSet(rowItem.Name + " - " + collItem.Name, clearanceRules.ToDictionary((KeyValuePair<ILayerData, IRuleData> clearance) => clearance.Key, (KeyValuePair<ILayerData, IRuleData> clearance) => (IClearanceData)clearance.Value), (ICreepageData)creepageRule, (IZAxisClearanceData)zAxisClearanceRule);
        // The preselection check looks at the clearance rules plus the creepage rule. The z-axis
        // rule is not part of it.
        AddToCollectedRules(collectedRules, clearanceConstraintSetData.Type, new ImportExportItem(clearanceConstraintSetData, GetSourceTypeFromScope(rowItem) + " - " + GetSourceTypeFromScope(collItem), ScopeDescription[rowItem.ScopeType], ScopeDescription[collItem.ScopeType], rowItem.Name, collItem.Name, rowItem.IsClass, collItem.IsClass, rowItem.IsPredefined, collItem.IsPredefined, isSelected(clearanceConstraintSetData, clearanceRules.Values.Append(creepageRule)), assignedSet?.Identity.ToString(), null, true));
      }

      // No partner given: every partner that has clearance rules with this row scope gets an item.
      if (optionalCollItem == null)
      {
        foreach (KeyValuePair<IScopeData, IReadOnlyDictionary<ILayerData, IRuleData>> scopesToClearanceRules in clearanceConstraint.ScopesToClearanceRulesMap)
        {
          TryAddClearanceRule(scopesToClearanceRules.Key, scopesToClearanceRules.Value);
        }
      }
      else if (clearanceConstraint.ScopesToClearanceRulesMap.TryGetValue(optionalCollItem, out var partnerRules))
      {
        TryAddClearanceRule(optionalCollItem, partnerRules);
      }
    }

    /// <summary>
    /// Appends the item to the list for its kind, creating the list on first use. The lists keep
    /// insertion order.
    /// </summary>
    private static void AddToCollectedRules(Dictionary<ConstraintSetType, List<IImportExportItem>> collectedRules, ConstraintSetType constraintSetType, ImportExportItem item)
    {
      if (!collectedRules.TryGetValue(constraintSetType, out var items))
      {
        items = new List<IImportExportItem>();
        collectedRules.Add(constraintSetType, items);
      }
      items.Add(item);
    }

    /// <summary>
    /// Builds the label shown for a scope. For example, a Net class scope gives "Net Class" and a
    /// plain diff pair gives "Diff Pair".
    /// </summary>
    private static string GetSourceTypeFromScope(IScopeData scopeData)
    {
      if (!scopeData.IsClass)
      {
        return ScopeDescription[scopeData.ScopeType];
      }
      return ScopeDescription[scopeData.ScopeType] + " Class";
    }

    /// <summary>
    /// The reverse of ScopeDescription. The match is exact and case-sensitive, so "Diff Pair" maps
    /// to DiffPair, while "diff pair" or "Net Class" matches nothing.
    /// </summary>
    private static ScopeType GetScopeTypeFromSourceType(string sourceType)
    {
      if (string.IsNullOrEmpty(sourceType))
      {
        throw new NullReferenceException(sourceType);
      }
      // The table is searched linearly. With seven entries, the order does not change the result
      // as long as the values stay unique.
      foreach (KeyValuePair<ScopeType, string> item in ScopeDescription)
      {
        if (item.Value.Equals(sourceType, StringComparison.Ordinal))
        {
          return item.Key;
        }
      }
      // Unknown type text stops the import of that item with this exception.
      throw new InvalidExpressionException(sourceType);
    }

    /// <summary>
    /// Returns the first scope of the given type that is not deleted and whose class flag,
    /// predefined flag and name all match. The name comparison ignores case. If the document holds
    /// no scopes of that type, the result is null.
    /// </summary>
    private static IScopeData FindScopeInDocument(IConstraintDocument document, IImportExportItemInfo itemInfo)
    {
      ScopeType scopeTypeFromSourceType = GetScopeTypeFromSourceType(itemInfo.Type);
      if (!document.ScopesByType.TryGetValue(scopeTypeFromSourceType, out var scopes))
      {
        return null;
      }
      // A deleted scope with the same name is never returned, so that case is left to
      // CreateNewScopeIfCan.
      return scopes.FirstOrDefault((IScopeData item) => !item.IsDeleted && item.IsClass == itemInfo.IsClass && item.IsPredefined == itemInfo.IsPredefined && string.Equals(item.Name, itemInfo.Name, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Creates a scope that the file refers to but the document lacks. Non-predefined classes of
    /// any type can be created, and so can plain Net scopes. For anything else, including
    /// predefined scopes, the result is null and the caller skips the item.
    /// </summary>
    private static IScopeData CreateNewScopeIfCan(IConstraintDocument document, IRepository repository, IImportExportItemInfo itemInfo)
    {
      ScopeType scopeTypeFromSourceType = GetScopeTypeFromSourceType(itemInfo.Type);
      // The imported name is passed to AddClassScope twice.
      if (itemInfo.IsClass && !itemInfo.IsPredefined)
      {
        return repository.Scopes.AddClassScope(document, scopeTypeFromSourceType, itemInfo.Name, itemInfo.Name);
      }
      // Plain scopes of any kind other than Net are never created here.
      if (scopeTypeFromSourceType != ScopeType.Net)
      {
        return null;
      }
      // The new net scope is registered in two places: with the document through AddNetsToScope,
      // and in the list kept under the default Net scope. The casts require the concrete
      // ConstraintsDocument and List types.
      ScopeData scopeData = new ScopeData(scopeTypeFromSourceType, itemInfo.Name, itemInfo.Name, false, false, true);
      ((ConstraintsDocument)document).AddNetsToScope(scopeTypeFromSourceType, scopeData);
      IScopeData defaultScope = repository.Scopes.GetDefaultScope(ScopeType.Net);
      ((List<IScopeData>)document.Scopes[ScopeType.Net][defaultScope]).Add(scopeData);
      return scopeData;
    }

    /// <summary>
    /// Searches three places in order: scopes that already key a clearance constraint (matching
    /// type, flags and name, ignoring case), then any live document scope, then a newly created
    /// scope. Null means that none of the three applies.
    /// </summary>
    private IScopeData GetOrCreateClearanceScope(IConstraintDocument document, IRepository repository, ScopeType scopeType, IImportExportItemInfo itemInfo)
    {
      // Unlike FindScopeInDocument, the first search here does not exclude deleted scopes.
      return document.ClearanceConstraints.Keys.FirstOrDefault((IScopeData item) => item.ScopeType == scopeType && item.IsClass == itemInfo.IsClass && item.IsPredefined == itemInfo.IsPredefined && string.Equals(item.Name, itemInfo.Name, StringComparison.OrdinalIgnoreCase)) ?? FindScopeInDocument(document, itemInfo) ?? CreateNewScopeIfCan(document, repository, itemInfo);
    }

    /// <summary>
    /// Adds copies of the imported set's rules to the physical constraint of the scope, then
    /// assigns the set that the file names when it was imported in the same run. Predefined Net
    /// items go to the document's default physical constraint.
    /// </summary>
    private void ImportPhysicalConstraint(IRepository repository, IConstraintDocument document, ScopeType scopeType, IScopeData scope, bool isPredefined, IPhysicalConstraintSetData physicalConstraintSet, string assignedConstraintSetId)
    {
      IPhysicalConstraintData constraint;
      // Predefined Net items always target the default constraint, whatever scope was resolved for
      // them.
      if (isPredefined && scopeType == ScopeType.Net)
      {
        constraint = document.DefaultPhysicalConstraint;
      }
      else if (!document.PhysicalConstraints.TryGetValue(scope, out constraint))
      {
        constraint = repository.PhysicalDomain.CreatePhysicalConstraint(document, scope);
      }

      // A constraint that already has a set assigned is left completely untouched. No rules are
      // added and no set is reassigned.
      if (constraint.AssignedConstraint != null)
      {
        return;
      }

      foreach (KeyValuePair<RuleType, IRuleData> rule in physicalConstraintSet.RulesByTypeMap)
      {
        // Each rule is cloned, so the document does not share rule objects with the imported set.
        IRuleData ruleData = repository.Rules.CloneRule(rule.Value);
        repository.PhysicalDomain.AddPhysicalRule(document, constraint, ruleData);
      }
      // Assignment happens only when the id was seen among the whole sets imported earlier in this
      // run and that set is of the physical kind. Otherwise the rules stay as plain overrides.
      if (!string.IsNullOrEmpty(assignedConstraintSetId) && this.ConstraintSetIdToConstraintSetMap.TryGetValue(assignedConstraintSetId, out var assignedSet) && assignedSet is IPhysicalConstraintSetData constraintSet)
      {
        repository.PhysicalDomain.AssignConstraintSet(constraintSet, constraint);
      }
    }

    /// <summary>
    /// Follows the same steps as ImportPhysicalConstraint, but for electrical net constraints and
    /// the default electrical nets constraint.
    /// </summary>
    private void ImportElectricalNetConstraint(IRepository repository, IConstraintDocument document, ScopeType scopeType, IScopeData scope, bool isPredefined, IElectricalNetsConstraintSetData electricalNetsConstraintSet, string assignedConstraintSetId)
    {
      IElectricalNetsConstraintData constraint;
      if (isPredefined && scopeType == ScopeType.Net)
      {
        constraint = document.DefaultElectricalNetsConstraint;
      }
      else if (!document.ElectricalNetsConstraints.TryGetValue(scope, out constraint))
      {
        constraint = repository.ElectricalDomain.CreateElectricalNetsConstraint(document, scope);
      }

      // As with physical constraints, a constraint with an assigned set is never changed.
      if (constraint.AssignedConstraint != null)
      {
        return;
      }

      foreach (KeyValuePair<RuleType, IRuleData> rule in electricalNetsConstraintSet.RulesByTypeMap)
      {
        IRuleData ruleData = repository.Rules.CloneRule(rule.Value);
        repository.ElectricalDomain.AddElectricalNetsRule(document, constraint, ruleData);
      }
      if (!string.IsNullOrEmpty(assignedConstraintSetId) && this.ConstraintSetIdToConstraintSetMap.TryGetValue(assignedConstraintSetId, out var assignedSet) && assignedSet is IElectricalNetsConstraintSetData constraintSet)
      {
        repository.ElectricalDomain.AssignConstraintSet(constraintSet, constraint);
      }
    }

    /// <summary>
    /// Follows the same steps as ImportPhysicalConstraint, but for diff pair constraints and the
    /// default diff pair constraint.
    /// </summary>
    private void ImportElectricalDiffPairConstraint(IRepository repository, IConstraintDocument document, ScopeType scopeType, IScopeData scope, bool isPredefined, IElectricalDiffPairsConstraintSetData electricalDiffPairsConstraintSet, string assignedConstraintSetId)
    {
      IElectricalDiffPairsConstraintData constraint;
      if (isPredefined && scopeType == ScopeType.Net)
      {
        constraint = document.DefaultElectricalDiffPairsConstraint;
      }
      else if (!document.ElectricalDiffPairsConstraints.TryGetValue(scope, out constraint))
      {
        constraint = repository.ElectricalDomain.CreateElectricalDiffPairsConstraint(document, scope);
      }

      if (constraint.AssignedConstraint != null)
      {
        return;
      }

      foreach (KeyValuePair<RuleType, IRuleData> rule in electricalDiffPairsConstraintSet.RulesByTypeMap)
      {
        IRuleData ruleData = repository.Rules.CloneRule(rule.Value);
        repository.ElectricalDomain.AddElectricalDiffPairsRule(document, constraint, ruleData);
      }
      if (!string.IsNullOrEmpty(assignedConstraintSetId) && this.ConstraintSetIdToConstraintSetMap.TryGetValue(assignedConstraintSetId, out var assignedSet) && assignedSet is IElectricalDiffPairsConstraintSetData constraintSet)
      {
        repository.ElectricalDomain.AssignConstraintSet(constraintSet, constraint);
      }
    }

    /// <summary>
    /// Adds the imported clearance rules between the from scope and the to scope: per-layer
    /// clearances, then creepage and z-axis rules when present, then the assigned set if it was
    /// imported in this run. All of these are stored on the from scope's clearance constraint.
    /// </summary>
    private void ImportClearanceConstraint(IRepository repository, IConstraintDocument document, IScopeData fromScope, IScopeData toScope, IClearanceConstraintSetData clearanceConstraintSet, string assignedConstraintSetId)
    {
      // Makes sure the to scope also has a clearance constraint entry of its own. The value
      // returned for it is not kept.
      if (!document.ClearanceConstraints.ContainsKey(toScope))
      {
        repository.ClearanceDomain.AddClearanceConstraint(document, toScope);
      }
      if (!document.ClearanceConstraints.TryGetValue(fromScope, out var clearanceConstraint))
      {
        clearanceConstraint = repository.ClearanceDomain.AddClearanceConstraint(document, fromScope);
      }
      // If a set is already assigned between the two scopes, the pair is left unchanged.
      if (clearanceConstraint.AssignedConstraintsSets.ContainsKey(toScope))
      {
        return;
      }
      foreach (KeyValuePair<ILayerData, IRuleData> clearanceRule in clearanceConstraintSet.ClearanceRulesMap)
      {
        IRuleData ruleData = repository.Rules.CloneRule(clearanceRule.Value);
        if (ruleData is ClearanceData clearanceData)
        {
          // Every per-object-type clearance in the cloned rule is marked as overridden.
          clearanceData.ClearanceByObjectTypeMatrix.Values.OfType<ClearanceByTypeData>().ForEach(delegate (ClearanceByTypeData item)
          {
            item.IsOverridden = true;
          });
        }
        repository.ClearanceDomain.AddClearanceConstraint(document, clearanceConstraint, toScope, clearanceRule.Key, ruleData, repository);
      }
      // Creepage and z-axis rules are optional in the set. Each one is cloned only when it is
      // present.
      if (clearanceConstraintSet.CreepageRule != null)
      {
        IRuleData creepageData = repository.Rules.CloneRule(clearanceConstraintSet.CreepageRule);
        repository.ClearanceDomain.ClearanceConstraintAddCreepage(document, clearanceConstraint, toScope, creepageData);
      }
      if (clearanceConstraintSet.ZAxisClearanceRule != null)
      {
        IRuleData zAxisClearanceRule = repository.Rules.CloneRule(clearanceConstraintSet.ZAxisClearanceRule);
        repository.ClearanceDomain.ClearanceConstraintAddZAxisClearance(document, clearanceConstraint, toScope, zAxisClearanceRule);
      }
      // As with the other kinds, the set is assigned only when the id matches a clearance set
      // imported earlier in this run.
      if (!string.IsNullOrEmpty(assignedConstraintSetId) && this.ConstraintSetIdToConstraintSetMap.TryGetValue(assignedConstraintSetId, out var assignedSet) && assignedSet is IClearanceConstraintSetData constraintSet)
      {
        repository.ClearanceDomain.AssignConstraintSet(document, constraintSet, clearanceConstraint, toScope, repository);
      }
    }
  }
}
