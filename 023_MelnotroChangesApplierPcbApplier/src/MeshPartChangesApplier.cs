/*
 * Applies "MeshPart" differences to a part inside a component body passed in as parentObject,
 * rather than to a standalone board object. An add creates nothing: both add and update write the
 * part's DRC-enabled flag and opacity on the parent body, addressing the part by the difference's
 * name. Property writes are wrapped in BeginModify and EndModify on the body, and every outcome is
 * logged through LogWithCallback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TeldeZa.Helpers;
using ClientServer;
using PCBInterfaces;
using RT_ClientServerInterface;
using RT_Comparison.Helpers;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers
{
    internal class MeshPartChangesApplier : BaseChangesApplier
    {
        public MeshPartChangesApplier(IClient client, ILogger? logger = null)
            : base(client, logger)
        {
        }

        public override bool IsSupportedObjectKind(string objectKind)
        {
            return (objectKind == "MeshPart");
        }

        protected override void HandleAddObject(ICMP_ObjectDifference changes, object? parentObject = null)
        {
            // parentObject must be a component body; a null parent, or one of any other type,
            // throws ArgumentNullException instead of being logged.
            var compBody = parentObject as IPCB_ComponentBody;
            if (compBody == null)
            {
                throw new ArgumentNullException("Parent must be assigned");
            }

            if (string.IsNullOrEmpty(changes.GetHandle()))
            {
                LogWithCallback(changes, false, "InvalidArgument", $"Cannot add \"{changes.GetDisplayText()}\" because object handle is empty");
                return;
            }

            var propertyValues = DiffHelper.EnumeratePropertyValues(changes).ToList();
            // When there are no properties, the add is logged as success without touching the
            // body.
            if (propertyValues.Any() && (!SetMeshPartProperties(changes, compBody!, propertyValues)))
            {
                LogWithCallback(changes, false, "UnknownError", $"Cannot update \"{changes.GetDisplayText()}\"");
                return;
            }

            HasModifications = true;
            LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" added");
        }

        protected override void HandleUpdateObject(ICMP_ObjectDifference changes, object? parentObject = null)
        {
            var compBody = parentObject as IPCB_ComponentBody;
            if (compBody == null)
            {
                throw new ArgumentNullException("Parent must be assigned");
            }

            var propertyValues = DiffHelper.ConvertToPropertyValues(DiffHelper.EnumeratePropertyDifferences(changes)).ToList();
            if (propertyValues.Any() && (!SetMeshPartProperties(changes, compBody!, propertyValues)))
            {
                LogWithCallback(changes, false, "UnknownError", $"Cannot update \"{changes.GetDisplayText()}\"");
                return;
            }

            HasModifications = true;
            LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" modified");
        }

        /// <summary>
        /// Applies each property through the IPCB_ComponentBody2 interface, using changes.GetName()
        /// as the part name; if the body does not implement that interface, the null-conditional
        /// call does nothing. Returns true when at least one setter counted a change.
        /// </summary>
        private bool SetMeshPartProperties(ICMP_ObjectDifference changes, IPCB_ComponentBody parentObject, IEnumerable<ICMP_PropertyValue> propertyValues)
        {
            if (!propertyValues.Any())
            {
                return false;
            }

            // EndModify sits in the finally block, so it runs on every exit from the loop,
            // including the return and any exception.
            parentObject.BeginModify();
            try
            {

                int modifications = 0;
                foreach (var propertyValue in propertyValues)
                {
                    string name = propertyValue.GetName();
                    switch (name)
                    {
                        case "DRCEnabled":
                            if (SetBoolValue(changes, propertyValue, value => (parentObject as IPCB_ComponentBody2)?.SetPartDRCEnabled(changes.GetName(), value)))
                            {
                                modifications++;
                            }
                            break;
                        case "Opacity":
                            // Opacity arrives as a double and is narrowed to float for the part
                            // setter.
                            if (SetDoubleValue(changes, propertyValue, value => (parentObject as IPCB_ComponentBody2)?.SetPartOpacity(changes.GetName(), (float)value)))
                            {
                                modifications++;
                            }
                            break;
                        // An unknown name is logged for that property only and does not stop later
                        // properties from being applied.
                        default:
                            LogWithCallback(changes, false, "NotImplemented", $"Applier for property \"{propertyValue.GetName()}\" of \"{changes.GetDisplayText()}\" not implemented");
                            break;
                    }
                }

                return modifications > 0;
            }
            finally
            {
                parentObject.EndModify();
            }
        }
    }
}
