/*
 * Wraps one schematic object as a selectable row in the connection point assignment dialog. A row
 * reports the object's unique id, a display name chosen by object type, and the type flags used by
 * the dialog's filters. Whether the object is already associated is found by walking the
 * document's other connection points each time the question is asked. Selection changes are pushed
 * to the owning view model so it can recount warnings and the select-all state.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Sch.SchematicDialogs.UI.Properties;
using Rt_Schematic;
using SCHInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sch.SchematicDialogs.UI.ViewModels.ConnectionPointObjectsAssignment
{
    public class SchHarnessConnectionPointConnectorAssignment : NotifyPropertyChangedBase
    {
        private ISch_BasicContainer connector;
        private ISchHarnessLayoutConnectionPoint connectionPoint;
        private ISch_Document document;
        private bool isSelected;
        private ConnectionPointObjectAssignmentViewModel assignmentModel;

        public SchHarnessConnectionPointConnectorAssignment(ISch_BasicContainer connector, ISchHarnessLayoutConnectionPoint connectionPoint, ISch_Document document, ConnectionPointObjectAssignmentViewModel assignmentModel)
        {
            this.connector = connector;
            this.connectionPoint = connectionPoint;
            this.document = document;
            this.assignmentModel = assignmentModel;
        }

        private ISch_Document Document => this.connector.GetState_OwnerSchDocument();

        public string ConnectorId => this.connector.GetState_UniqueId();

        public string ConnectorName => GetConnectorName();

        /// <summary>
        /// Chooses the designator according to the connector's runtime type. Any other object type
        /// shows the ChooseObjectText resource.
        /// </summary>
        private string GetConnectorName()
        {
            switch (connector)
            {
                case ISch_HarnessComponent harnessComponentConnector:
                    return harnessComponentConnector.GetState_SchDesignator().GetState_Text();

                case ISch_HarnessSpliceData spliceConnector:
                    return spliceConnector.GetState_Designator();

                case ISch_HarnessNoConnectData noConnectData:
                    return noConnectData.GetState_Designator();

                case ISch_HarnessShieldData shieldData:
                    return shieldData.GetState_Designator();

                default:
                    return Resources.ChooseObjectText;
            }
        }

        public bool IsSelected 
        { 
            get
            {
                return isSelected;
            }
            // Does nothing if the value is unchanged. IsWarningOn depends on IsSelected, so it is
            // raised too. The parent then recounts warnings unless a bulk select-all is in
            // progress.
            set
            {
                if (isSelected == value) return;
                isSelected = value;
                OnPropertyChanged(nameof(IsSelected));
                OnPropertyChanged(nameof(IsWarningOn));
                assignmentModel.ResetAllSelected();
            }
        }
        public bool IsComponent => connector is ISch_HarnessComponent;
        
        public bool IsNoConnect => connector is ISch_HarnessNoConnectData;

        /// <summary>
        /// Splices and taps are both splice data and are told apart by style: the plain style
        /// counts as a splice, the tap style as a tap, and any other style as neither.
        /// </summary>
        public bool IsSplice => connector is ISch_HarnessSpliceData data && data.GetState_Style() == THarnessSpliceStyle.HSS_Plain;

        public bool IsTap => connector is ISch_HarnessSpliceData spliceData && spliceData.GetState_Style() == THarnessSpliceStyle.eTap;
        
        public bool IsShieldWithConnection => connector is ISchHarnessShieldData data && data.GetState_Style() == THarnessShieldStyle.eShieldWithConnection;
        
        public string AssociatedConnectionPointNames => string.Join(", ", AssociatedConnectionPointNamesEnumerable);
        
        /// <summary>
        /// Any stops at the first match, which disposes the iterator and runs its finally block.
        /// </summary>
        public bool IsAlreadyAssociated => AssociatedConnectionPointNamesEnumerable.Any();
        
        /// <summary>
        /// Warns when a row is checked but already belongs to another connection point.
        /// </summary>
        public bool IsWarningOn => IsAlreadyAssociated && IsSelected;

        /// <summary>
        /// Iterator method: the document scan starts only when enumeration starts, and the finally
        /// block destroys the schematic iterator when enumeration ends or is disposed. Every access
        /// repeats the full scan. Only first-level connection points are visited, and the row's own
        /// point is skipped by reference. A point is yielded once per matching connector entry, so
        /// a point that holds the same id twice appears twice.
        /// </summary>
        private IEnumerable<string> AssociatedConnectionPointNamesEnumerable
        {
            get
            {
                ISch_Iterator schIterator = Document.SchIterator_Create();
                try
                {
                    TObjectSet objectsFilter = new TObjectSet(TObjectId.eHarnessLayoutConnectionPoint);
                    schIterator.AddFilter_ObjectSet(ref objectsFilter);
                    schIterator.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);
                    // The cast gives null for any object that is not a connection point, and that
                    // ends the loop.
                    ISch_HarnessLayoutConnectionPoint? iteratedConnectionPoint = schIterator.FirstSchObject() as ISch_HarnessLayoutConnectionPoint;

                    while (iteratedConnectionPoint is not null)
                    {
                        int associatedObjectsCount = iteratedConnectionPoint.GetState_ConnectorsCount();
                        for (int i = 0; i < associatedObjectsCount; ++i)
                        {
                            if (!ReferenceEquals(iteratedConnectionPoint, this.connectionPoint) && string.Equals(iteratedConnectionPoint.GetState_Connector(i).GetState_UniqueId(), this.connector.GetState_UniqueId()))
                            {
                                yield return iteratedConnectionPoint.GetState_Text();
                            }
                        }
                        iteratedConnectionPoint = schIterator.NextSchObject() as ISch_HarnessLayoutConnectionPoint;
                    }
                }
                finally
                {
                    Document.SchIterator_Destroy(ref schIterator);
                }
            }
        }
    }
}
