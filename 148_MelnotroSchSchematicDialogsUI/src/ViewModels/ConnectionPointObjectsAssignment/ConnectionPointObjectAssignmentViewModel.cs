/*
 * Backs a dialog that lists connectors which can be added to one harness layout connection point,
 * with type filters, an unassigned-only filter, select-all and a warning count. Init binds the
 * connection point and empties the working list. Each read of AvailableConnectors then rebuilds
 * that list from AllConnectors(), keeping items that pass the filters and are not already on this
 * connection point. Each item reports its selection changes back through ResetAllSelected, which
 * recounts warnings and refreshes the select-all state. The OK command runs the action given to
 * SetOkAction, and GetSelectedConnectorAssignments then returns the checked items.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Sch.SchematicDialogs.UI.Properties;
using Rt_Schematic;
using SCHInterfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace Melnotro.Sch.SchematicDialogs.UI.ViewModels.ConnectionPointObjectsAssignment
{
    public partial class ConnectionPointObjectAssignmentViewModel : NotifyPropertyChangedBase
    {
        /// <summary>
        /// True when ResetWarnings last counted at least one item that is both selected and already
        /// associated with another connection point.
        /// </summary>
        public bool IsWarningPresent => warningsNumber > 0;

        /// <summary>
        /// Text such as "(2)" for two warnings, or empty when there are none; ResetWarnings keeps
        /// it in step with warningsNumber.
        /// </summary>
        public string NumberOfWarnings => displayableWarningsNumber;

        /// <summary>
        /// Must run before the view reads ConnectionPointName or AvailableConnectors, because both
        /// dereference connectionPoint. It clears allConnectors and the select-all guard and
        /// replaces the working list with a new empty collection; the filter flags keep their
        /// previous values.
        /// </summary>
        public void Init(ISchHarnessLayoutConnectionPoint connectionPoint)
        {
            this.connectionPoint = connectionPoint;
            isAllBeingSet = false;
            assignableConnectors = new ObservableCollection<SchHarnessConnectionPointConnectorAssignment>();
            allConnectors = null;
        }

        public string ConnectionPointName => this.connectionPoint.GetState_Text();

        /// <summary>
        /// Must be called before AddItemsCommand runs, because AddItems invokes the action without
        /// a null check.
        /// </summary>
        public void SetOkAction(Action okAction)
        {
            this.okAction = okAction;
        }

        private void AddItems()
        {
            okAction();
        }

        /// <summary>
        /// Created on first read and reused afterwards.
        /// </summary>
        public ICommand AddItemsCommand => addItemsCommand ??= new SimpleCommand(AddItems);

        /// <summary>
        /// Returns the checked items from the list last built by AvailableConnectors, in list
        /// order. Rows hidden by the filters are not in that list, so they are never returned.
        /// </summary>
        public List<SchHarnessConnectionPointConnectorAssignment> GetSelectedConnectorAssignments()
        {
            List<SchHarnessConnectionPointConnectorAssignment> assignments = new List<SchHarnessConnectionPointConnectorAssignment>();
            foreach (var assignment in assignableConnectors)
            {
                if (!assignment.IsSelected) continue;
                assignments.Add(assignment);
            }

            return assignments;
        }

        /// <summary>
        /// Each filter setter acts only when the value changes. NotifyGridContentChanged then makes
        /// the view re-read AvailableConnectors, which rebuilds the list under the new filter.
        /// </summary>
        public bool ShowOnlyUnassignedObjects
        {
            get
            {
                return showOnlyUnassigned;
            }
            set
            {
                if (value != showOnlyUnassigned)
                {
                    showOnlyUnassigned = value;
                    OnPropertyChanged(nameof(ShowOnlyUnassignedObjects));
                    NotifyGridContentChanged();
                }
            }
        }

        public bool IsComponentsOn
        {
            get { return isComponentsOn; }
            set
            {
                if (value != isComponentsOn)
                {
                    isComponentsOn = value;
                    OnPropertyChanged(nameof(IsComponentsOn));
                    NotifyGridContentChanged();
                }
            }
        }

        public bool IsSplicesOn
        {
            get { return isSplicesOn; }
            set
            {
                if (value != isSplicesOn)
                {
                    isSplicesOn = value;
                    OnPropertyChanged(nameof(IsSplicesOn));
                    NotifyGridContentChanged();
                }
            }
        }

        public bool IsTapsOn
        {
            get { return isTapsOn; }
            set
            {
                if (value != isTapsOn)
                {
                    isTapsOn = value;
                    OnPropertyChanged(nameof(IsTapsOn));
                    NotifyGridContentChanged();
                }
            }
        }

        public bool IsNoConnectOn
        {
            get { return isNoConnectOn; }
            set
            {
                if (value != isNoConnectOn)
                {
                    isNoConnectOn = value;
                    OnPropertyChanged(nameof(IsNoConnectOn));
                    NotifyGridContentChanged();
                }
            }
        }

        public bool IsShieldWithConnectionOn
        {
            get { return isShieldWithConnectionOn; }
            set
            {
                if (value != isShieldWithConnectionOn)
                {
                    isShieldWithConnectionOn = value;
                    OnPropertyChanged(nameof(IsShieldWithConnectionOn));
                    NotifyGridContentChanged();
                }
            }
        }

        /// <summary>
        /// False for an empty list.
        /// </summary>
        public bool IsAnySelected => assignableConnectors.Any(connector => connector.IsSelected);

        /// <summary>
        /// Tri-state value for a select-all box: false when no row is selected, true when all are,
        /// and null when mixed. An empty list gives false, because the first All check holds
        /// vacuously.
        /// </summary>
        public bool? AllSelectedState
        {
            get
            {
                if (assignableConnectors.All(connector => !connector.IsSelected))
                {
                    return false;
                }

                if (assignableConnectors.All(connector => connector.IsSelected))
                {
                    return true;
                }

                return null;
            }
            // Setting null or false clears every row, and true checks every row. isAllBeingSet
            // stops each row's IsSelected setter from triggering its own recount through
            // ResetAllSelected. One ResetWarnings runs after the loop, and the finally block
            // clears the guard even if a setter throws.
            set
            {
                isAllBeingSet = true;
                try
                {
                    foreach (var connector in assignableConnectors)
                    {
                        connector.IsSelected = value ?? false;
                    }
                }
                finally
                {
                    isAllBeingSet = false;
                }
                ResetWarnings();
            }
        }

        /// <summary>
        /// Called by a row whenever its selection changes. It is skipped during a bulk set, so
        /// selecting all n rows triggers one recount instead of n.
        /// </summary>
        public void ResetAllSelected()
        {
            if (!isAllBeingSet)
            {
                OnPropertyChanged(nameof(AllSelectedState));
                ResetWarnings();
            }
        }

        /// <summary>
        /// The unassigned-only filter takes precedence over the type filters. Otherwise a row
        /// passes only if an enabled type flag matches it: a tap row is dropped when IsTapsOn is
        /// false and no other enabled flag matches, and a row that matches no type never passes.
        /// </summary>
        private bool CheckFilters(SchHarnessConnectionPointConnectorAssignment assignment)
        {
            if (ShowOnlyUnassignedObjects && assignment.IsAlreadyAssociated) return false;

            if (IsComponentsOn && assignment.IsComponent) return true;

            if (IsSplicesOn && assignment.IsSplice) return true;

            if (IsTapsOn && assignment.IsTap) return true;

            if (IsNoConnectOn && assignment.IsNoConnect) return true;

            if (IsShieldWithConnectionOn && assignment.IsShieldWithConnection) return true;

            return false;
        }

        /// <summary>
        /// Rebuilds the shared working list on every read. The list is cleared, then each row from
        /// AllConnectors() is added if it passes CheckFilters and its ConnectorId matches no
        /// connector already on this point. For example, with A and B on the point and candidates A
        /// and C, only C is added. Warnings are recounted before the list is returned.
        /// </summary>
        public IReadOnlyList<SchHarnessConnectionPointConnectorAssignment> AvailableConnectors
        {
            get
            {
                //Simple filter elements that present already
                int numberOfConnectors = this.connectionPoint.GetState_ConnectorsCount();

                // Collects the point's current connectors once, so the id check below does not
                // query the point by index for every candidate.
                List<ISch_HarnessLayoutConnectionPointConnector> connectionPointConnectors = new List<ISch_HarnessLayoutConnectionPointConnector>();
                for (int connectionPointConnectorIndex = 0; connectionPointConnectorIndex < numberOfConnectors; connectionPointConnectorIndex++)
                {
                    connectionPointConnectors.Add(this.connectionPoint.GetState_Connector(connectionPointConnectorIndex));
                }

                var connectorAssignments = AllConnectors();

                assignableConnectors.Clear();
                foreach (var assignment in connectorAssignments)
                {
                    if (!CheckFilters(assignment)) continue;

                    string connectorID = assignment.ConnectorId;
                    // string.Equals on two strings is an ordinal, case-sensitive comparison of the
                    // unique ids.
                    if (connectionPointConnectors.All(id => !string.Equals(id.GetState_UniqueId(), connectorID)))
                    {
                        assignableConnectors.Add(assignment);
                    }
                }

                ResetWarnings();

                return assignableConnectors;
            }
        }

        private readonly Dictionary<string, ISch_BasicContainer> connectors = new Dictionary<string, ISch_BasicContainer>();
        private ObservableCollection<SchHarnessConnectionPointConnectorAssignment> assignableConnectors = new ObservableCollection<SchHarnessConnectionPointConnectorAssignment>();
        private ISch_Document Document => connectionPoint.GetDocument() as ISch_Document;
        private bool isComponentsOn = true;
        private bool isSplicesOn = true;
        private bool isTapsOn = true;
        private bool isNoConnectOn = true;
        private bool isShieldWithConnectionOn = true;
        private string displayableWarningsNumber = "";
        private bool showOnlyUnassigned = true;

        /// <summary>
        /// Counts selected rows that are already associated with other points. The count, the
        /// display text and their notifications change only when the count differs: going from 0 to
        /// 2 warnings sets the text to "(2)", and going back to 0 sets it to empty. The select-all
        /// and any-selected notifications fire on every call.
        /// </summary>
        private void ResetWarnings()
        {
            var previousNumber = warningsNumber;
            var newWarningsNumber = 0;
            foreach (var assignment in assignableConnectors)
            {
                if (assignment.IsWarningOn) newWarningsNumber++;
            }

            if (previousNumber != newWarningsNumber)
            {
                warningsNumber = newWarningsNumber;
                displayableWarningsNumber = warningsNumber > 0 ? $"({newWarningsNumber})" : string.Empty;
                OnPropertyChanged(nameof(IsWarningPresent));
                OnPropertyChanged(nameof(NumberOfWarnings));
            }

            OnPropertyChanged(nameof(AllSelectedState));
            OnPropertyChanged(nameof(IsAnySelected));
        }

        /// <summary>
        /// Marks the list and its derived selection states as stale for the view. The list itself
        /// is rebuilt only when the view reads AvailableConnectors.
        /// </summary>
        private void NotifyGridContentChanged()
        {
            OnPropertyChanged(nameof(AvailableConnectors));
            OnPropertyChanged(nameof(AllSelectedState));
            OnPropertyChanged(nameof(IsAnySelected));
        }

        private ISchHarnessLayoutConnectionPoint connectionPoint;
        private List<SchHarnessConnectionPointConnectorAssignment> allConnectors;
        /// <summary>
        /// True only while the AllSelectedState setter is looping over the rows.
        /// </summary>
        private bool isAllBeingSet;
        private SimpleCommand addItemsCommand;
        private Action okAction;
        private int warningsNumber;
    }
}
