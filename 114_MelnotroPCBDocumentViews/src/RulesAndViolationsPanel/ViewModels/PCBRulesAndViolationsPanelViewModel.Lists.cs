using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Melnotro.Controls.Wpf;
using Melnotro.PCB.DocumentViews.RulesAndViolationsPanel.Models;
using DXP;
using PCBInterfaces;
using RT_PCB;
using RT_Workspace;
using IPCBDocumentInterface = PCBInterfaces.IPCBDocumentInterface;

namespace Melnotro.PCB.DocumentViews.RulesAndViolationsPanel.ViewModels
{
    /// <summary>
    /// The panel's making (board, workspace, lists, commands, options read) and the rule list: the
    /// board's rules of the selected rule classes, then their violations.
    /// </summary>
    public partial class PCBRulesAndViolationsPanelViewModel
    {
        private const string SettingsSectionName = "PCBRulesAndViolationsPanel";

        public PCBRulesAndViolationsPanelViewModel(ServerDocumentReference documentReference)
        {
            this.pcbDocumentReference = documentReference;
            this.pcbBoard = (documentReference?.Document as IPCBDocumentInterface)?.GetIBoard();
            this.workspace = GlobalVars.Client?.GetDXPWorkspace() as IWorkspace;
            this.pcbSettingsSectionName = SettingsSectionName;

            this.RuleKindList = new ObservableCollection<RuleClass>();
            this.RuleList = new ObservableItemsCollection<Rule>();
            this.ViolationList = new ObservableCollectionEx<Violation>();
            this.WaivedViolationList = new ObservableCollectionEx<Violation>();
            this.SelectedRuleClasses = new ObservableCollection<RuleClass>();
            this.SelectedRules = new ObservableItemsCollection<Rule>();
            this.SelectedViolations = new ObservableCollection<Violation>();
            this.SelectedWaivedViolations = new ObservableCollection<Violation>();
            this.MaskKinds = Enum.GetValues(typeof(xPCBTypes.TNormalMaskDimKind)).Cast<xPCBTypes.TNormalMaskDimKind>().ToList();

            // The rule kinds whose rules have two scopes (not unary), as the PCB server makes them.
            var pcbServer = GlobalVars.Client?.GetServerModuleByName("PCB") as IPCB_ServerInterface;
            this.binaryRuleSet = Enum.GetValues(typeof(TRuleKind)).Cast<TRuleKind>()
                                     .Where(kind => pcbServer?.PCBRuleFactory(kind)?.IsUnary() == false).ToArray();

            this.InitCommands();
            this.SetVisibilityMenuItems();
            this.Import_FromIni();
        }

        /// <summary>
        ///     Fill the Rule list with the board's rules of the selected rule classes (all of them when
        ///     the board row or nothing is selected), then the violations of those rules.
        /// </summary>
        private void FillRuleList(bool clearList)
        {
            var nativeRules = new List<IPCB_Rule>();
            using (this.RuleList.DeclareSuppressChangeEventsBlock())
            {
                if (clearList)
                {
                    this.SelectedRules.Clear();
                    this.RuleList.Clear();
                }

                List<TRuleKind?> kinds = this.SelectedRuleClasses.Select(ruleClass => ruleClass.RuleKind).ToList();
                bool allRules = kinds.Count == 0 || kinds.Contains(null);

                IPCB_BoardIterator iterator = this.pcbBoard.BoardIterator_Create();
                try
                {
                    iterator.AddFilter_ObjectSet(new TObjectSet(TObjectId.eRuleObject));
                    iterator.AddFilter_Method(TIterationMethod.eProcessAll);
                    for (IPCB_Primitive primitive = iterator.FirstPCBObject(); primitive != null; primitive = iterator.NextPCBObject())
                    {
                        if (primitive is IPCB_Rule rule && (allRules || kinds.Contains(rule.GetState_RuleKind())))
                        {
                            this.AddOrUpdateRule(rule);
                            nativeRules.Add(rule);
                        }
                    }
                }
                finally
                {
                    this.pcbBoard.BoardIterator_Destroy(ref iterator);
                }

                // Rows of rules no longer on the board (or no longer of a selected class) go.
                this.RuleList.Where(r => nativeRules.All(nr => nr != r.Data)).ToList().ForEach(r => this.RuleList.Remove(r));

                this.SetListTitle(this.RuleList);
            }

            this.FillViolationsList(clearList);
        }

        /// <summary>
        ///     The row of the violation lists for the violation's native object (a row of an earlier
        ///     fill is stale), or null when the violation is gone.
        /// </summary>
        private Violation GetActualizedViolation(Violation violation)
        {
            return violation is null
                ? null
                : this.ViolationList.Concat(this.WaivedViolationList).FirstOrDefault(v => v.Data == violation.Data);
        }
    }
}
