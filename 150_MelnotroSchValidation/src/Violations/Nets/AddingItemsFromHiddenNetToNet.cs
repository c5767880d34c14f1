/*
 * Reports items being added to a hidden net. It is tied to one hidden pin and, where one is found,
 * to a connection link from the net's objects. The net's full name and the pin's schematic path
 * are captured at construction, so Description and DocumentPath do not read the net again.
 */
using System.Collections.Generic;
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Layer2Base.Validation;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.Validation;

namespace Melnotro.Sch.Validation.Violations.Nets
{
    public class AddingItemsFromHiddenNetToNet : SchViolation
    {
        private readonly string netName;
        private readonly string documentPath;
        private readonly HiddenPin affectedPin;
        private readonly CoreObject affectedObject;

        public AddingItemsFromHiddenNetToNet(RT_Workspace.TErrorKind errorKind, HiddenPin hiddenPin, SignalInfo net)
            : base(errorKind)
        {
            affectedPin = hiddenPin;
            netName = net.FullNameInfo.FullName;
            documentPath = hiddenPin.GetSchematicFilePath();

            // Stops at the first ConnectionLink in the net's object order. If there is none,
            // affectedObject stays null and AffectedObjects yields just the pin.
            foreach (ObjectInfo occurance in net.Objects)
            {
                if (occurance.Value is ConnectionLink link)
                {
                    affectedObject = link;
                    break;
                }
            }
        }

        public override string Description()
        {
            return "Adding items to hidden net " + netName;
        }

        public override string DocumentPath()
        {
            return documentPath;
        }

        public override IEnumerable<ICoreObject> AffectedObjects
        {
            get
            {
                yield return affectedPin;

                if (affectedObject != null)
                {
                    yield return affectedObject;
                }
            }
        }

        protected override string OrderByValue => netName + affectedPin.Name;
    }
}
