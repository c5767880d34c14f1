/*
 * Shared base for the Constraints Manager data objects, placing them in the DesignSpaceRules
 * domain that the factory registers. It forwards display units, zoom, sync, primitive selection,
 * overlay mode and document commands to the wrapped IDocumentEntity, raising property-changed
 * after writes. It also builds the flattened validation rows that the derived objects cache. Most
 * members return defaults or do nothing when the entity is missing; DisplayUnit,
 * SwitchToDialogView and ValidateDocument call through directly.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations;
using Melnotro.Data.Dimensional;
using Melnotro.Designer.InteractiveProperties.Contracts;
using Melnotro.Designer.InteractiveProperties.DataModel;
using InteractiveProperties.Providers.CM.DataModel.Wrappers;

namespace Melnotro.Designer.InteractiveProperties.Providers.CM.DataModel
{
    public abstract class BaseCmDataObject : BaseDataObject
    {
        protected BaseCmDataObject()
        { }

        protected BaseCmDataObject(object parentObject, IDataObjectHelper dataObjectHelper)
            : base(parentObject, dataObjectHelper)
        { }

        /// <summary>
        /// The factory registers Object-type data objects only when they report this domain.
        /// </summary>
        public override DataObjectDomain GetDomain()
        {
            return DataObjectDomain.DesignSpaceRules;
        }

        /// <summary>
        /// Null when the wrapped object is not an IDocumentEntity; derived classes narrow it
        /// further with their own casts.
        /// </summary>
        protected IDocumentEntity ParentObject => base.ParentObject as IDocumentEntity;

        public UnitSystem DisplayUnit
        {
            get { return ParentObject.UnitSystem; }
            set
            {
                ParentObject.UnitSystem = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Flattens the groups into one array in which each group wrapper is followed by its own
        /// child wrappers. For example, two groups with two and one children give five entries: G1,
        /// c1, c2, G2, c3. A null input gives an empty array.
        /// </summary>
        protected IValidationWrapper[] GetValidationConclusion(IGroupValidationEntity[] validationConclusion)
        {
            var result = new List<IValidationWrapper>();

            foreach (var groupColumn in validationConclusion ?? new IGroupValidationEntity[0])
            {
                List<ValidationWrapper> childrenValidations = new List<ValidationWrapper>();

                foreach (var childColumn in groupColumn.ChildrenValidations)
                {
                    // The lambda captures this iteration's childColumn, so each row navigates to
                    // its own rule.
                    ValidationWrapper childWrapper = new ValidationWrapper(childColumn, () =>
                    {
                        childColumn.NavigateToRule();
                    });

                    childrenValidations.Add(childWrapper);
                }

                // The group constructor links each child to this group and hides it, so the rows
                // start collapsed.
                ValidationWrapper groupWrapper = new ValidationWrapper(groupColumn, childrenValidations.ToArray());

                result.Add(groupWrapper);
                result.AddRange(childrenValidations);
            }

            return result.ToArray();
        }

        public void SwitchToDialogView()
        {
            ParentObject.SwitchToDialogView();
        }

        public void ValidateDocument()
        {
            ParentObject.ValidateDocument();
        }

        public bool ZoomSelected
        {
            get { return ParentObject?.ZoomSelected ?? false; }
            // With no entity, the setter neither stores the value nor raises a notification.
            set
            {
                if (ParentObject != null)
                {
                    ParentObject.ZoomSelected = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool IsSyncRequired => ParentObject?.IsSyncRequired ?? false;

        public void ExecuteSync()
        {
            ParentObject?.ExecuteSync();
        }

        public bool SelectPrimitives
        {
            get
            {
                if (ParentObject == null)
                    return false;

                return ParentObject.SelectPrimitives;
            }

            set
            {
                if (ParentObject == null)
                    return;

                ParentObject.SelectPrimitives = value;

                // Turning selection on also sets the Mask overlay flag; turning it off leaves the
                // overlay flags as they are.
                if (value == true)
                    ParentObject.IsMaskOverlay = true;

                OnPropertyChanged();
            }
        }

        public DeselectOverlayKind DeselectOverlayKind
        {
            get { return GetOverlayKind(); }
            set { SetOverlayKind(value); }
        }

        private void SetOverlayKind(DeselectOverlayKind value)
        {
            if (ParentObject == null)
                return;

            // Only the flag for the chosen kind is set true and the others are not touched here; a
            // value outside the three cases sets nothing but still notifies.
            switch (value)
            {
                case DeselectOverlayKind.Normal:
                    ParentObject.IsNormalOverlay = true;
                    break;
                case DeselectOverlayKind.Mask:
                    ParentObject.IsMaskOverlay = true;
                    break;
                case DeselectOverlayKind.Dim:
                    ParentObject.IsDimOverlay = true;
                    break;
            }

            OnPropertyChanged();
        }

        /// <summary>
        /// Checks Mask, then Normal, then Dim, so if both Normal and Dim are true the result is
        /// Normal; with no entity or no flag set it falls back to Mask.
        /// </summary>
        private DeselectOverlayKind GetOverlayKind()
        {
            if (ParentObject == null)
                return DeselectOverlayKind.Mask;

            if (ParentObject.IsMaskOverlay == true)
                return DeselectOverlayKind.Mask;

            if (ParentObject.IsNormalOverlay == true)
                return DeselectOverlayKind.Normal;

            if (ParentObject.IsDimOverlay == true)
                return DeselectOverlayKind.Dim;

            return DeselectOverlayKind.Mask;
        }
    }

    public enum DeselectOverlayKind
    {
        Normal,
        Mask,
        Dim
    }
}
