/*
 * Shared base for pin-function modifications. It supplies pin-specific wrappers for the target and
 * associated objects, and a lookup that turns a component designator plus a pin designator into a
 * schematic pin through the SdmCacheData map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.Interfaces;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Adapters;
using Melnotro.Sch.Compilation.AdaptersUtils;
using RT_Workspace;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.Compilation.Synchronization.Modifications.System
{
    public abstract class SdmModification_PinFunction : SdmModification
    {
        protected SdmModification_PinFunction(Melnotro.Edp.Interfaces.SystemDataModelInterfaces.SdmModificationKind kind, IDMObject baseObject, IDMObject? associatedBaseObject = null, Func<IEnumerable<IDMObject>>? baseObjectsAllowedForAssociationFunc = null)
            : base(kind, baseObject, associatedBaseObject, baseObjectsAllowedForAssociationFunc)
        {
        }

        /// <summary>
        /// Returns null with errorMessage set when the designator is not cached or no pin number
        /// matches. Returns null with errorMessage left null when the matching pin's document
        /// cannot be loaded or its source owner is not an ISchPin.
        /// </summary>
        protected static ISchPin? FindPinByComponentRefDesAndPinDesignator(string componentRefDesignator, string pinDesignator, SdmCacheData cacheData, out string? errorMessage)
        {
            errorMessage = null;

            if (!cacheData.RefDesignatorToComponent.TryGetValue(componentRefDesignator, out IComponent? implementedSystemDesignatorComponent))
            {
                errorMessage = string.Format(Resources.UnableToFindComponentImplementingRelatedHardwareComponentMsg, componentRefDesignator);
                return null;
            }

            foreach (var pinAdapter in UDMUtils.GetObjects<INetItem>(implementedSystemDesignatorComponent.DM_PinCount(), implementedSystemDesignatorComponent.DM_Pins).OfType<NetItemPinAdapter>())
            {
                // Pin numbers compare without case, and the first match decides the result; later
                // pins are never examined.
                if (!pinAdapter.DM_PinNumber().EqualsIgnoreCase(pinDesignator))
                    continue;

                var pinDocument = pinAdapter.DM_OwnerDocument();
                if (!pinDocument.DM_DocumentIsLoaded() && !pinDocument.DM_LoadDocument())
                    return null;

                return pinAdapter.GetSourceObject().GetOwner() as ISchPin;
            }

            errorMessage = string.Format(Resources.UnableToFindPinWithMatchingDesignatorMsg, pinDesignator);
            return null;
        }

        /// <summary>
        /// Targets are described by pin function, while associated objects are described by pin
        /// designator and owner.
        /// </summary>
        protected override SdmModificationObject CreateObject(IDMObject baseObject) => new SdmModificationPinObject(baseObject);

        protected override SdmModificationObject CreateModificationObject(IDMObject associatedObject) => new SdmModificationPinModificationObject(associatedObject);
    }
}
