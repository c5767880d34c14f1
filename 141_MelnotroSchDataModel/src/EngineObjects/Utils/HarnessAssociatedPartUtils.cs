/*
 * Builds harness associated parts and cavity items and attaches them to their owners. Every public
 * add or set call goes through PreparePart. PreparePart replicates the part it is given; when it
 * is given none, it lets the user pick a library symbol and builds a harness component from it.
 * The replica gets a new GUID unless the caller asks to keep its id, and it is linked back to its
 * owner. Associated parts go into the owner's AssociatedParts list and are registered with the
 * owner's document through CreateHandle. Cavity items only go into a per-type list, which is
 * created on demand in the owner's Cavities dictionary.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Harness;
using Melnotro.Sch.DataModel.EngineObjects.Interfaces;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.DataModel.Utils.Harness;
using Rt_Schematic;
using RT_ComponentSearch;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils
{
    public static class HarnessAssociatedPartUtils
    {
        private static ISch_HarnessComponent GetAssociatedPart()
        {
            // Returns null when the symbol browse reports no choice, so the callers' add or set
            // returns false.
            if (!ComponentLibraryUtils.BrowseSymbol(out var chosenComponent))
                return null;
            // Managed components are loaded by vault GUID, revision GUID and HRID.
            // Installed-library components are loaded by library identifier and design item id,
            // with an empty third key.
            var libraryKind = chosenComponent.IsManaged ? RT_Library.TLibIdentifierKind.cLibIdentifierKindManaged : RT_Library.TLibIdentifierKind.cLibIdentifierKindInstalledLibrary;

            // uses sch data model paradigm by loading and copying instead of directly returning a new ISchComponent
            var component = HarnessSaveLoadUtils.Instance.CreateAndLoadComponent(
                libraryKind,
                                    chosenComponent.IsManaged ? chosenComponent.ManagedComponent.VaultGUID : chosenComponent.LibraryComponent.LibraryIdentifier,
                                    chosenComponent.IsManaged ? chosenComponent.ManagedComponent.ItemRevision.GetGUID() : chosenComponent.LibraryComponent.DesignItemID,
                                    chosenComponent.IsManaged ? chosenComponent.ManagedComponent.ItemRevision.GetHRID() : string.Empty);
            
            // The `as` cast yields null if the factory returns a different type, so both branches
            // below tolerate a null target.
            var schComponent = ObjectsFactory.Instance.CreateObjectById(TObjectId.eHarnessComponent) as SchHarnessComponent;
            if (component != null)
            {
                component.I_CopyTo_ForgetOriginal(schComponent);
            }
            else
            {
                schComponent?.ApplyChosenComponentAsAssociatedPart(chosenComponent);
            }
            // can be not null by design -- just an associated part will be of dummy kind
            return schComponent;
        }

        private static string GenerateNewUniqueId() => Guid.NewGuid().ToString();

        private static ISchDataHarnessComponent PreparePart(ISch_HarnessComponent part, ISchDataObject partOwner,
            bool preserveId = false)
        {
            // A given part is never stored directly: a replica is stored, so the caller's object
            // is left unchanged. With no part, or a replica that is not an ISch_HarnessComponent,
            // the user is asked to choose one.
            part = part?.Replicate() as ISch_HarnessComponent ?? GetAssociatedPart();
            if (part == null)
                return null;

            // Null when the part has no data object. The unique id below is still set on the part,
            // but callers see null and return false.
            var dataPart = (part as IDataObjectOwner)?.GetDataObject() as ISchDataHarnessComponent;
            if (!preserveId)
                part.SetState_UniqueId(GenerateNewUniqueId());

            // The owner link is set only when the owner is an ISchDataObject and the part supports
            // an owner.
            if (partOwner != null && dataPart is ISchDataHarnessAssociatedPart associatedPart)
                associatedPart.SetAssociatedPartOwner(partOwner);

            return dataPart;
        }

        /// <summary>
        /// Appends the prepared part. The list is left unchanged when preparation fails, for
        /// example when the browse is cancelled.
        /// </summary>
        public static bool AddAssociatedPart(ISchDataHarnessAssociatedPartsOwner associatedPartsOwner,
            ISch_HarnessComponent part)
        {
            var dataPart = PreparePart(part, associatedPartsOwner as ISchDataObject);
            if (dataPart == null)
                return false;

            associatedPartsOwner.AssociatedParts.Add(dataPart);
            CreateHandle(associatedPartsOwner, dataPart);
            return true;
        }

        /// <summary>
        /// Overwrites the entry at index, which must be valid for AssociatedParts. The replaced
        /// part is not removed from the document here.
        /// </summary>
        public static bool SetAssociatedPart(ISchDataHarnessAssociatedPartsOwner associatedPartsOwner, int index,
            ISch_HarnessComponent part)
        {
            var dataPart = PreparePart(part, associatedPartsOwner as ISchDataObject);
            if (dataPart == null)
                return false;

            associatedPartsOwner.AssociatedParts[index] = dataPart;
            CreateHandle(associatedPartsOwner, dataPart);
            return true;
        }

        /// <summary>
        /// Registers the part with the owner's document. Does nothing when the owner is not a data
        /// object, is not contained in a SchDataDocument, or the part is not a SchDataObject.
        /// </summary>
        public static void CreateHandle(ISchDataHarnessAssociatedPartsOwner associatedPartsOwner,
            ISchDataHarnessComponent associatedPart)
        {
            if (!(associatedPartsOwner is ISchDataObject ownerObject))
                return;
            if (!(ownerObject.GetOwnerContainer() is SchDataDocument document))
                return;
            if (!(associatedPart is SchDataObject dataObject))
                return;

            document.AddObject(dataObject);
        }

        /// <summary>
        /// Unlike AddAssociatedPart, this does not call CreateHandle; the item only lands in the
        /// owner's per-type list.
        /// </summary>
        public static bool AddCavity(ISchDataHarnessCavitiesOwner cavitiesOwner, THarnessCavityPartType itemType,
            ISch_HarnessComponent item, bool preserveId)
        {
            var dataItem = PreparePart(item, cavitiesOwner as ISchDataObject, preserveId);
            if (dataItem == null)
                return false;

            GetCavitiesOfType(cavitiesOwner, itemType).Add(dataItem);
            return true;
        }

        /// <summary>
        /// Always gives the replacement a new id. The index refers to the list for itemType; if
        /// that list was just created empty, any index throws ArgumentOutOfRangeException.
        /// </summary>
        public static bool SetCavity(ISchDataHarnessCavitiesOwner cavitiesOwner, THarnessCavityPartType itemType,
            int index, ISch_HarnessComponent item)
        {
            var dataItem = PreparePart(item, cavitiesOwner as ISchDataObject);
            if (dataItem == null)
                return false;

            GetCavitiesOfType(cavitiesOwner, itemType)[index] = dataItem;
            return true;
        }

        private static List<ISchDataHarnessComponent> GetCavitiesOfType(ISchDataHarnessCavitiesOwner cavitiesOwner,
            THarnessCavityPartType itemType)
        {
            // A missing type gets an empty list that is stored in Cavities, so later calls reuse
            // it.
            if (!cavitiesOwner.Cavities.TryGetValue(itemType, out var cavities))
            {
                cavities = new List<ISchDataHarnessComponent>();
                cavitiesOwner.Cavities.Add(itemType, cavities);
            }

            return cavities;
        }

        /// <summary>
        /// Example: owner designator "J1", owner name "Conn", type hctOther and index 0 give
        /// "J1.Conn.Other.1".
        /// </summary>
        public static string BuildCavityDesignator(string ownerDesignator, string ownerName,
            THarnessCavityPartType itemType, int index)
            => $"{ownerDesignator}.{ownerName}.{BuildCavityDescriptor(itemType, index)}";

        /// <summary>
        /// Only hctOther uses the index, shown 1-based. Crimp, seal and plug return a fixed word
        /// whatever the index, and unrecognised types return "UnknownType".
        /// </summary>
        private static string BuildCavityDescriptor(THarnessCavityPartType cavityPartType, int index)
        {
            switch (cavityPartType)
            {
                case THarnessCavityPartType.hctCrimp:
                    return "Crimp";
                case THarnessCavityPartType.hctSeal:
                    return "Seal";
                case THarnessCavityPartType.hctPlug:
                    return "Plug";
                case THarnessCavityPartType.hctOther:
                    return $"Other.{index + 1}";
                default:
                    return "UnknownType";
            }
        }
    }
}
