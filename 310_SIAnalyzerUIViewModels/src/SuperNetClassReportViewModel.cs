/*
 * Builds a report for one network picked from a network class. Initialize makes one
 * ReportItemViewModel row for each network in Model. It then uses only the rows whose network
 * equals selectedNet to build the losses and TDR charts, the pass/fail counts and the tree.
 * Setting SelectedNet calls Update, which reports every property as changed so bindings re-read
 * the computed values. Each of these results depends on the value of selectedNet when it is
 * computed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Messaging.Interfaces;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.Repositories;
using SIAnalyzer.UI.Infrastructure.ViewModels;
using SIAnalyzer.UI.Messaging;
using SIAnalyzer.UI.Properties;

namespace SIAnalyzer.UI.ViewModels
{
    public class SuperNetClassReportViewModel : ReportViewModel
    {
        /// <summary>
        /// The net the report is narrowed to. OneItemCollection, Initialize, NetworkName and
        /// SpecificationNames read it; null means no net is chosen.
        /// </summary>
        private NetworkViewModel selectedNet;
        /// <summary>
        /// Backing value for SpecificationNames, which is returned only while no net is selected.
        /// </summary>
        private string netSpecificationNames;
        private string networkName;

        public bool HasResults
        {
            get
            {
                // Returns false when no row's network is selected; otherwise returns true once any
                // selected row has a result.
                if (
                    Items.Cast<ReportItemViewModel>()
                        .Any(x => x.NetworkViewModel.IsSelected))
                {
                    return Items.Cast<ReportItemViewModel>().Where(x => x.NetworkViewModel.IsSelected).Any(x => x.HasResult);
                }
                return false;
            }
        }

        /// <summary>
        /// Networks of rows that are both selected and have a result, recomputed on every read.
        /// Each violation flag below is true when at least one of them fails that check, and all
        /// are false when there are none.
        /// </summary>
        private IEnumerable<NetworkViewModel> SuperClassNets
            =>
                Items.Cast<ReportItemViewModel>()
                    .Where(x => x.NetworkViewModel.IsSelected && x.HasResult)
                    .Select(x => x.NetworkViewModel);

        public bool IsAnyImpedanceViolation => SuperClassNets.Any(x => x.Constraints.HasNegativeImpedance);
        public bool IsAnyDelayViolation => SuperClassNets.Any(x => x.Constraints.HasNegativeDelay);
        public bool IsAnyCrosstalkViolation => SuperClassNets.Any(x => x.Constraints.HasNegativeCrosstalk);
        public bool IsAnyInsertionLossesViolation => SuperClassNets.Any(x => x.Constraints.HasNegativeInsertionLosses);
        public bool IsAnyReturnLossesViolation => SuperClassNets.Any(x => x.Constraints.HasNegativeReturnLosses);

        public NetworkViewModel SelectedNet
        {
            get { return selectedNet; }
            set
            {
                Set(ref selectedNet, value, nameof(SelectedNet));
                // Update reports all properties as changed, so bindings re-read NetworkName,
                // SpecificationNames and the flags for the new net.
                Update();
            }
        }

        public string NetworkName
        {
            // Reading copies the selected net's name into the field and returns it, so the result
            // always follows SelectedNet, or null when none is selected. A value given to the
            // setter is replaced on the next read.
            get { return networkName = selectedNet?.Name; }
            set { Set(ref networkName, value, nameof(NetworkName)); }
        }

        public override string SpecificationNames
        {
            get
            {
                // When the net shows the placeholder text for an unassigned specification, the
                // report displays "Default" instead. With no net selected, the stored value is returned.
                if (SelectedNet == null)
                {
                    return netSpecificationNames;
                }
                return !SelectedNet.AssignedSpecifications.Equals(Resource.SIAnalyzer_AssignSpecification)
                    ? SelectedNet.AssignedSpecifications
                    : "Default";
            }

            set
            {
                Set(ref netSpecificationNames, value, nameof(SpecificationNames));
            }
        } 

        public SuperNetClassReportViewModel(IMessenger messenger, ISIARepository repository, Infrastructure.ViewModels.IMainViewModel mainViewModel, NetworkClassViewModel model) : base(repository, messenger, mainViewModel, model)
        {
        }


        public override void Update()
        {
            // An empty property name tells WPF bindings that every property changed, which
            // refreshes all computed values before the base update runs.
            RaisePropertyChanged(string.Empty);
            base.Update();
        }

        public override void Initialize()
        {
            // Rows are rebuilt from Model on every call, so earlier rows and their state are
            // discarded.
            Items.Clear();

            foreach (var item in Model.Items.Cast<NetworkViewModel>())
            {
                Items.Add(new ReportItemViewModel(Messenger, Repository, MainViewModel, this, item));
            }

            // Keyed by the wrapped net; Dictionary.Add throws if two rows share the same
            // WrappedObject.
            var insertionLossesResults = new Dictionary<INetCommonDataModel, IEnumerable<ILossesCheckedResult>>();
            var returnLossesResults = new Dictionary<INetCommonDataModel, IEnumerable<ILossesCheckedResult>>();

            // The charts are built from the rows created from Model above.
            foreach (var item in OneItemCollection.Cast<ReportItemViewModel>())
            {
                // Only nets with a processed result feed the losses charts, while the TDR chart
                // below filters on HasResult instead.
                if (item.NetworkViewModel.Model.ProcessedResult != null)
                {
                    insertionLossesResults.Add(item.NetworkViewModel.Model.WrappedObject, item.NetworkViewModel.Model.GetAllInsertionLossesResults());
                    returnLossesResults.Add(item.NetworkViewModel.Model.WrappedObject, item.NetworkViewModel.Model.GetAllReturnLossesResults());
                }
            }

            InsertionLossesChartViewModel = new LossesChartViewModel(insertionLossesResults, Resource.SIAnalyzer_LossesChartArgumentLabel,
               Resource.SIAnalyzer_LossesChartArgumentUnit, Resource.SIAnalyzer_LossesChartValueLabel, Resource.SIAnalyzer_LossesChartValueUnit);

            ReturnLossesChartViewModel = new LossesChartViewModel(returnLossesResults, Resource.SIAnalyzer_LossesChartArgumentLabel,
              Resource.SIAnalyzer_LossesChartArgumentUnit, Resource.SIAnalyzer_LossesChartValueLabel, Resource.SIAnalyzer_LossesChartValueUnit);

            TdrChartViewModel = new TdrChartViewModel(OneItemCollection.Cast<ReportItemViewModel>().Where(r => r.HasResult).Select(r => r.NetworkViewModel.Model), Resource.SIAnalyzer_TdrChartArgumentLabel,
                Resource.SIAnalyzer_TdrChartArgumentUnit, Resource.SIAnalyzer_TdrChartValueLabel, Resource.SIAnalyzer_TdrChartValueUnit);



            // With no row for the selected net, only CalculateAllMinMax runs, and
            // SpecificationTypes keeps its previous entries.
            if (!OneItemCollection.Any())
            {
                CalculateAllMinMax();
                return;
            }


            var posImpedanceCount = 0;
            var posDelayCount = 0;
            var posInsertionLossCount = 0;
            var posReturnLossCount = 0;
            var negImpedanceCount = 0;
            var negDelayCount = 0;
            var negCrosstalkCount = 0;
            var negInsertionLossCount = 0;
            var negReturnLossCount = 0;
            // Counts are taken for a single net, and each positive count is 1 minus its negative
            // count. For example, if the selected net fails only delay, negDelayCount is 1 and
            // posDelayCount is 0, while impedance gets 1 positive and 0 negative.
            var hasConstraintsCount = 1;

            foreach (var net in Model.Items.Cast<NetworkViewModel>().Where(x=>x.Equals(selectedNet)))
            {
                negImpedanceCount = net.Constraints.HasNegativeImpedance ? negImpedanceCount + 1 : negImpedanceCount;
                negDelayCount = net.Constraints.HasNegativeDelay ? negDelayCount + 1 : negDelayCount;
                negCrosstalkCount = net.Constraints.HasNegativeCrosstalk ? negCrosstalkCount + 1 : negCrosstalkCount;
                negInsertionLossCount = net.Constraints.HasNegativeInsertionLosses ? negInsertionLossCount + 1 : negInsertionLossCount;
                negReturnLossCount = net.Constraints.HasNegativeReturnLosses ? negReturnLossCount + 1 : negReturnLossCount;
            }

            posImpedanceCount = hasConstraintsCount - negImpedanceCount;
            posDelayCount = hasConstraintsCount - negDelayCount;
            posInsertionLossCount = hasConstraintsCount - negInsertionLossCount;
            posReturnLossCount = hasConstraintsCount - negReturnLossCount;

            // The summary is rebuilt from the selected net's constraints in a fixed order:
            // impedance, delay, insertion losses, return losses.
            if (selectedNet!= null)
            {
                SpecificationTypes.Clear();
                SpecificationTypes.Add(new ImpedanceSpecificationTypeViewModel(selectedNet.Constraints.ImpedanceConstraint) { PositiveNum = posImpedanceCount, NegativeNum = negImpedanceCount });
                SpecificationTypes.Add(new DelaySpecificationTypeViewModel(selectedNet.Constraints.MaxDelayConstraint) { PositiveNum = posDelayCount, NegativeNum = negDelayCount });
                SpecificationTypes.Add(new InsertionLossesSpecificationTypeViewModel(selectedNet.Constraints.InsertionLossesConstraint) { PositiveNum = posInsertionLossCount, NegativeNum = negInsertionLossCount });
                SpecificationTypes.Add(new ReturnLossesSpecificationTypeViewModel(selectedNet.Constraints.ReturnLossesConstraint) { PositiveNum = posReturnLossCount, NegativeNum = negReturnLossCount });

                if (SpecificationTypes.Any())
                {
                    // Marks the ends of the list. The entries are newly created, so no stale
                    // IsFirst or IsLast flags remain.
                    SpecificationTypes[0].IsFirst = true;
                    SpecificationTypes[SpecificationTypes.Count - 1].IsLast = true;
                }
               

            }
            // Runs on both exit paths, after the charts have been replaced.
            CalculateAllMinMax();

        }

        /// <summary>
        /// A new collection is built on every read, so changes made to it don't reach Items.
        /// Because it is declared with new, code that holds this object as a ReportViewModel gets
        /// the base member, not this filtered one.
        /// </summary>
        public new System.Collections.ObjectModel.ObservableCollection<IItemTree> OneItemCollection => new System.Collections.ObjectModel.ObservableCollection<IItemTree>(Items.Cast<ReportItemViewModel>().Where(x=>x.NetworkViewModel.Equals(selectedNet)));

        public override void AssignTreeItems()
        {
            // The tree contains only the rows for the selected net.
            TreeItems = GenerateTreeItems(OneItemCollection);
        }
    }
}
