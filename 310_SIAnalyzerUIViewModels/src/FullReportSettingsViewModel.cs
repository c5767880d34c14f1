/*
 * Builds a flat list of selectable entries for a full report, with one entry per network class
 * followed by one entry per net. It keeps three levels of selection in step: each class's
 * tri-state box, each net's box, and an overall "all nets" flag. SetItems must run before the
 * selection members do anything useful: it fills Items and then subscribes the handlers. A net
 * change recomputes its class's state, and a class change pushes down to that class's nets; both
 * then raise a change notice for IsAllNetsSelected. GetSelectedNetsDictionary gives the report the
 * chosen nets, grouped by class id.
 */
using Infrastructure.Messaging.Interfaces;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.Repositories;
using SIAnalyzer.UI.ViewModels.Selectable;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace SIAnalyzer.UI.ViewModels
{

    public class FullReportSettingsViewModel : ReportSettingsBaseViewModel
    {
        private readonly IMessenger messenger;
        private ISIARepository repository;
        private ObservableCollection<SelectableReportNetworkViewModel> items = new();
        /// <summary>
        /// Holds whatever SetNetClassCalculatedValues last received. It is null until that call,
        /// and GetCalculatedNetClassValuesDictionary then returns null.
        /// </summary>
        private Dictionary<string, string[]> netClassCalculatedValuesDictionary;

        public FullReportSettingsViewModel(IMessenger messenger, ISIARepository repository)
        {
            this.messenger = messenger;
            this.repository = repository;
            ReadSettings(repository, messenger);
        }

        public ObservableCollection<SelectableReportNetworkViewModel> Items
        {
            get { return items; }
            set { Set(ref items, value); }
        }

        // Set nets info after SI calculations to be shown
        public void SetItems(IEnumerable<NetworkViewModel> networks)
        {
            items.Clear();
            // One counter is shared by class and net entries, so their ids are unique across the
            // whole list. For example, two classes and three nets get "0" and "1", then "2", "3"
            // and "4".
            var i = 0;
            // Grouping is by class name, so two classes with the same name collapse into a single
            // parent entry.
            var groups = networks.GroupBy(x => x.ParentNetworkClass.Name);
            var netClassList = new List<SelectableReportNetworkViewModel>();
            foreach (var group in groups)
            {
                var classVm = group.First().ParentNetworkClass;
                var classItem = new SelectableReportNetworkViewModel(classVm, null, (i++).ToString());
                netClassList.Add(classItem);
                items.Add(classItem);
            }

            foreach (var net in networks)
            {
                // A net finds its parent entry by class name. Every net's class name produced a
                // group above, so a match is expected.
                items.Add(new SelectableReportNetworkViewModel(net, netClassList.FirstOrDefault(x => x.Name.Equals(net.ParentNetworkClass.Name)), (i++).ToString()));
            }

            // Class entries have no parent and listen for class-level changes; net entries listen
            // for their own selection changes.
            foreach (var item in Items)
            {
                if (item.HasParent)
                {
                    item.SelectionChanged += OnItemSelectionChanged;
                }
                else
                {
                    item.ClassSelectionChanged += OnParentSelectionChanged;
                }
            }
        }

        private void OnParentSelectionChanged(object sender, bool? e)
        {
            if (sender is not SelectableReportNetworkViewModel parent)
                return;

            // An indeterminate (null) class state counts as unselected. Neither branch below then
            // runs, so the nets keep their current states.
            parent.IsSelected = parent.IsClassSelected ?? false;
            if (parent.IsSelected)
            {
                foreach (var item in Items.Where(x => x.HasParent && x.ParentName.Equals(parent.Name)))
                {
                    item.IsSelected = true;
                }
            }
            else if (parent.IsClassSelected == false)
            {
                foreach (var item in Items.Where(x => x.HasParent && x.ParentName.Equals(parent.Name)))
                {
                    item.IsSelected = false;
                }
            }
            RaisePropertyChanged(nameof(IsAllNetsSelected));
        }

        private void OnItemSelectionChanged(object sender, bool value)
        {
            if (sender is not SelectableReportNetworkViewModel model)
                return;

            if (model.HasParent)
            {
                // The parent is looked up by name among class entries only. Its state is then
                // chosen three ways: no nets selected gives false, all selected gives true, and a
                // mix gives null. For example, 2 of 3 nets selected gives null.
                var parent = Items.FirstOrDefault(x => !x.HasParent && x.Name.Equals(model.ParentName));
                if (Items.Where(x => x.HasParent && x.ParentName.Equals(parent.Name)).All(y => y.IsSelected == false))
                {
                    parent.IsClassSelected = false;
                }
                else if (Items.Where(x => x.HasParent && x.ParentName.Equals(parent.Name)).All(y => y.IsSelected == true))
                {
                    parent.IsClassSelected = true;
                }
                else
                {
                    parent.IsClassSelected = null;
                }
            }
            RaisePropertyChanged(nameof(IsAllNetsSelected));
        }

        private void SelectAll(bool? select)
        {
            // A null value, as from an indeterminate checkbox, changes no entry and only re-raises
            // the notification.
            if (select != null)
            {
                foreach (var net in Items)
                {
                    net.IsSelected = (bool)select;
                }
            }
            RaisePropertyChanged(nameof(IsAllNetsSelected));
        }

        private bool? GetAllSelected()
        {
            // The checks cover class entries as well as nets. On an empty list, All returns true,
            // so IsAllNetsSelected reports true.
            if (Items.All(x => x.IsSelected == true))
            {
                return true;
            }
            if (Items.All(x => x.IsSelected == false))
            {
                return false;
            }
            return null;
        }

        public bool? IsAllNetsSelected
        {
            get { return GetAllSelected(); }
            set { SelectAll(value); }
        }

        public override Dictionary<string, IReadOnlyList<INetConstraintsWrapperDataModel>> GetSelectedNetsDictionary()
        {
            Dictionary<string, IReadOnlyList<INetConstraintsWrapperDataModel>> result = [];
            // Each key is the class model's Id, and classes with no selected nets are left out.
            // Add throws if two class entries share an Id.
            foreach (var classItem in Items.Where(x => x.HasParent == false))
            {
                var selectedNets = Items.Where(y => y.HasParent && y.ParentName.Equals(classItem.Name) && y.IsSelected).ToArray();
                if (selectedNets.Any())
                {
                    if (classItem.Model is NetworkClassViewModel parent)
                    {
                        List<INetConstraintsWrapperDataModel> nets = new();
                        foreach (var net in selectedNets)
                        {
                            if (net.Model is NetworkViewModel model)
                            {
                                nets.Add(model.Model);
                            }
                        }
                        result.Add(parent.Model.Id, nets);
                    }
                }
            }
            return result;
        }

        public void SetNetClassCalculatedValues(Dictionary<string, string[]> netClassCalculatedValues)
        {
            netClassCalculatedValuesDictionary = netClassCalculatedValues;
        }

        public override Dictionary<string, string[]> GetCalculatedNetClassValuesDictionary()
        {
            return netClassCalculatedValuesDictionary;
        }

    }
}
