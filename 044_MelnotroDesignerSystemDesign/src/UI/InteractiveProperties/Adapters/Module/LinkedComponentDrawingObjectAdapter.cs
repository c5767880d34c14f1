/*
 * Shows a linked component item in the property grid by reading values from its logical object's
 * Parameters by name. Names are matched without regard to case. A missing logical object or
 * parameter yields an empty string, or 0 for the id. The revision id is the only writable value:
 * setting it replaces the named parameter with a new Parameter whose id comes from the logical
 * document.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.BlockObjects;
using Rt_SystemDesign;
using System;
using System.Linq;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Connection;
using Melnotro.Designer.SystemDesign.LogicalObjects.Editing;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.UI.DataWrappers.PhysicalConnectionWrapper;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Entries;
using Rt_SystemDesign.ModuleWaveItemRender;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Module
{
    public class LinkedComponentDrawingObjectAdapter : DrawingObjectAdapter<LinkedComponentDocumentItem>,
        ILinkedComponentDrawingObject
    {
        public LinkedComponentDrawingObjectAdapter(LinkedComponentDocumentItem model, DrawingDocumentAdapter document)
            : base(model, document)
        {
        }

        public override ObjectType GetPrimitiveType()
        {
            return ObjectType.LinkedComponent;
        }

        public string GetPart()
        {
            return Model.LogicalObject?.Comment ?? String.Empty;
        }

        public int GetPartId()
        {
            // With no logical object the id is the int default, 0.
            return Model.LogicalObject?.Id ?? default;
        }

        public string GetVaultGuid()
        {
            return GetParameterValue("VaultGUID");
        }

        public string GetRevisionGuid()
        {
            return GetParameterValue("DesignItemId");
        }

        public void SetRevisionGuid(string revisionGuid)
        {
            SetParameterValue("DesignItemId", revisionGuid); 
        }

        public string GetItemGuid()
        {
            return GetParameterValue("ItemGUID");
        }

        private string GetParameterValue(string parameterName)
        {
            // The first parameter whose name matches wins; for example "itemguid" matches a
            // parameter named ItemGUID.
            var parameter = Model.LogicalObject?.Parameters.FirstOrDefault(p => String.Equals(p.Name, parameterName, StringComparison.OrdinalIgnoreCase));
            return parameter?.Value ?? String.Empty;
        }

        private void SetParameterValue(string parameterName, string parameterValue)
        {
            var found = Model.LogicalObject?.Parameters.FirstOrDefault(p => String.Equals(p.Name, parameterName, StringComparison.OrdinalIgnoreCase));
            if (found != null)
            {
                // An existing parameter is removed before the new one is added, so it is replaced
                // rather than duplicated.
                Model.LogicalObject?.RemoveItem(found);
            }

            // A new Parameter object with a newly generated id is created instead of changing the
            // found parameter's value.
            var parameter = new Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Parameter(Document.LogicalDocument.GenObjectId(), parameterName, parameterValue);
            Model.LogicalObject?.AddItem(parameter);
       }
   }
}
