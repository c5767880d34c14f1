/*
 * Maintains cross-over markings on wires as wires are modified or registered, using one shared
 * CrossOverCalculator. Each handler clears the calculator's gathered wire sets and gathers the
 * wires around the affected wire. It then either removes cross-overs in the wires above it or
 * recalculates cross-overs for the wire itself. When the display preference is off, the wire's
 * cross-over array is reset instead. Cycle start and cycle end also clear the gathered sets, so
 * nothing gathered in one cycle carries into the next.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.ObjectDragger;
using Melnotro.Sch.Interfaces;
using SCHInterfaces;


namespace Melnotro.Sch.DataModel.EngineObjects.Utils.RobotManager
{
    public class RobotCrossOver : Robot
    {
        #region Fields

        /// <summary>
        /// Resolved from the IoC container on first use and then cached. The flag itself is read on
        /// every call, so a changed setting applies from the next event.
        /// </summary>
        private IPreferences preferences;
        private readonly CrossOverCalculator crossOverCalculator = new();

        #endregion

        #region Constructor

        public RobotCrossOver() : base(CrossOverRobotPriority, "CrossOverRobot")
        {
        }

        #endregion

        #region Methods

        private bool DisplayCrossOvers()
        {
            if (preferences is null)
            {
                preferences = IoCProvider.Resolve<IPreferences>();
            }

            return preferences.Get_DisplayCrossOvers();
        }

        /// <summary>
        /// At the start of a modify, only removal in the wires above is done; recalculation waits
        /// for end or cancel.
        /// </summary>
        public override void OnBeginModify(ref ISchEvent schEvent)
        {
            if (schEvent.GetSource() is not IWire wire)
            {
                return;
            }

            if (DisplayCrossOvers())
            {
                crossOverCalculator.ClearWiresAboveAndBelow();
                crossOverCalculator.GatherWiresAboveAndBelow(wire);
                crossOverCalculator.RemoveAppropriateCrossOversInWireAboves(wire);
            }
            else
            {
                wire.GetState_CrossOversArray().ResetAll();
            }
        }

        public override void OnEndModify(ref ISchEvent schEvent)
        {
            if (schEvent.GetSource() is not IWire wire)
            {
                return;
            }
            
            if (DisplayCrossOvers())
            {
                crossOverCalculator.ClearWiresAboveAndBelow();
                crossOverCalculator.GatherWiresAboveAndBelow(wire);
                crossOverCalculator.CalculateCrossOvers(wire);
            }
            else
            {
                wire.GetState_CrossOversArray().ResetAll();
            }
        }

        /// <summary>
        /// Cancel does the same as end-modify: it recalculates for the wire in its current state.
        /// </summary>
        public override void OnCancelModify(ref ISchEvent schEvent)
        {
            if (schEvent.GetSource() is not IWire wire)
            {
                return;
            }

            if (DisplayCrossOvers())
            {
                crossOverCalculator.ClearWiresAboveAndBelow();
                crossOverCalculator.GatherWiresAboveAndBelow(wire);
                crossOverCalculator.CalculateCrossOvers(wire);
            }
            else
            {
                wire.GetState_CrossOversArray().ResetAll();
            }
        }

        public override void OnPrimitiveRegistration(ref ISchEvent schEvent)
        {
            // Here the document is the event source and the wire arrives as the event parameter;
            // any other pairing is ignored.
            if (schEvent.GetSource() is not ISchDocument)
            {
                return;
            }
            
            if (schEvent.GetParameter() is not IWire wire)
            {
                return;
            }

            if (DisplayCrossOvers())
            {
                crossOverCalculator.ClearWiresAboveAndBelow();

                // A wire that reports being in a container is gathered around and recalculated.
                // Otherwise only the wires above it are gathered, and
                // RemoveAppropriateCrossOversInWireAboves runs for it.
                if (wire.GetState_IsInContainer())
                {
                    crossOverCalculator.GatherWiresAboveAndBelow(wire);
                    crossOverCalculator.CalculateCrossOvers(wire);
                }
                else
                {
                    crossOverCalculator.GatherWiresAboveDeletedWire(wire);
                    crossOverCalculator.RemoveAppropriateCrossOversInWireAboves(wire);
                }
            }
            else
            {
                wire.GetState_CrossOversArray().ResetAll();
            }
        }

        public override void OnCycleStart(ref ISchEvent schEvent)
        {
            crossOverCalculator.ClearWiresAboveAndBelow();
        }

        public override void OnCycleEnd(ref ISchEvent schEvent)
        {
            crossOverCalculator.ClearWiresAboveAndBelow();
        }

        #endregion
    }
}
