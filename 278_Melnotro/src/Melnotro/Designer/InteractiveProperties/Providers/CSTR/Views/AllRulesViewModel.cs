/*
 * Exposes the all-rules options of the selected constraint-manager objects to the properties panel
 * as three commands and a read-only expression list. Each command is created on first access and
 * forwards to the first data object only, doing nothing when there is none. Expressions goes
 * through the base class lookup on every read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Designer.InteractiveProperties.Contracts;
using Melnotro.Designer.InteractiveProperties.Providers.CSTR.DataModel;
using Melnotro.Designer.InteractiveProperties.Views;

namespace Melnotro.Designer.InteractiveProperties.Providers.CSTR.Views
{
    public class AllRulesViewModel : BaseCstrViewModel
    {
        #region Fields
        private ICommand openCustomScopeManagerCommand;
        private ICommand importCustomRulesCommand;
        private ICommand exportCustomRulesCommand;
        #endregion

        #region Properties
        public ICommand OpenCustomScopeManagerCommand
        {
            get { return openCustomScopeManagerCommand ??= new SimpleCommand(OpenCustomScopeManager); }
        }

        /// <summary>
        /// The commands act on this object alone, so with several objects selected only the first
        /// one is opened, imported into or exported from; null when DataObjects is null or empty.
        /// </summary>
        public AllRulesDataObject FirstObject => DataObjects?.FirstOrDefault();

        private void OpenCustomScopeManager()
        {
            FirstObject?.OpenCustomScopesManager();
        }

        public ICommand ImportCustomRulesCommand
        {
            get { return importCustomRulesCommand ??= new SimpleCommand(ImportCustomRules); }
        }

        private void ImportCustomRules()
        {
            FirstObject?.ImportCustomScopes();
        }


        public ICommand ExportCustomRulesCommand
        {
            get { return exportCustomRulesCommand ??= new SimpleCommand(ExportCustomRules); }
        }

        private void ExportCustomRules()
        {
            FirstObject?.ExportCustomScopes();
        }

        /// <summary>
        /// Not cached: every read calls GetExpressions again.
        /// </summary>
        public ICustomExpressionWrapper[] Expressions => GetExpressions();
        private ICustomExpressionWrapper[] GetExpressions()
        {
            // With no data objects the base lookup is skipped and an empty array is returned
            // instead of null.
            if (DataObjectsInternal == null)
                return System.Array.Empty<ICustomExpressionWrapper>();
            // The cast throws if the looked-up value is neither null nor an
            // ICustomExpressionWrapper array.
            return (ICustomExpressionWrapper[])GetDataObjectPropertyValue("Expressions");
        }
        #endregion

        #region Overrides - StrictlyTypedViewModel
        [ViewGeneratorIgnore]
        public override Type DataObjectType => typeof(AllRulesDataObject);

        /// <summary>
        /// Hides the base property with the concrete element type; Cast throws during enumeration
        /// if a stored object is not an AllRulesDataObject.
        /// </summary>
        [ViewGeneratorIgnore]
        public new IEnumerable<AllRulesDataObject> DataObjects
        {
            get => DataObjectsInternal?.Cast<AllRulesDataObject>();
            set
            {
                // Reference comparison, so assigning the same sequence again raises no change
                // notification.
                if (DataObjectsInternal == value)
                    return;

                DataObjectsInternal = value;
                OnPropertyChanged(nameof(DataObjects));
            }
        }

        [ViewGeneratorIgnore]
        public override string DataObjectTypeDisplayName => "All Rules options";
        #endregion
    }
}
