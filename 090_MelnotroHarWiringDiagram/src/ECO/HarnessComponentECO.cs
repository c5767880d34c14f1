using System;
using Melnotro.Edp.Interfaces;
using Melnotro.Har.Base.ECO;
using Melnotro.Har.Base.Utils;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.Objects.Container.Harness;
using Melnotro.Sch.DataModel.Utils.Harness;
using Melnotro.Tx.Logging.Extensions;

using NLog;

using RT_ClientServerInterface;
using RT_Library;
using RT_SchDataModel;
using RT_Workspace;

using Rt_Schematic;

using SCHInterfaces;

namespace Melnotro.Har.WiringDiagram.ECO
{
    /// <summary>
    /// Provides Engineering Change Order (ECO) operations for Harness Components in a WiringDiagram.
    /// Handles mode-based object modification, addition, and removal within the harness context.
    /// </summary>
    public sealed class HarnessComponentECO : HarnessComponentECOBase
    {
        private readonly Func<ObjectPositioner> objectPositionerProvider;

        /// <summary>
        /// Represents an engineering change order (ECO) for harness components within a schematic document.
        /// </summary>
        public HarnessComponentECO(ISchDocument document, IRobotManager robotManager, Action<string, TErrorLevel> addMessage, Func<ObjectPositioner> objectPositionerProvider)
            : base(document, robotManager, addMessage)
        {
            this.objectPositionerProvider = objectPositionerProvider
                ?? throw new ArgumentNullException("objectPositionerProvider");
        }

        /// <summary>
        /// Adds a harness object to the ECO, depending on the specified mode and reference part.
        /// Handles restricted and disabled modes by registering with an object positioner or validating attributes,
        /// and processes standard additions via harness component integration.
        /// </summary>
        /// <param name="mode">The current ECO mode (Normal, Restricted, or Disabled) determining the operational context.</param>
        /// <param name="referencePart">The part or component to be added, which must be valid and non-null.</param>
        /// <returns>True if the object was successfully added under the specified mode; otherwise, false.</returns>
        /// <exception cref="ArgumentOutOfRangeException">Thrown if the mode is not one of the recognized TECO_Mode values.</exception>
        public bool AddObject(TECO_Mode mode, IPart referencePart)
        {
            switch (mode)
            {
                case TECO_Mode.eECO_ValidateAction:
                    TLibIdentifierKind libraryType = default;
                    string? libraryReference = null;
                    string? libraryPath = null;

                    if (!GetComponentLibraryData(referencePart, ref libraryType, ref libraryReference, ref libraryPath))
                    {
                        return false;
                    }

                    // Restricted mode only checks that library data resolves and queues the part
                    // id for later placement; no harness component is created here.
                    objectPositionerProvider().RegisterObjectToPlace(referencePart.DM_UniqueId());
                    return true;
                case TECO_Mode.eECO_CheckSupportForAction:
                    // Disabled mode accepts the addition without any check or change to the
                    // document.
                    return true;
                case TECO_Mode.eECO_PerformAction:
                    return AddHarnessComponent(referencePart);
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        /// <summary>
        /// Removes a harness object based on the specified ECO mode and reference part.
        /// </summary>
        /// <param name="mode">The current ECO mode determining how the object is handled.</param>
        /// <param name="referencePart">The part associated with the object to be removed.</param>
        /// <returns>True if the object was successfully removed in the specified mode; otherwise, false.</returns>
        /// <exception cref="ArgumentOutOfRangeException">Thrown if the mode is not one of the defined TECO modes.</exception>
        public bool RemoveObject(TECO_Mode mode, IPart referencePart)
        {
            switch (mode)
            {
                case TECO_Mode.eECO_ValidateAction:
                    // Restricted and disabled modes report success without looking for a matching
                    // harness component.
                    return true;
                case TECO_Mode.eECO_CheckSupportForAction:
                    return true;
                case TECO_Mode.eECO_PerformAction:
                    return RemoveHarnessComponent(referencePart);
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }
        /// <summary>
        /// Removes the first matching harness component associated with the specified part from the schematic document.
        /// </summary>
        /// <param name="referencePart">The part for which to remove the associated harness component.</param>
        /// <returns>True if a harness component was found and removed; otherwise, false.</returns>
        private bool RemoveHarnessComponent(IPart referencePart)
        {
            var component = FindFirstHarnessComponent(referencePart);
            if (component == null)
            {
                return false;
            }

            Document.I_UnRegisterFromDocument(component);
            Document.GraphicallyInvalidate();

            return true;
        }
        /// <summary>
        /// Finds the first harness component in the current document whose unique identifier matches the specified part's unique ID name.
        /// </summary>
        /// <param name="referencePart">The part whose unique identifier is used to identify the corresponding harness component.</param>
        /// <returns>The first matching <see cref="ISchHarnessComponent"/>, or <c>null</c> if no match is found.</returns>
        private ISchHarnessComponent? FindFirstHarnessComponent(IPart referencePart)
        {
            // Only direct children of the document are searched, so harness components nested
            // deeper are never found.
            var harnessComponents = SchIterator.GetObjects<ISchHarnessComponent>(Document, TLookupDepth.eLookupFirstLevel, TObjectId.eHarnessComponent);
            string uniqueId = referencePart.DM_UniqueIdName();

            foreach (var component in harnessComponents)
            {
                // The match is an ordinal, case-sensitive comparison against the part's unique id
                // name; with several matches only the first in iteration order is returned.
                if (string.Equals(component.GetState_UniqueId(), uniqueId))
                {
                    return component;
                }
            }

            return null;
        }

        private bool AddHarnessComponent(IPart referencePart)
        {
            TLibIdentifierKind libraryType = default;
            string? libraryReference = null;
            string? libraryPath = null;
            // Both restricted and normal modes share this library lookup, so a part that passes
            // the restricted check should also resolve here.
            if (!base.GetComponentLibraryData(referencePart, ref libraryType, ref libraryReference, ref libraryPath))
            {
                return false;
            }

            // An empty string is passed as the last argument; a null result means the library
            // component could not be created and nothing is placed.
            var libraryComponent = HarnessSaveLoadUtils.Instance.CreateAndLoadComponent(libraryType, libraryReference, libraryPath, string.Empty);
            if (libraryComponent == null)
            {
                return false;
            }

            // The design item id is only set when harness sourcing is enabled and the part carries
            // an item GUID; otherwise the component keeps whatever the library gave it.
            if (FeaturesHelper.IsHarnessSourceEnabled() && referencePart is IPartProperties myPartProperties &&
                !string.IsNullOrEmpty(myPartProperties.DM_ItemGUID()))
            {
                string designItemId = GetRevisionHRID(myPartProperties.DM_VaultGUID(), myPartProperties.DM_RevisionGUID());
                libraryComponent.SetState_DesignItemId(designItemId);
            }

            PlaceComponent(libraryComponent, referencePart);
            return true;
        }

        private void PlaceComponent(ISchComponent libraryComponent, IPart referencePart)
        {
            if (libraryComponent == null)
            {
                return;
            }

            //Get new HarnessComponent 
            var component = ObjectsFactory.Instance.GetGlobalObject(TObjectId.eHarnessComponent,
                Document.GetState_UnitSystem(), 0) as ISchHarnessComponent;
            if (component == null)
            {
                return;
            }

            // The factory returns a shared global object, so a replica is taken and that replica,
            // not the global instance, is filled and registered.
            var newObject = component.I_Replicate_ForgetOriginal() as ISchHarnessComponent;

            if (newObject == null)
            {
                return;
            }

            //Load HarnessComponent Cache data
            libraryComponent.I_CopyTo_ForgetOriginal(newObject);

            //Get new position
            (int X, int Y) newPosition = objectPositionerProvider().GetNextPosition();

            newObject.MoveToXY(newPosition.X, newPosition.Y);
            // Size is recomputed after the library data is copied in and the object is moved, so
            // it reflects the loaded content.
            newObject.SetState_xSizeySize();

            // designator of part is supposed to be the same as for the harness
            newObject.GetState_Designator().SetState_Text(referencePart.DM_LogicalDesignator());
            newObject.GetState_Comment().SetState_Text(referencePart.DM_Comment());
            // This hidden parameter is the link other lookups use to find the harness object for a
            // system design part; library and database synchronisation are turned off so it is not
            // overwritten.
            var newParameter = newObject.AddParameter(TParameterType.eParameterType_String, "SystemDesignUniqueId", referencePart.DM_UniqueIdName());
            newParameter.SetState_IsHidden(true);
            newParameter.SetState_AllowLibrarySynchronize(false);
            newParameter.SetState_AllowDatabaseSynchronize(false);

            // Registration comes last, after every property is set, so the document never holds a
            // half-filled component.
            Document.I_RegisterInDocument(newObject);
            Document.GraphicallyInvalidate();
        }

        #region Change Harness Part

        /// <summary>
        /// New reference and new system design id changes are always supported here; other kinds
        /// fall back to the base rules.
        /// </summary>
        protected override bool ChangeHarnessComponent_CheckSupport(TModificationKind kind, IPart partToChange, IDMObject referenceObject, IUpdateParameterOptions updateParameterOptions)
        {
            switch (kind)
            {
                case TModificationKind.eModification_ChangeComponentDesignator:
                    return true;
                case TModificationKind.MK_NewSystemDesignId:
                    return true;
                default:
                    return base.ChangeHarnessComponent_CheckSupport(kind, partToChange, referenceObject, updateParameterOptions);
            }
        }

        protected override bool ChangeHarnessComponent_Validate(TModificationKind kind, IPart partToChange, IDMObject referenceObject, IUpdateParameterOptions updateParameterOptions)
        {
            switch (kind)
            {
                case TModificationKind.eModification_ChangeComponentDesignator:
                    return true;
                case TModificationKind.MK_NewSystemDesignId:
                    return true;
                default:
                    return base.ChangeHarnessComponent_Validate(kind, partToChange, referenceObject, updateParameterOptions);
            }
        }

        protected override bool ChangeHarnessComponent_Perform(TModificationKind kind, IPart partToChange, IDMObject referenceObject, IUpdateParameterOptions updateParameterOptions)
        {
            // The system design id parameter is written before any kind-specific change, so a
            // failure to reach the library component aborts every kind, including those handled by
            // the base class.
            if (!ChangeHarnessComponent_Perform_AddOrUpdateSystemDesignId(partToChange, referenceObject))
            {
                return false;
            }

            switch (kind)
            {
                case TModificationKind.eModification_ChangeComponentDesignator:
                    return ChangeHarnessComponent_Perform_ChangeComponentDesignator(partToChange, referenceObject);
                case TModificationKind.MK_NewSystemDesignId:
                    //Overwrite happens in base and will be applied as needed since PhysId has already been changed
                    return base.ChangeHarnessComponent_Perform(kind, partToChange, referenceObject, updateParameterOptions);
                default:
                    return base.ChangeHarnessComponent_Perform(kind, partToChange, referenceObject, updateParameterOptions);
            }
        }

        private bool ChangeHarnessComponent_Perform_AddOrUpdateSystemDesignId(IPart partToChange, IDMObject referenceObject)
        {
            using var unifiedDataModelWrapper = GetUnifiedDataModelWrapper(partToChange);
            var unifiedDataModel = unifiedDataModelWrapper.Value;
            if (unifiedDataModel == null || !unifiedDataModel.SupportsInterface(partToChange.DM_SchHandle(), out var libComponentObj))
            {
                return false;
            }

            if (!(libComponentObj is ISchComponent libComponent) || !(referenceObject is IPart referencePart))
            {
                return false;
            }

            // The end message is sent in the finally block so every begin message is matched even
            // if a parameter call throws.
            RobotManager.BroadcastBeginModifyMessage(libComponent);
            try
            {
                var parameter = libComponent.GetState_ParameterByName("SystemDesignUniqueId");
                // An existing parameter is updated in place rather than added again, so the
                // component never holds two parameters with this name.
                if (parameter != null)
                {
                    parameter.SetState_Text(referencePart.DM_UniqueIdName());
                }
                else
                {
                    var newParameter = libComponent.AddParameter(TParameterType.eParameterType_String, "SystemDesignUniqueId", referencePart.DM_UniqueIdName());
                    newParameter.SetState_IsHidden(true);
                    newParameter.SetState_AllowLibrarySynchronize(false);
                    newParameter.SetState_AllowDatabaseSynchronize(false);
                }
            }
            finally
            {
                RobotManager.BroadcastEndModifyMessage(libComponent);
            }

            return true;
        }

        private bool ChangeHarnessComponent_Perform_ChangeComponentDesignator(IPart partToChange, IDMObject referenceObject)
        {
            if (!(referenceObject is IPart referencePart))
            {
                return false;
            }

            // The component is looked up by the part being changed, not the reference part,
            // because it still carries the old unique id.
            var component = FindFirstHarnessComponent(partToChange);
            if (component == null)
            {
                return false;
            }

            // Pre-change and changed messages bracket the designator edit; with no robot manager
            // the edit still happens, just without notification.
            RobotManager?.SendMessage(component, IntPtr.Zero, (ushort)SCHInterfaces.SchEventId.SCH_EV_BEGINMODIFY, IntPtr.Zero);
            //Designator
            component.GetState_Designator().SetState_Text(referencePart.DM_LogicalDesignator());
            RobotManager?.SendMessage(component, IntPtr.Zero, (ushort)SCHInterfaces.SchEventId.SCH_EV_ENDMODIFY, IntPtr.Zero);

            Document.GraphicallyInvalidate();
            return true;
        }
        #endregion
    }
}
