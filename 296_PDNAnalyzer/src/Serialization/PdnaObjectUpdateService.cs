/*
 * Maps objects rebuilt from saved data onto the nets and components held by this instance. Each
 * lookup tries the unique ID first and then a readable key, accepting a candidate only when
 * exactly one object matches. Ambiguous or missing objects therefore resolve to null. The public
 * Update methods overwrite the caller's reference with that result; ComponentObjectData calls
 * UpdateComponentObject while rebuilding components.
 */
using System.Collections.Generic;
using System.Linq;
using PDNA.DataModel;

namespace PDNAnalyzer.Serialization
{
    internal class PdnaObjectUpdateService : IPdnaObjectUpdateService
    {
        private IEnumerable<NetObject> nets;
        private IEnumerable<ComponentObject> components;

        public PdnaObjectUpdateService(IEnumerable<NetObject> nets, IEnumerable<ComponentObject> components)
        {
            this.nets = nets;
            this.components = components;
        }

        /// <summary>
        /// Returns the first object with the ID, or null when none has it.
        /// </summary>
        private T FindObjectById<T>(IEnumerable<T> collection, string uniqueID)
            where T : PdnaObjectBase
        {
            var findObject = collection.FirstOrDefault(x => x.UniqueID == uniqueID);
            if (findObject != null)
            {
                return findObject;
            }
            return default;
        }

        private PinObject FindPinObject(string componentID, string pinID)
        {
            var component = FindComponentObject(componentID);
            if (component != null)
            {
                return component.GetPins().FirstOrDefault(x => x.UniqueID == pinID);
            }
            return null;
        }

        private ComponentObject FindComponentObject(string id)
        {
            return FindObjectById(components, id);
        }

        private NetObject FindNetObject(string id)
        {
            return FindObjectById(nets, id);
        }

        /// <summary>
        /// A net is accepted by unique ID only if exactly one net has that ID, and then by name
        /// under the same rule, so two nets sharing a name give null.
        /// </summary>
        private NetObject FindNetObject(NetObject net)
        {
            var netsFound = nets.Where(x => x.UniqueID == net.UniqueID);
            if (netsFound.Count() == 1)
            {
                return netsFound.First();
            }
            netsFound = nets.Where(x => x.Name == net.Name);
            if (netsFound.Count() == 1)
            {
                return netsFound.First();
            }
            return null;
        }

        /// <summary>
        /// Pins are searched only inside the resolved board component. When more than one pin has
        /// the designator, the matches are narrowed by exact X and Y. For example, two pins named
        /// "1" at different positions resolve by position, but a single designator match is taken
        /// without checking position.
        /// </summary>
        private PinObject FindPinObject(ComponentObject componentObject, PinObject pin)
        {
            var component = FindComponentObject(componentObject);
            if (component != null)
            {
                var pins = component.GetPins();
                var pinsFound = pins.Where(x => x.UniqueID == pin.UniqueID);
                if (pinsFound.Count() == 1)
                {
                    return pinsFound.First();
                }
                pinsFound = pins.Where(x => x.Designator == pin.Designator);
                if (pinsFound.Count() == 1)
                {
                    return pinsFound.First();
                }
                if (pinsFound.Count() > 1)
                {
                    pinsFound = pinsFound.Where(x => x.X == pin.X && x.Y == pin.Y);
                    if (pinsFound.Count() == 1)
                    {
                        return pinsFound.First();
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Uses the same ID-then-designator rule as for nets, and a null component gives null.
        /// </summary>
        private ComponentObject FindComponentObject(ComponentObject component)
        {
            if (component == null)
            {
                return null;
            }
            var netsFound = components.Where(x => x.UniqueID == component.UniqueID);
            if (netsFound.Count() == 1)
            {
                return netsFound.First();
            }
            netsFound = components.Where(x => x.Designator == component.Designator);
            if (netsFound.Count() == 1)
            {
                return netsFound.First();
            }
            return null;
        }

        /// <summary>
        /// The reference may become null when no single component matches.
        /// </summary>
        public void UpdateComponentObject(ref ComponentObject component)
        {
            component = FindComponentObject(component);
        }

        public void UpdateNetObject(ref NetObject netObject)
        {
            netObject = FindNetObject(netObject);
        }

        /// <summary>
        /// The pin is resolved through its own Component reference, so that component must already
        /// be set.
        /// </summary>
        public void UpdatePinObject(ref PinObject pinObject)
        {
            pinObject = FindPinObject(pinObject.Component, pinObject);
        }

    }
}
