/*
 * Decides which mate properties the panel shows and whether they can be edited. Offset and
 * rotation visibility follow the current mate type: a pipe-separated list of allowed mate type
 * names is passed to MateTypeToVisibilityConverter.IsVisible. Editability ignores the property
 * name and depends only on the system feature check. A mate type change re-evaluates visibility
 * and enabled state of the dependent properties, and SetInitialState runs that same refresh once.
 */
using System;
using Melnotro.Designer.InteractiveProperties.Providers.MBA.Converters;
using Melnotro.Designer.InteractiveProperties.Providers.MBA.Views;
using Melnotro.Designer.InteractiveProperties.Views;
using RT_MBA.Types;
using Enum = System.Enum;

namespace InteractiveProperties.Providers.MBA.Views.Behaviors
{
    public class MbaIsLinkedPropertyEditableBehavior : BaseBehavior<MbaMateViewModel>
    {
        private readonly RT_ProductFeatureInterfaces.ISystemFeatures systemFeatures;
        public MbaIsLinkedPropertyEditableBehavior(BaseViewModel viewModel, RT_ProductFeatureInterfaces.ISystemFeatures systemFeatures) : base(viewModel)
        {
            this.systemFeatures = systemFeatures;
        }

        private readonly MateTypeToVisibilityConverter converter = new MateTypeToVisibilityConverter();

        /// <summary>
        /// Every property name gets the same answer: all are read-only while
        /// SystemLevelDesignViewOnly reports true.
        /// </summary>
        public override bool GetPropertyEnabled(string propertyName)
        {
            return !systemFeatures.SystemLevelDesignViewOnly();
        }

        public override bool GetPropertyVisible(string propertyName)
        {
            switch (propertyName)
            {
                case nameof(ViewModel.XOffset):
                case nameof(ViewModel.YOffset):
                    // X and Y offsets show only for mtAuto or mtConcentric; with mtParallel, for
                    // example, IsVisible sees Collapsed and they are hidden.
                    return converter.IsVisible(ViewModel.MateType, $"{TMBAMateType.mtAuto}|{TMBAMateType.mtConcentric}");
                case nameof(ViewModel.ZOffset):
                    return converter.IsVisible(ViewModel.MateType, $"{TMBAMateType.mtAuto}|{TMBAMateType.mtParallel}");
                case nameof(ViewModel.Rotation):
                    // Rotation shows only for mtAuto.
                    return converter.IsVisible(ViewModel.MateType, $"{TMBAMateType.mtAuto}");
            }

            // Any property not listed above is always visible.
            return true;
        }

        public override void UpdateDependentProperties(string propertyName)
        {
            bool isMateTypeChanged = propertyName == nameof(ViewModel.MateType);
            // Only a MateType change triggers the refresh; any other property name does nothing.
            if (isMateTypeChanged)
            {
                    UpdatePropertyVisible(nameof(ViewModel.XOffset));
                    UpdatePropertyVisible(nameof(ViewModel.YOffset));
                    UpdatePropertyVisible(nameof(ViewModel.ZOffset));
                    UpdatePropertyVisible(nameof(ViewModel.Rotation));
                    UpdatePropertyEnabled(nameof(ViewModel.XOffset));
                    UpdatePropertyEnabled(nameof(ViewModel.YOffset));
                    UpdatePropertyEnabled(nameof(ViewModel.ZOffset));
                    UpdatePropertyEnabled(nameof(ViewModel.Rotation));

                    // MateOrientation only has its enabled state refreshed here, never its
                    // visibility.
                    UpdatePropertyEnabled(nameof(ViewModel.MateOrientation));
            }
        }
        public override void SetInitialState()
        {
            // Enables MateType itself, then reuses the change path so the first display matches
            // the current mate type.
            UpdatePropertyEnabled(nameof(ViewModel.MateType));
            UpdateDependentProperties(nameof(ViewModel.MateType));
        }
    }
}
