namespace Melnotro.Designer.InteractiveProperties.Providers.ESD.Views
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Melnotro.Designer.InteractiveProperties.Contracts.ViewModels;
    using Melnotro.Designer.InteractiveProperties.Providers.ESD.DataModel;
    using Melnotro.Designer.InteractiveProperties.Providers.SCH.Views;
    using Melnotro.Designer.InteractiveProperties.Views;

    /// <summary>
    /// An view model to edit or update functional text frame.
    /// </summary>
    public class SchFunctionalTextFrameViewModel : SchTextFrameViewModel
    {
        /// <summary>
        /// Gets data object type handling by this view model.
        /// </summary>
        [ViewGeneratorIgnore]
        public override Type DataObjectType => typeof(SchFunctionalTextFrameDataObject);

        /// <summary>
        /// Gets data set (collection of data objects).
        /// </summary>
        [ViewGeneratorIgnore]
        public new IEnumerable<SchFunctionalTextFrameDataObject> DataObjects
        {
            // The new modifier hides the base DataObjects. Code typed as the base class reaches
            // the base member, though both read the same DataObjectsInternal. Cast is lazy and
            // throws on a wrong element type only when enumerated.
            get => DataObjectsInternal?.Cast<SchFunctionalTextFrameDataObject>();
            set
            {
                // Reference comparison: reassigning the same instance raises no notification.
                if (DataObjectsInternal == value)
                {
                    return;
                }

                DataObjectsInternal = value;
                OnPropertyChanged(nameof(DataObjects));
            }
        }

        /// <summary>
        /// Gets the "types" of the displayed data object.
        /// </summary>
        [ViewGeneratorIgnore]
        public override string DataObjectTypeDisplayName => "Functional Text Frame";
    }
}
