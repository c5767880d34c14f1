/*
 * Applies comparison differences of kind "WirebondTemplate" to the destination board's wire bond
 * templates. InitIfNeeded fetches the templates manager and its template factory. An add then
 * builds one new template from the property values through the factory and registers it with the
 * manager. A remove deletes a template by the difference handle.
 */
using RT_ClientServerInterface;
using RT_LoggerInterfaces;
using RT_PCB;
using RT_Comparison.Interfaces;

using System.Linq;

using TeldeZa.Extensions;
using TeldeZa.Helpers;
using Melnotro.ChangesApplier.Pcb.Helpers;


namespace Melnotro.ChangesApplier.Pcb.Appliers
{
    /// <summary>
    /// Applies ChangeCollection to over/with get/from Board.
    /// </summary>
    internal class WirebondTemplateChangesApplier : BaseChangesApplier
    {
        /// <summary>
        /// Both fields stay null for a board without IPCB_Board2Ex. Adds then fail in
        /// CreateWirebondTemplate, and removes log TargetNotFound.
        /// </summary>
        private IPCB_WirebondTemplatesManager templatesManager = null!;
        private IPCB_WirebondTemplateFactory templateFactory = null!;

        public WirebondTemplateChangesApplier(IClient client, ILogger? logger = null)
            : base(client, logger) { }

        public override bool IsSupportedObjectKind(string objectKind)
        {
            return objectKind == "WirebondTemplate";
        }

        public override bool InitIfNeeded(IPCB_Board destBoard)
        {
            if (!base.InitIfNeeded(destBoard))
            {
                return false;
            }

            templatesManager = (destBoard as PCBInterfaces.IPCB_Board2Ex)?.GetWirebondTemplatesManager();
            templateFactory = templatesManager?.GetTemplateFactory();

            return true;
        }

        protected override void HandleAddObject(ICMP_ObjectDifference changes, object? parentObject = null)
        {
            // An empty handle is rejected before any property is read or any template is built.
            if (string.IsNullOrEmpty(changes.GetHandle()))
            {
                LogWithCallback(changes, false, "InvalidArgument", $"Cannot add \"{changes.GetDisplayText()}\" because object handle is empty");
                return;
            }

            var propValues = changes.EnumeratePropertyValues().ToList();
            if (!CreateWirebondTemplate(changes, propValues))
            {
                LogWithCallback(changes, false, "UnknownError", $"Cannot add \"{changes.GetDisplayText()}\"");
                return;
            }

            HasModifications = true;
            LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" added");
        }

        protected override void HandleRemoveObject(ICMP_ObjectDifference changes, object? parentObject = null)
        {
            if (templatesManager == null)
            {
                LogWithCallback(changes, false, "TargetNotFound", $"Cannot remove \"{changes.GetDisplayText()}\" because the Templates Manager is unreachable");
                return;
            }

            // The difference handle is passed to the manager as the ID of the template to delete.
            templatesManager.DeleteTemplate(changes.GetHandle());

            HasModifications = true;
            LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" removed");
        }


        /// <summary>
        /// Collects the name, both connection styles and the wire loop from the values, then
        /// creates and registers one template. Absent properties keep their defaults: an empty
        /// name, round start and end styles, and no wire loop.
        /// </summary>
        private bool CreateWirebondTemplate(ICMP_ObjectDifference changes, IEnumerable<ICMP_PropertyValue> propertyValues)
        {
            if (!propertyValues.Any() || templateFactory == null || templatesManager == null)
            {
                return false;
            }

            int updateCounter = 0;
            string name = String.Empty;
            TWirebondConnectStyle startPointStyle = TWirebondConnectStyle.eWConnectStyle_Round;
            TWirebondConnectStyle endPointStyle = TWirebondConnectStyle.eWConnectStyle_Round;
            IPCB_WireLoop? wireLoop = null;

            foreach (var propValue in propertyValues)
            {
                var propName = propValue.GetName() ?? string.Empty;
                switch (propName)
                {
                    case "Name":
                        // The name is taken as given and always counts as applied.
                        name = propValue.GetValue()!;
                        updateCounter++;
                        break;
                    case "StartPointStyle":
                        if (this.SetEnumValue<TWirebondConnectStyle>(changes, propValue, value => startPointStyle = value))
                            updateCounter++;
                        break;
                    case "EndPointStyle":
                        if (this.SetEnumValue<TWirebondConnectStyle>(changes, propValue, value => endPointStyle = value))
                            updateCounter++;
                        break;
                    case "WireLoop":
                        // The wire loop is rebuilt by the factory from the JSON string held in the
                        // metadata, not in the value.
                        wireLoop = templateFactory.CreateWireLoopFromJsonString(propValue.GetMetadata());
                        updateCounter++;
                        break;
                    default:
                        LogWithCallback(changes, false, "NotImplemented", $"Applier for property \"{propValue.GetName()}\" of \"{changes.GetDisplayText()}\" not implemented");
                        break;
                }
            }

            // If only unknown names were given, nothing is created. For example, a single unknown
            // property leaves the counter at 0, and the add is logged as UnknownError.
            if (updateCounter == 0)
            {
                return false;
            }

            // The template is created only after all values are read, because the factory takes
            // the name, both styles and the loop in one call.
            var template = templateFactory.CreateTemplate(name, startPointStyle, endPointStyle, wireLoop);
            templatesManager.AddTemplate(template);

            return true;
        }
    }
}
