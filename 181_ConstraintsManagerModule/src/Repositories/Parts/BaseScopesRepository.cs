/*
 * Keeps a constraint document's scope collections consistent as scopes are created, renamed,
 * grouped into classes, deleted and restored. Each scope type has two views in the document:
 * Scopes maps every class scope to its list of members, and ScopesByType holds a flat list of that
 * type's scopes. Scopes that were never saved (IsNew) are taken out of these collections outright,
 * while saved ones stay and only get IsDeleted or IsDirty set. InitializeScopes should run before
 * lookups that use the default scope table, because it swaps the built-in defaults for the
 * document's own predefined classes. Scopes can also be packed into a colon-separated string and
 * later resolved back to the matching document instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.ConstraintNodes;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Helpers;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Module.DataModels;
using ConstraintsManager.Module.DataModels.ConstraintNodes;
using ConstraintsManager.Module.DataModels.Rules;
using ConstraintsManager.Module.DataModels.Scopes;
using ConstraintsManager.UI.Properties;
using RT_SchConstraintsManager;

namespace ConstraintsManager.Module.Repositories.Parts;

public abstract class BaseScopesRepository : IScopesRepository
{
    /// <summary>
    /// Every use goes through ?., so a null service turns off feature tracking and nothing else.
    /// </summary>
    private readonly IAnalyticsService analyticsService;

    public abstract string GetClassScopeIdentityByName(ScopeType scopeType, string className);

    /// <summary>
    /// Each repository instance has its own table, keyed by scope type, that starts with built-in
    /// entries. All is neither a class nor predefined, and the rest are predefined classes.
    /// InitializeScopes replaces entries with document objects, and GetDefaultScope,
    /// AddScopeToClass and FindScopeData read from it.
    /// </summary>
    private readonly Dictionary<ScopeType, IScopeData> defaultScopes = new Dictionary<ScopeType, IScopeData>
    {
        {
            ScopeType.All,
            (IScopeData)new ScopeData(ScopeType.All, Resources.ViewModel_Rule_All, Resources.ViewModel_Rule_All, isClass: false, isPredefined: false, isDeleted: false)
        },
        {
            ScopeType.AllNet,
            (IScopeData)new ScopeData(ScopeType.AllNet, Resources.ViewModel_Rule_AllNet, Resources.ViewModel_Rule_AllNet, isClass: true, isPredefined: true, isDeleted: false)
        },
        {
            ScopeType.AllDifferentialPair,
            (IScopeData)new ScopeData(ScopeType.AllDifferentialPair, Resources.ViewModel_Rule_AllDifferentialPair, Resources.ViewModel_Rule_AllDifferentialPair, isClass: true, isPredefined: true, isDeleted: false)
        },
        {
            ScopeType.AllxNets,
            (IScopeData)new ScopeData(ScopeType.AllxNets, Resources.ViewModel_Rule_AllxNets, Resources.ViewModel_Rule_AllxNets, isClass: true, isPredefined: true, isDeleted: false)
        },
        {
            ScopeType.AllxSignals,
            (IScopeData)new ScopeData(ScopeType.AllxSignals, Resources.ViewModel_Rule_AllxSignals, Resources.ViewModel_Rule_AllxSignals, isClass: true, isPredefined: true, isDeleted: false)
        },
        {
            ScopeType.AllRooms,
            (IScopeData)new ScopeData(ScopeType.AllRooms, Resources.ViewModel_Rule_AllRooms, Resources.ViewModel_Rule_AllRooms, isClass: true, isPredefined: true, isDeleted: false)
        }
    };

    protected BaseScopesRepository(IAnalyticsService analyticsService)
    {
        this.analyticsService = analyticsService;
    }

    /// <summary>
    /// Gives the analytics category for a class scope type. All, AllRooms and any other type fall
    /// through to "Undefined".
    /// </summary>
    private string AnalyticsScopeForClass(ScopeType scopeType)
    {
        return scopeType switch
        {
            ScopeType.AllNet => "NetClasses",
            ScopeType.AllDifferentialPair => "DiffPairClasses",
            ScopeType.AllxNets => "xNetsClasses",
            ScopeType.AllxSignals => "ElectricalPinPairClasses",
            _ => "Undefined",
        };
    }

    /// <summary>
    /// The cast means only ScopeData instances are accepted; any other IScopeData implementation
    /// throws InvalidCastException.
    /// </summary>
    public void MarkScopeAsNew(IScopeData scopeData)
    {
        ((ScopeData)scopeData).IsNew = true;
    }

    /// <summary>
    /// Copies the current name into OriginalName and clears both flags, so later renames are
    /// measured against the saved name.
    /// </summary>
    public void MarkScopeAsSaved(IScopeData scopeData)
    {
        ScopeData data = (ScopeData)scopeData;
        data.OriginalName = data.Name;
        data.IsNew = false;
        data.IsDirty = false;
    }

    /// <summary>
    /// Removals are matched by name against the class's non-deleted members. Additions are matched
    /// against non-class, non-deleted scopes of the same type in ScopesByType and skipped if
    /// already present. Removals run first, so a name in both lists is removed and then added back.
    /// ToDictionary throws ArgumentException if two matching scopes share a name.
    /// </summary>
    public void UpdateClassScope(IConstraintDocument document, IScopeData scope, List<string> addedElements, List<string> removedElements)
    {
        IReadOnlyDictionary<IScopeData, IReadOnlyList<IScopeData>> membersByClass = document.Scopes[scope.ScopeType];
        if (!membersByClass.ContainsKey(scope))
        {
            // The class is not in the document: nothing changes and the class is not marked dirty.
            return;
        }
        // The member list is changed in place, which requires it to be a List instance.
        List<IScopeData> members = (List<IScopeData>)membersByClass[scope];
        Dictionary<string, IScopeData> scopesByName = membersByClass[scope].Where((IScopeData s) => !s.IsDeleted).ToDictionary((IScopeData x) => x.Name);
        foreach (string removedElement in removedElements)
        {
            if (scopesByName.TryGetValue(removedElement, out var removedScope))
            {
                members.Remove(removedScope);
            }
        }
        // With no flat list for this type, additions are ignored but the class is still marked
        // dirty below.
        if (document.ScopesByType.TryGetValue(scope.ScopeType, out var scopesOfType))
        {
            scopesByName = scopesOfType.Where((IScopeData x) => !x.IsClass && !x.IsDeleted).ToDictionary((IScopeData x) => x.Name);
            foreach (string addedElement in addedElements)
            {
                if (scopesByName.TryGetValue(addedElement, out var addedScope) && !members.Contains(addedScope))
                {
                    members.Add(addedScope);
                }
            }
        }
        ((ScopeData)scope).IsDirty = true;
    }

    /// <summary>
    /// The scope is only built, not added to the document. Identity and DomainIdentity are two
    /// separate fresh GUIDs. The existing names go into a case-insensitive set, so a name that
    /// differs only by case counts as taken.
    /// </summary>
    public IScopeData CreateClassScope(ScopeType scopeType, List<string> classNames)
    {
        HashSet<string> names = new HashSet<string>(classNames, StringComparer.OrdinalIgnoreCase);
        string defaultName = Resources.ViewModel_Class_DefaultName;
        string name = defaultName.GenerateUniqueName(names, "{0}_{1}");
        return new ScopeData(scopeType, Guid.NewGuid().ToString(), name, isClass: true, isPredefined: false, isDeleted: false)
        {
            IsNew = true,
            DomainIdentity = Guid.NewGuid().ToString()
        };
    }

    /// <summary>
    /// A never-saved class is dropped with its member list from Scopes and from the flat list. A
    /// saved one stays in both with IsDeleted set. The members themselves are never removed from
    /// ScopesByType here.
    /// </summary>
    public void MarkScopeAsRemoved(IConstraintDocument document, IScopeData scope)
    {
        ScopeData scopeData = (ScopeData)scope;
        if (scopeData.IsNew)
        {
            ((Dictionary<IScopeData, IReadOnlyList<IScopeData>>)document.Scopes[scope.ScopeType]).Remove(scope);
            ((List<IScopeData>)document.ScopesByType[scope.ScopeType]).Remove(scope);
        }
        else
        {
            scopeData.IsDeleted = true;
        }
        analyticsService?.TrackFeature(AnalyticsScopeForClass(scope.ScopeType), "RemoveScope");
    }

    /// <summary>
    /// Unlike the other removal methods, IsDeleted is set even for a new pair. A new pair is also
    /// removed from every class of its type and from the document's diff pair storage.
    /// </summary>
    public void MarkDiffPairAsRemoved(IConstraintDocument document, IScopeData diffPair)
    {
        ScopeData scopeData = (ScopeData)diffPair;
        scopeData.IsDeleted = true;
        if (scopeData.IsNew)
        {
            RemoveScopeFromClasses(diffPair, document);
            ((ConstraintsDocument)document).RemoveDiffPair(diffPair);
        }
        analyticsService?.TrackFeature("DiffPairs", "RemoveScope");
    }

    /// <summary>
    /// For a new scope OriginalName follows the name, because there is no saved name yet. For a
    /// saved scope it keeps the saved name.
    /// </summary>
    public void UpdateScopeName(IScopeData scope, string name)
    {
        ScopeData scopeData = (ScopeData)scope;
        scopeData.Name = name;
        scopeData.IsDirty = true;
        if (scopeData.IsNew)
        {
            scopeData.OriginalName = scopeData.Name;
        }
    }

    /// <summary>
    /// The indexer throws KeyNotFoundException for types not in the table, for example Net or Room.
    /// </summary>
    public IScopeData GetDefaultScope(ScopeType scope)
    {
        return defaultScopes[scope];
    }

    /// <summary>
    /// Every rule slot whose expression text equals data.Expression is rebound to data. Each
    /// rebinding releases the old scope with ScopeUnused and counts data with ScopeUsed. Slots
    /// already pointing at data are skipped, so a repeated call does not count twice. The two slots
    /// are checked separately, so a rule matching in both gets two ScopeUsed calls.
    /// </summary>
    public void ReplaceScopeToLinkedScope(IConstraintDocument document, IExpressionScopeData data)
    {
        ConstraintsDocument constraintsDocument = (ConstraintsDocument)document;
        foreach (IRuleData ruleData in document.RulesByTypesMap.Values.SelectMany((IReadOnlyList<IRuleData> ruleDatas) => ruleDatas))
        {
            RuleData rule = (RuleData)ruleData;
            if (rule.ExpressionScopeData != data && ruleData.ScopeExpressionValue == data.Expression)
            {
                constraintsDocument.ScopeUnused(rule.ExpressionScopeData);
                constraintsDocument.ScopeUsed(data);
                rule.ExpressionScopeData = data;
            }
            if (rule.ExpressionScopeData2 != data && ruleData.ScopeExpression2Value == data.Expression)
            {
                constraintsDocument.ScopeUnused(rule.ExpressionScopeData2);
                constraintsDocument.ScopeUsed(data);
                rule.ExpressionScopeData2 = data;
            }
        }
    }

    /// <summary>
    /// Only renames the scope and marks it dirty. Unlike UpdateScopeName, OriginalName is left
    /// unchanged even for a new scope.
    /// </summary>
    public void UpdateScope(IConstraintDocument constraintDocument, IScopeData scope, string name, string[] newClassScopes)
    {
        ScopeData scopeData = (ScopeData)scope;
        scopeData.Name = name;
        scopeData.IsDirty = true;
    }

    /// <summary>
    /// The document is filled first. Then any predefined class whose name equals the current
    /// default of its type replaces that default. For example, a predefined AllNet class named like
    /// the built-in AllNet entry becomes what GetDefaultScope(AllNet) returns.
    /// </summary>
    public void InitializeScopes(IConstraintDocument constraintDocument, IScopeHierarchyInfo hierarchy)
    {
        ((ConstraintsDocument)constraintDocument).InitializeScopes(hierarchy);
        foreach (IScopeData item in hierarchy.Scopes.SelectMany((KeyValuePair<ScopeType, IReadOnlyDictionary<IScopeData, IReadOnlyList<IScopeData>>> pairs) => pairs.Value.Keys))
        {
            if (IsDefaultScope(item))
            {
                defaultScopes[item.ScopeType] = item;
            }
        }
    }

    /// <summary>
    /// Creates the type buckets if missing and builds the class with a fresh GUID Identity, keeping
    /// the given identity as DomainIdentity. If a deleted class of the same name (any case) exists,
    /// it is replaced. When that class had a DomainIdentity, the new one is marked not new but
    /// dirty, so it counts as a change to the saved class. Members are then resolved by name.
    /// </summary>
    public IScopeData AddClassScope(IConstraintDocument document, ScopeType scopeType, string identity, string name, string[] newClassScopes = null, bool isPredefined = false, bool isNew = false)
    {
        ConstraintsDocument constraintsDocument = (ConstraintsDocument)document;
        ScopeData scopeData = new ScopeData(scopeType, Guid.NewGuid().ToString(), name, isClass: true, isPredefined, isDeleted: false)
        {
            DomainIdentity = identity,
            IsNew = isNew
        };
        if (!constraintsDocument.Scopes.ContainsKey(scopeType))
        {
            constraintsDocument.Scopes.Add(scopeType, new Dictionary<IScopeData, IReadOnlyList<IScopeData>>());
            constraintsDocument.ScopesByType.Add(scopeType, new List<IScopeData>());
        }
        List<IScopeData> members = new List<IScopeData>();
        Dictionary<IScopeData, IReadOnlyList<IScopeData>> membersByClass = (Dictionary<IScopeData, IReadOnlyList<IScopeData>>)constraintsDocument.Scopes[scopeType];
        IScopeData deletedScope = membersByClass.Keys.FirstOrDefault((IScopeData item) => item.IsDeleted && name.Equals(item.Name, StringComparison.OrdinalIgnoreCase));
        if (deletedScope != null)
        {
            membersByClass.Remove(deletedScope);
            if (!string.IsNullOrEmpty(deletedScope.DomainIdentity))
            {
                scopeData.IsNew = false;
                scopeData.IsDirty = true;
            }
        }
        // members is the list stored here, so names added to it below become the class's members.
        membersByClass.Add(scopeData, members);
        // Reached only when Scopes had this type but ScopesByType did not; the class is then left
        // empty and no analytics are sent.
        if (!document.ScopesByType.ContainsKey(scopeType))
        {
            return scopeData;
        }
        ((object)document.ScopesByType[scopeType] as ICollection<IScopeData>)?.Remove(deletedScope);
        (document.ScopesByType[scopeType] as ICollection<IScopeData>)?.Add(scopeData);
        // Names match case-insensitively, and among scopes that share a name the first one listed
        // wins.
        Dictionary<string, IScopeData> elementsByName = new Dictionary<string, IScopeData>(StringComparer.OrdinalIgnoreCase);
        foreach (IScopeData item in document.ScopesByType[scopeType])
        {
            if (!item.IsClass && !item.IsDeleted && !elementsByName.ContainsKey(item.Name))
            {
                elementsByName.Add(item.Name, item);
            }
        }
        // A null list of member names gives an empty class; names with no match are skipped.
        string[] memberNames = newClassScopes ?? Array.Empty<string>();
        foreach (string key in memberNames)
        {
            if (elementsByName.TryGetValue(key, out var member))
            {
                members.Add(member);
            }
        }
        analyticsService?.TrackFeature(AnalyticsScopeForClass(scopeType), "CreateScope");
        return scopeData;
    }

    /// <summary>
    /// A null diffPairClass falls back to the default AllDifferentialPair class through
    /// AddScopeToClass. After that the pair is registered with its per-net scopes.
    /// </summary>
    public void AddDiffPairScope(IConstraintDocument document, IScopeData diffPairClass, IScopeData diffPair, IReadOnlyDictionary<DiffPairNetType, IScopeData> diffPairScopes)
    {
        AddScopeToClass(document, diffPair, diffPairClass);
        ((ConstraintsDocument)document).AddDiffPair(diffPair, diffPairScopes);
        analyticsService?.TrackFeature("DiffPairs", "CreateScope");
    }

    /// <summary>
    /// A name already present (any case) is not added again. A saved, deleted xNet of that name is
    /// restored, and a live or new one is left alone. Otherwise the new xNet joins the type's
    /// predefined class, and its member nets come from AllNet.
    /// </summary>
    public void AddxNetScope(IConstraintDocument document, string xNetName, IEnumerable<string> xNetScopes, IEnumerable<IConstraintNodeData> xNetNodes)
    {
        if (!document.ScopesByType.ContainsKey(ScopeType.AllxNets))
        {
            return;
        }
        IScopeData scopeData = document.ScopesByType[ScopeType.AllxNets].FirstOrDefault((IScopeData x) => string.Equals(x.Name, xNetName, StringComparison.OrdinalIgnoreCase));
        if (scopeData != null)
        {
            // A new xNet that was deleted is not restored here.
            if (scopeData is ScopeData { IsNew: false, IsDeleted: true } existing)
            {
                existing.IsDeleted = false;
            }
            return;
        }
        // The document must already have an AllxNets entry in Scopes; without a predefined class,
        // nothing is created.
        IScopeData predefinedClass = document.Scopes[ScopeType.AllxNets].Keys.FirstOrDefault((IScopeData scope) => scope.IsPredefined);
        if (predefinedClass == null)
        {
            return;
        }
        // For an xNet, Identity and Name are both the given name.
        ScopeData xNetData = new ScopeData(ScopeType.AllxNets, xNetName, xNetName, isClass: false, isPredefined: false, isDeleted: false)
        {
            IsNew = true
        };
        AddScopeToClass(document, xNetData, predefinedClass);
        ConstraintsDocument constraintsDocument = (ConstraintsDocument)document;
        List<IScopeData> members = new List<IScopeData>();
        // Unlike the case-insensitive xNet name check above, net names here must match exactly,
        // because ToDictionary uses the default string comparer.
        Dictionary<string, IScopeData> netsByName = document.ScopesByType[ScopeType.AllNet].Where((IScopeData x) => !x.IsClass && !x.IsDeleted).ToDictionary((IScopeData x) => x.Name);
        foreach (string xNetScope in xNetScopes)
        {
            if (netsByName.TryGetValue(xNetScope, out scopeData))
            {
                members.Add(scopeData);
            }
        }
        constraintsDocument.AddxNet(xNetData, members);
        foreach (IConstraintNodeData xNetNode in xNetNodes)
        {
            constraintsDocument.AddConstraintNode(xNetData, xNetNode);
        }
        analyticsService?.TrackFeature("xNets", "CreateScope");
    }

    /// <summary>
    /// Same pattern as MarkScopeAsRemoved. In addition, a new xNet is taken out of every AllxNets
    /// class and out of the document's xNet storage.
    /// </summary>
    public void MarkxNetAsRemoved(IConstraintDocument document, IScopeData xNet)
    {
        ScopeData scopeData = (ScopeData)xNet;
        if (scopeData.IsNew)
        {
            RemoveScopeFromClasses(xNet, document);
            ((ConstraintsDocument)document).RemoveXNet(xNet);
        }
        else
        {
            scopeData.IsDeleted = true;
        }
        analyticsService?.TrackFeature("xNets", "RemoveScope");
    }

    /// <summary>
    /// Always removes the class outright, whatever its IsNew state, and sends no analytics.
    /// </summary>
    public void RemoveClassScope(IConstraintDocument document, IScopeData scopeClass)
    {
        ConstraintsDocument constraintsDocument = (ConstraintsDocument)document;
        ((Dictionary<IScopeData, IReadOnlyList<IScopeData>>)constraintsDocument.Scopes[scopeClass.ScopeType]).Remove(scopeClass);
        if (constraintsDocument.ScopesByType.TryGetValue(scopeClass.ScopeType, out var scopesOfType))
        {
            (scopesOfType as ICollection<IScopeData>)?.Remove(scopeClass);
        }
    }

    /// <summary>
    /// A null classScope resolves to the default class for the scope's type, and nothing happens if
    /// there is none. Buckets are keyed by the class's type, not the scope's. The member list takes
    /// duplicates, but the flat list adds the scope only once.
    /// </summary>
    public void AddScopeToClass(IConstraintDocument document, IScopeData scope, IScopeData classScope)
    {
        if (classScope == null && !defaultScopes.TryGetValue(scope.ScopeType, out classScope))
        {
            return;
        }
        ConstraintsDocument constraintsDocument = (ConstraintsDocument)document;
        if (!constraintsDocument.Scopes.ContainsKey(classScope.ScopeType))
        {
            constraintsDocument.Scopes.Add(classScope.ScopeType, new Dictionary<IScopeData, IReadOnlyList<IScopeData>>());
        }
        Dictionary<IScopeData, IReadOnlyList<IScopeData>> membersByClass = (Dictionary<IScopeData, IReadOnlyList<IScopeData>>)constraintsDocument.Scopes[classScope.ScopeType];
        if (!membersByClass.ContainsKey(classScope))
        {
            membersByClass.Add(classScope, new List<IScopeData>());
        }
        // A null scope still ensures that the class exists with an empty member list.
        if (scope == null)
        {
            return;
        }
        ((List<IScopeData>)membersByClass[classScope]).Add(scope);
        if (!constraintsDocument.ScopesByType.ContainsKey(classScope.ScopeType))
        {
            constraintsDocument.ScopesByType.Add(classScope.ScopeType, new List<IScopeData>());
        }
        if (constraintsDocument.ScopesByType[classScope.ScopeType] is ICollection<IScopeData> collection && !collection.Contains(scope))
        {
            collection.Add(scope);
        }
    }

    /// <summary>
    /// Detaches the scope from this class and drops it from the type's flat list, even if other
    /// classes of that type still list it.
    /// </summary>
    public void RemoveScopeFromClass(IConstraintDocument document, IScopeData scope, IScopeData classScope)
    {
        ConstraintsDocument constraintsDocument = (ConstraintsDocument)document;
        DetachScopeFromClass(document, scope, classScope);
        if (constraintsDocument.ScopesByType.TryGetValue(classScope.ScopeType, out var scopesOfType))
        {
            (scopesOfType as ICollection<IScopeData>)?.Remove(scope);
        }
    }

    /// <summary>
    /// Builds a reverse index from net to scope type to its parent scopes. The HashSet ignores
    /// repeated parents, and the cast relies on the sets being created here.
    /// </summary>
    public void AddNetsToScope(IConstraintDocument document, IScopeData sourceNet, IScopeData parentScope)
    {
        ConstraintsDocument constraintsDocument = (ConstraintsDocument)document;
        if (!document.NetsToScopes.ContainsKey(sourceNet))
        {
            Dictionary<ScopeType, IReadOnlyCollection<IScopeData>> newScopesByType = new Dictionary<ScopeType, IReadOnlyCollection<IScopeData>>();
            constraintsDocument.NetsToScopes.Add(sourceNet, newScopesByType);
        }
        Dictionary<ScopeType, IReadOnlyCollection<IScopeData>> scopesByType = (Dictionary<ScopeType, IReadOnlyCollection<IScopeData>>)constraintsDocument.NetsToScopes[sourceNet];
        HashSet<IScopeData> parentScopes;
        if (!scopesByType.ContainsKey(parentScope.ScopeType))
        {
            parentScopes = new HashSet<IScopeData>();
            scopesByType.Add(parentScope.ScopeType, parentScopes);
        }
        else
        {
            parentScopes = (HashSet<IScopeData>)scopesByType[parentScope.ScopeType];
        }
        parentScopes.Add(parentScope);
    }

    /// <summary>
    /// Only builds the pair: Identity and Name are both the given name, with a fresh GUID as
    /// DomainIdentity.
    /// </summary>
    public IScopeData CreateDiffPairScope(string name, IEnumerable<IScopeData> existingDiffPairsScope)
    {
        return new ScopeData(ScopeType.AllDifferentialPair, name, name, isClass: false, isPredefined: false, isDeleted: false)
        {
            DomainIdentity = Guid.NewGuid().ToString(),
            IsNew = true
        };
    }

    /// <summary>
    /// A new pin pair joins the default AllxSignals class and is registered with its primitives. A
    /// saved one only has its deleted flag cleared, which reverses RemovePinPair.
    /// </summary>
    public void AddPinPair(IConstraintDocument document, IScopeData pinPair, IReadOnlyList<IScopeData> primitives)
    {
        ScopeData scopeData = (ScopeData)pinPair;
        if (scopeData.IsNew)
        {
            AddScopeToClass(document, pinPair, null);
            ((ConstraintsDocument)document).AddPinPair(pinPair, primitives);
        }
        else
        {
            scopeData.IsDeleted = false;
        }
        analyticsService?.TrackFeature("ElectricalPinPair", "CreateScope");
    }

    public void RemovePinPair(IConstraintDocument document, IScopeData pinPair)
    {
        ScopeData scopeData = (ScopeData)pinPair;
        if (scopeData.IsNew)
        {
            RemoveScopeFromClasses(pinPair, document);
            ((ConstraintsDocument)document).RemovePinPair(pinPair);
        }
        else
        {
            scopeData.IsDeleted = true;
        }
        analyticsService?.TrackFeature("ElectricalPinPair", "RemoveScope");
    }

    public IScopeData CreatePinPairScope(string name)
    {
        return new ScopeData(ScopeType.AllxSignals, name, name, isClass: false, isPredefined: false, isDeleted: false)
        {
            DomainIdentity = Guid.NewGuid().ToString(),
            IsNew = true
        };
    }

    public IScopeData CreatePinPairPrimitiveScope(string name, bool withoutDocModification = false)
    {
        // The primitive is a Net scope. Passing true for withoutDocModification leaves IsNew
        // false, so removal methods treat it like a saved scope.
        return new ScopeData(ScopeType.Net, name, name, isClass: false, isPredefined: false, isDeleted: false)
        {
            DomainIdentity = Guid.NewGuid().ToString(),
            IsNew = !withoutDocModification
        };
    }

    public IConstraintNodeData CreateConstraintNodeData(string designator, bool isDiscreteComponent, string pinUniqueId, string componentUniqueId, int fromToRole, int fromToOrderId, int fromToIndex)
    {
        // The role goes through byte before the enum cast. In an unchecked context values above
        // 255 wrap, for example 257 becomes 1.
        return new ConstraintNodeData(designator, isDiscreteComponent, pinUniqueId, componentUniqueId, (TConstraintFromToRole)(byte)fromToRole, fromToOrderId, fromToIndex);
    }

    /// <summary>
    /// The finally block marks the class dirty even when its type bucket, its entry or a List
    /// member list is missing. The scope stays in ScopesByType. The cast before try throws without
    /// marking anything.
    /// </summary>
    public void DetachScopeFromClass(IConstraintDocument document, IScopeData scope, IScopeData classScope)
    {
        ConstraintsDocument constraintsDocument = (ConstraintsDocument)document;
        ScopeData scopeData = (ScopeData)classScope;
        try
        {
            if (!constraintsDocument.Scopes.TryGetValue(classScope.ScopeType, out var membersByClass))
            {
                return;
            }
            if (!membersByClass.TryGetValue(classScope, out var members))
            {
                return;
            }
            if (!(members is List<IScopeData> memberList))
            {
                return;
            }
            memberList.Remove(scope);
        }
        finally
        {
            scopeData.IsDirty = true;
        }
    }

    /// <summary>
    /// The indexer replaces any scope already mapped to the same room instance id.
    /// </summary>
    public void AddRoomInstanceIdToScope(IConstraintDocument document, uint instanceId, IScopeData scope)
    {
        ((ConstraintsDocument)document).RoomInstanceIdToScopeData[instanceId] = scope;
    }

    public void ClearRoomInstanceIdToScopes(IConstraintDocument document)
    {
        ((ConstraintsDocument)document).RoomInstanceIdToScopeData.Clear();
    }

    /// <summary>
    /// Each constraint table is checked for this scope, and the matching domain repository removes
    /// those rules. Tables without the scope are skipped.
    /// </summary>
    public void RemoveAllRulesFromScope(IConstraintDocument document, IScopeData scope, IRepository repositories)
    {
        if (document.PhysicalConstraints.TryGetValue(scope, out var physical))
        {
            repositories.PhysicalDomain.RemovePhysicalRules(document, physical);
        }
        if (document.ElectricalNetsConstraints.TryGetValue(scope, out var electricalNets))
        {
            repositories.ElectricalDomain.RemoveElectricalNetsRules(document, electricalNets);
        }
        if (document.ElectricalDiffPairsConstraints.TryGetValue(scope, out var electricalDiffPairs))
        {
            repositories.ElectricalDomain.RemoveElectricalDiffPairsRules(document, electricalDiffPairs);
        }
        if (document.ClearanceConstraints.TryGetValue(scope, out var clearance))
        {
            repositories.ClearanceDomain.RemoveClearanceConstraint(document, clearance, scope);
        }
    }

    /// <summary>
    /// Only predefined AllNet, AllDifferentialPair, AllxNets and AllxSignals classes qualify, so
    /// the All and AllRooms entries are never replaced. Names are compared case-sensitively.
    /// </summary>
    private bool IsDefaultScope(IScopeData classScope)
    {
        return classScope.ScopeType switch
        {
            ScopeType.AllNet or ScopeType.AllDifferentialPair or ScopeType.AllxNets or ScopeType.AllxSignals => classScope.IsPredefined && string.Equals(classScope.Name, defaultScopes[classScope.ScopeType].Name),
            _ => false,
        };
    }

    /// <summary>
    /// Every member list must be a List, or Cast throws InvalidCastException. List.Remove drops
    /// only the first occurrence from each list.
    /// </summary>
    private void RemoveScopeFromClasses(IScopeData scope, IConstraintDocument document)
    {
        foreach (List<IScopeData> item in ((Dictionary<IScopeData, IReadOnlyList<IScopeData>>)document.Scopes[scope.ScopeType]).Values.Cast<List<IScopeData>>())
        {
            item.Remove(scope);
        }
    }

    /// <summary>
    /// Produces "Type:predefined:class:identity:name", for example "AllNet:0:1:abc:Power". The name
    /// comes last, so colons inside it come back on unpacking, but the identity must not contain
    /// one.
    /// </summary>
    public string PackScopeData(IScopeData scopeData)
    {
        List<object> fields = new List<object>
        {
            scopeData.ScopeType,
            (scopeData.IsPredefined ? 1 : 0),
            (scopeData.IsClass ? 1 : 0),
            scopeData.Identity,
            scopeData.Name
        };
        return string.Join(":", fields.Select((object p) => p.ToString()));
    }

    /// <summary>
    /// The result is a new, detached ScopeData; use FindScopeData to get the document's own
    /// instance. Strings with fewer than five fields give null. A bad type name or flag makes
    /// Enum.Parse or int.Parse throw. A flag other than 1 reads as false.
    /// </summary>
    public IScopeData UnpackScopeData(string packedData)
    {
        if (string.IsNullOrEmpty(packedData))
        {
            return null;
        }
        // The limit of 5 keeps every colon after the fourth inside the name.
        string[] fields = packedData.Split(new char[1] { ':' }, 5);
        if (fields.Length != 5)
        {
            return null;
        }
        ScopeType scopeType = (ScopeType)Enum.Parse(typeof(ScopeType), fields[0]);
        bool isPredefined = int.Parse(fields[1]) == 1;
        bool isClass = int.Parse(fields[2]) == 1;
        string identity = fields[3];
        string name = fields[4];
        return new ScopeData(scopeType, identity, name, isClass, isPredefined, isDeleted: false);
    }

    /// <summary>
    /// Returns true only when the packed string unpacks and resolves to a scope.
    /// </summary>
    public bool TryFindScopeData(IConstraintDocument document, string packedData, IScopesRepository scopesRepository, out IScopeData scopeData)
    {
        scopeData = FindScopeData(document, packedData, scopesRepository);
        return scopeData != null;
    }

    public bool TryFindScopeData(IConstraintDocument document, IScopeData unpackedScope, IScopesRepository scopesRepository, out IScopeData scopeData)
    {
        scopeData = FindScopeData(document, unpackedScope, scopesRepository);
        return scopeData != null;
    }

    public IScopeData FindScopeData(IConstraintDocument document, string packedData, IScopesRepository scopesRepository)
    {
        return FindScopeData(document, UnpackScopeData(packedData), scopesRepository);
    }

    /// <summary>
    /// Checked in order: All and predefined scopes resolve through the given repository's default
    /// table. Rooms are looked up first in document.Groups by exact name. Everything else is
    /// searched in the type's flat list with the same IsClass and exact name. IsDeleted is not
    /// checked, so deleted scopes can match.
    /// </summary>
    public IScopeData FindScopeData(IConstraintDocument document, IScopeData unpackedScope, IScopesRepository scopesRepository)
    {
        if (unpackedScope == null)
        {
            return null;
        }
        if (unpackedScope.ScopeType == ScopeType.All)
        {
            return scopesRepository.GetDefaultScope(ScopeType.All);
        }
        if (unpackedScope.IsPredefined)
        {
            return scopesRepository.GetDefaultScope(unpackedScope.ScopeType);
        }
        if (unpackedScope.ScopeType == ScopeType.Room)
        {
            IGroupScopeData groupScopeData = document.Groups.FirstOrDefault((IGroupScopeData scope) => ((IScopeData)scope).Name.Equals(unpackedScope.Name));
            if (groupScopeData != null)
            {
                return groupScopeData;
            }
        }
        if (document.ScopesByType.TryGetValue(unpackedScope.ScopeType, out var scopesOfType))
        {
            IScopeData scopeData = scopesOfType.FirstOrDefault((IScopeData scope) => scope.IsClass == unpackedScope.IsClass && scope.Name.Equals(unpackedScope.Name));
            if (scopeData != null)
            {
                return scopeData;
            }
        }
        return null;
    }
}
