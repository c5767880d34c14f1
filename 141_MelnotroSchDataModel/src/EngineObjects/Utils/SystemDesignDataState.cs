using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Collections;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.DataModel.EngineObjects.Harness;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils
{
    /// <summary>
    /// This class is used to restore original connections of the component after update.
    /// Component data from library first is written to an object that does not have connections.
    /// Then the object replaces all of its data with the one from the original object.
    /// Since the object does not have connections to its SystemDesignUniqueId parameter at that moment some connections can be broken.
    /// To restore original connections the object has to include a SystemDesignDataState that has SystemDesignUniqueId parameter and map of pin info to Action list.
    /// After update the object has in its state all connections restored so we can just replace a SystemDesignUniqueId parameter and call all actions in a map.
    /// </summary>
    public class SystemDesignDataState
    {
        private ISchParameter SystemDesignUniqueIdParameter { get; }

        private MultiMapFast<PinInfo, Action<string>> PinInfoToSchLogicalSignalsUpdateActionsMap { get; }

        private SystemDesignDataState(ISchParameter systemDesignUniqueIdParameter, MultiMapFast<PinInfo, Action<string>> pinInfoToSchLogicalSignalsUpdateActionsMap)
        {
            SystemDesignUniqueIdParameter = systemDesignUniqueIdParameter;
            PinInfoToSchLogicalSignalsUpdateActionsMap = pinInfoToSchLogicalSignalsUpdateActionsMap;
        }

        /// <summary>
        /// Returns null for anything but a harness component or one without a SystemDesignUniqueId
        /// parameter, so callers must check for null before restoring.
        /// </summary>
        public static SystemDesignDataState CreateIfRequired(SchComponent schComponent)
        {
            if (!(schComponent is SchHarnessComponent schHarnessComponent))
            {
                return null;
            }

            ISchParameter systemDesignUniqueIdParameter = schHarnessComponent.GetState_ParameterByName("SystemDesignUniqueId");
            if (systemDesignUniqueIdParameter is null)
            {
                return null;
            }

            MultiMapFast<PinInfo, Action<string>> map = new MultiMapFast<PinInfo, Action<string>>();
            // The signal list is materialised once because it is walked again for every pin.
            List<ISchHarnessLogicalSignal> schLogicalSignals = HarnessUtils.GetAssociatedLogicalSignals(schHarnessComponent).ToList();
            foreach (var pin in schHarnessComponent.DataObject.GetObjects<ISchHarnessPin>())
            {
                PinInfo pinInfo = new PinInfo(pin);
                string pinUniqueId = pin.GetState_UniqueId();
                foreach (var schLogicalSignal in schLogicalSignals)
                {
                    if (string.Equals(pinUniqueId, schLogicalSignal.GetState_Connection1Pin()))
                    {
                        // Each action captures the signal and, when it runs, keeps the signal's
                        // current connection-1 component and rewrites only the pin id.
                        map.Add(pinInfo, uId => schLogicalSignal.SetState_Connection1(schLogicalSignal.GetState_Connection1Comp(), uId));
                    }

                    // This is a separate check, not an else, so a signal whose two ends both name
                    // this pin gets two actions.
                    if (string.Equals(pinUniqueId, schLogicalSignal.GetState_Connection2Pin()))
                    {
                        map.Add(pinInfo, uId => schLogicalSignal.SetState_Connection2(schLogicalSignal.GetState_Connection2Comp(), uId));
                    }
                }
            }

            return new SystemDesignDataState(systemDesignUniqueIdParameter, map);
        }

        /// <summary>
        /// Must run on the updated component. Actions are looked up by PinInfo rather than unique
        /// id, because the library update can change pin ids.
        /// </summary>
        public void RestoreAfterUpdateFromLibrary(SchComponent schComponent)
        {
            if (!(schComponent is SchHarnessComponent schHarnessComponent))
            {
                return;
            }

            // Adds back a copy of the saved parameter only when the update dropped it, so an
            // existing one is never duplicated.
            if (schHarnessComponent.GetState_ParameterByName("SystemDesignUniqueId") is null)
            {
                schHarnessComponent.AddContainedObject(SystemDesignUniqueIdParameter.I_Replicate_ForgetOriginal());
            }

            foreach (var pin in schHarnessComponent.DataObject.GetObjects<ISchHarnessPin>())
            {
                if (PinInfoToSchLogicalSignalsUpdateActionsMap.TryGetValue(new PinInfo(pin), out IEnumerable<Action<string>> schLogicalSignalUpdateActions))
                {
                    // The pin's id after the update is passed to each action, so the signals now
                    // point at the new pin ids.
                    string pinUniqueId = pin.GetState_UniqueId();
                    schLogicalSignalUpdateActions.ForEach(schLogicalSignalUpdateAction => schLogicalSignalUpdateAction.Invoke(pinUniqueId));
                }
            }
        }
    }
}
