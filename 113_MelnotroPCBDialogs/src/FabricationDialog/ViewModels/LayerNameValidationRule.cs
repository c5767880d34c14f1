/*
 * Acts as a WPF validation rule for a layer or file name typed into the fabrication tree. It first
 * checks uniqueness through TreeListDataHelper.ValidateNewLayerName, using the board, target
 * object, file kind and existing layers set on the rule. It then checks the file extension. A
 * failed extension check overrides the outcome and its message. A passing result carries an empty
 * message.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Controls;
using Melnotro.Common.Dialogs.FabricationDialog.Repositories;
using Melnotro.Common.Dialogs.Properties;

namespace Melnotro.PCB.Dialogs.FabricationDialog.ViewModels
{
    public class LayerNameValidationRule : ValidationRule
    {
        public IEnumerable<Basic.TV7_Layer> ExistingLayers { get; set; }
        public object TargetLayerObject { get; set; }
        public RT_GerberOutputs.TGerberFileKind TargetFileKind { get; set; }
        public IGerberSettingsRepository Repository { get; set; }

        #region Overrides of ValidationRule

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var layerName = value as string;
            // Repository is dereferenced here with no null check, so it must be set before the
            // binding runs validation.
            var isValid = TreeListDataHelper.ValidateNewLayerName(Repository, Repository.GetBoard(), TargetLayerObject, TargetFileKind, ExistingLayers, layerName);

            // This message is prepared before the outcome is known and is used only if the name is
            // not unique and the extension check passes.
            var validationMessage = string.Format(Resources.TreeListDataHelper_PopulateTreeViewControlCategoryData_Layer_name__0__is_not_unique, layerName);
            string allowedExtension;
            // When both checks fail, the extension message replaces the uniqueness message, so
            // only the extension error is shown.
            if (!TreeListDataHelper.IsValidFileExtension(Repository, TargetLayerObject, TargetFileKind, layerName, out allowedExtension))
            {
                isValid = false;
                validationMessage = Properties.Resource.FabricationDialog_InvalidFileExtension + allowedExtension;
            }

            // A valid result always carries an empty message, even though a message was built
            // above.
            if (isValid)
            {
                validationMessage = string.Empty;
            }

            return new ValidationResult(isValid, validationMessage);
            
        }

        #endregion
    }
}
