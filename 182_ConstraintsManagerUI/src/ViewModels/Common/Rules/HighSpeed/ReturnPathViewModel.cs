/*
 * Presents a return path rule: gap, void and stitch via settings read from RuleData, an impedance
 * chosen from a list, and a reference net chosen from names built from the document's net scopes.
 * The constructor builds the impedance list and keeps the reference net kind and the default net
 * scope. Setup must then be called with a document to fill the net names, and it also rebuilds
 * them on every ScopesChangedMessage. The kind captured at construction decides whether nets or
 * net classes are offered.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Data.Dimensional;

using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Rules.HighSpeed;
using ConstraintsManager.Contracts.DataModels.Rules.Physical;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Messages.Document;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Scope;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.Infrastructure.Undo;
using ConstraintsManager.UI.ViewModels.Common.Rules.Common;
using ConstraintsManager.UI.Helpers;

using Infrastructure.Messaging.Interfaces;

using System;
using System.Collections.Generic;
using System.Linq;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.HighSpeed;

internal sealed class ReturnPathViewModel : BaseRuleViewModel<IReturnPathData>
{
    private ImpedanceProfileViewModel impedance;
    private RT_PCB.TReferenceNetKind referenceNetKind;
    private List<string> availableNets;
    
    private IConstraintDocument document;
    private readonly IScopeData defaultScope;

    /// <summary>
    /// Gets/Sets list of impedances values.
    /// </summary>
    public ObservableCollectionEx<ImpedanceProfileViewModel> Impedances { get; set; }

    public ReturnPathViewModel(
        IReturnPathData ruleData, 
        IRepository repository, 
        IMessenger messenger,
        IUndoManager undoManager,
        IRuleInfoProvider ruleInfoProvider) : base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
    {
        LoadImpedances(ruleData);

        referenceNetKind = ruleData.ReferenceNetKind;
        defaultScope = repository.Scopes.GetDefaultScope(ScopeType.Net);
    }
    
    public void Setup(IConstraintDocument document)
    {
        this.document = document;

        GatherAvailableNets();

        Messenger.Register<ScopesChangedMessage>(this, GatherAvailableNets);
    }
    
    public LengthValue Gap => RuleData.Gap;

    public bool ExcludePadOrViasVoids => RuleData.ExcludePadOrViasVoids;

    public ImpedanceProfileViewModel Impedance
    {
        get => impedance;
        // Stores the choice in the local field through ExecuteInTransaction with a description,
        // not through a repository setter.
        set => ExecuteInTransaction(value, Properties.Resources.UndoCmdDesc_HighSpeed_ReturnPathImpedance,
            () => impedance = value);
    }

    public bool MaxStitchViaDistanceEnabled => RuleData.MaxStitchViaDistanceEnabled;

    public LengthValue MaxStitchViaDistance => RuleData.MaxStitchViaDistance;

    /// <summary>
    /// A distance of zero or less counts as invalid, so 0 gives true.
    /// </summary>
    public bool IsMaxStitchViaDistanceInvalid => RuleData.MaxStitchViaDistance.Value <= 0; 

    /// <summary>
    /// Returns if 'Legacy Return Path' UI should be enabled.
    /// </summary>
    public bool IsLegacyReturnPathUIEnabled => !DXPHelper.IsPCBRulesCheckReturnPathViaAvailable();
    
    /// <summary>
    /// Exactly one of the three flags is true: the legacy flag when the via check is unavailable,
    /// this one when the via check is available without detection, and the next one when both are
    /// available.
    /// </summary>
    public bool IsPCBRulesCheckReturnPathViaAvailable =>
        DXPHelper.IsPCBRulesCheckReturnPathViaAvailable() && !DXPHelper.IsPCBRulesCheckReturnPathViaDetectionAvailable();
    
    public bool IsPCBRulesCheckReturnPathViaDetectionAvailable =>
        DXPHelper.IsPCBRulesCheckReturnPathViaAvailable() && DXPHelper.IsPCBRulesCheckReturnPathViaDetectionAvailable();
    
    public RT_PCB.TReferenceNetKind ReferenceNetKind => RuleData.ReferenceNetKind;

    public string ReferenceNetName
    {
        // When the rule has no name, this falls back to the first gathered entry, which is the
        // default scope name.
        get => RuleData.ReferenceNetName ?? availableNets.FirstOrDefault();
        set => SetValue(value, (data, val) => Repository.Rules.SetReturnPathReferenceNetName(data, val));
    }

    public List<string> AvailableNets => availableNets;

    private void GatherAvailableNets(ScopesChangedMessage message = null)
    {
        // Rebuilt from scratch on each call, starting with the default scope name, so that name is
        // always offered and always comes first.
        availableNets = new List<string>(1) { defaultScope.Name };

        // Before Setup there is no document, so only the default name is offered and the stored
        // name is left unchanged.
        if(document is null)
        {
            return;
        }

        // eGnetRef offers single nets and eRnetRef offers net classes; any other kind adds nothing
        // beyond the default.
        switch(referenceNetKind)
        {
            case RT_PCB.TReferenceNetKind.eGnetRef:
                availableNets.AddRange(GetScopes(false));
                break;
            case RT_PCB.TReferenceNetKind.eRnetRef:
                availableNets.AddRange(GetScopes(true));
                break;
        }

        // A stored name that is no longer offered, such as a net that has since been deleted, is
        // reset to the default scope through the repository setter.
        if(!availableNets.Contains(ReferenceNetName))
        {
            ReferenceNetName = defaultScope.Name;
        }

        // Keeps the net scopes of the wanted kind that are neither deleted nor predefined, sorted
        // by name.
        List<string> GetScopes(bool isClass) => document?.ScopesByType[ScopeType.Net]
                                                        .Where(scope => scope.IsClass == isClass && !scope.IsDeleted && !scope.IsPredefined)
                                                        .Select(s => s.Name)
                                                        .OrderBy(name => name)
                                                        .ToList();
    }

    private void LoadImpedances(IReturnPathData ruleData)
    {
        Impedances = new ObservableCollectionEx<ImpedanceProfileViewModel>();

        // An empty entry heads the list and is selected when the rule has no impedance.
        var emptyImpedance = new ImpedanceProfileViewModel();
        Impedances.Add(emptyImpedance);

        if (ruleData.Impedances.Count > 0)
        {
            foreach (var data in RuleData.Impedances)
            {
                var item = new ImpedanceProfileViewModel(data);
                Impedances.Add(item);

                // Selects the entry whose data equals the rule's current impedance; the selection
                // goes through the Impedance setter and therefore through ExecuteInTransaction.
                if (data == RuleData.Impedance)
                {
                    Impedance = item;
                }
            }
        }

        if (ruleData.Impedance is null)
        {
            Impedance = emptyImpedance;
        }
    }
}
