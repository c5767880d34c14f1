/*
 * Extension helpers that read a component definition's model choices and a schematic component's
 * pins. The model-choice methods are lazy iterators, so the definition is walked only when the
 * caller enumerates them. GetPins walks the component at once and returns a finished list.
 */
using System.Collections.Generic;
using System.Linq;
using Rt_ComponentLibrary;
using Rt_Schematic;
using SCH;

namespace Melnotro.PinsPanel.Infrastructure
{
    public static class Extension
    {
        /// <summary>
        /// Yields only choices whose required model kind matches one of modelKinds, ignoring case.
        /// With no kinds given nothing is yielded, since Any over an empty array is false.
        /// </summary>
        public static IEnumerable<IModelChoice> GetModelChoices(this IComponentDefinition component, params string[] modelKinds)
        {
            var allModelChoices = component.ModelChoices();
            for (int i = 0; i < allModelChoices.Count(); i++)
            {
                var modelChoice = allModelChoices.Get(i);
                var reqModel = modelChoice.GetRequiredModel();

                if (modelKinds.Any(kind => string.Equals(reqModel.GetModelKind(), kind, System.StringComparison.OrdinalIgnoreCase)))
                {
                    yield return modelChoice;
                }
            }
        }

        public static IEnumerable<IModelChoice> GetModelChoices(this IComponentDefinition component)
        {
            var allModelChoices = component.ModelChoices();
            for (int i = 0; i < allModelChoices.Count(); i++)
            {
                yield return allModelChoices.Get(i);
            }
        }

        /// <summary>
        /// Collects only first-level pins whose owner display mode equals the component's current
        /// display mode, so pins of other display modes are left out. Returns an empty list if no
        /// iterator can be created, and the iterator is destroyed even if the walk throws.
        /// </summary>
        public static List<ISch_Pin> GetPins(this ISch_Component component)
        {
            var pins = new List<ISch_Pin>();

            ISch_Iterator pinsIterator = component.SchIterator_Create() as ISch_Iterator;
            if (pinsIterator == null)
            {
                return pins;
            }

            try
            {
                Rt_Schematic.TObjectSet objectSet = new Rt_Schematic.TObjectSet(Rt_Schematic.TObjectId.ePin);
                pinsIterator.AddFilter_ObjectSet(ref objectSet);
                pinsIterator.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);

                ISch_Pin pin = pinsIterator.FirstSchObject() as ISch_Pin;
                while (pin != null)
                {
                    if (pin.GetState_OwnerPartDisplayMode() == component.GetState_DisplayMode())
                    {
                        pins.Add(pin);
                    }
                    pin = pinsIterator.NextSchObject() as ISch_Pin;
                }
            }
            finally
            {
                component.SchIterator_Destroy(ref pinsIterator);
            }

            return pins;
        }
    }
}
