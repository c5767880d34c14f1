/*
 * A view model for a schematic electronics-system-design document that passes all its services
 * unchanged to the template document base class. It exposes the base's stored data objects as a
 * typed sequence. Reading casts the stored collection, and writing replaces it and raises a change
 * notification.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using Melnotro.Designer.InteractiveProperties.Common;
using Melnotro.Designer.InteractiveProperties.Contracts;
using Melnotro.Designer.InteractiveProperties.Providers.ESD.DataModel;
using InteractiveProperties.Providers.ESD.Views.Properties;
using Melnotro.Designer.InteractiveProperties.Providers.SCH.DataModel.Services;
using Melnotro.Designer.InteractiveProperties.Providers.SCH.Views;
using Melnotro.Designer.InteractiveProperties.Views;
using Melnotro.Edp.Interfaces.DataHelpers;

namespace Melnotro.Designer.InteractiveProperties.Providers.ESD.Views
{
    public class SchElectronicsSystemDesignDocumentViewModel : SchDocumentWithTemplateViewModel
    {        

        public ObservableCollection<MenuItem> AddCommands { get; }

        public SchElectronicsSystemDesignDocumentViewModel(IColorService colorService, IVaultHelperService vaultHelperService,
            INavigationSchService navigationSchService, ISettingsService settingsService, IAnalyticsService analyticsService)
            : base(colorService, vaultHelperService, navigationSchService, settingsService, analyticsService)
        {
        }

        [ViewGeneratorIgnore]
        public override Type DataObjectType => typeof(SchElectronicsSystemDesignDocumentDataObject);

        [ViewGeneratorIgnore]
        public IEnumerable<SchElectronicsSystemDesignDocumentDataObject> DataObjects
        {
            // Cast is lazy, so an element of another type throws only when enumerated; a null
            // stored collection yields null.
            get => base.DataObjectsInternal?.Cast<SchElectronicsSystemDesignDocumentDataObject>();
            set
            {
                // Comparing references skips the reassignment and notification when the same
                // instance is set again, even if its contents changed.
                if ((object)base.DataObjectsInternal == (object)value)
                {
                    return;
                }

                base.DataObjectsInternal = value;
                // The notification names the typed property, so bindings to DataObjects refresh.
                OnPropertyChanged(nameof(DataObjects));
            }
        }

        [ViewGeneratorIgnore]
        public override string DataObjectTypeDisplayName => Resources.DocumentOptionsText;
    }
}
