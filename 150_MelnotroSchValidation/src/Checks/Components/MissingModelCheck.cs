/*
 * Reports a component as eMissingModel unless at least one of its sub parts is a graphical or
 * mechanical component or has a current implementation of a PCB library model type.
 */
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Utils;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.Violations.Components;
using RT_Workspace;
using System;
using System.Linq;

namespace Melnotro.Sch.Validation.Checks.Components
{
    /// <summary>
    /// Represents a "Missing Model" check.
    /// </summary>
    public class MissingModelCheck : ProjectViolationCheck
    {
        public MissingModelCheck() : base(TErrorKind.eMissingModel)
        {
        }

        /// <inheritdoc />
        public override void Visit(IPartInfo partInfo)
        {
            foreach (var subPartInfo in partInfo.GetSubParts())
            {
                ISchDataComponent componentData = subPartInfo.Part.SchData;

                if (componentData.GetComponentKind().OneOf(TComponentKind.eComponentKind_Graphical, TComponentKind.eComponentKind_Mechanical)
                    || HasFootprintModel(componentData))
                {
                    // One qualifying sub part clears the whole component, so the return skips the
                    // violation; a component with no sub parts falls through and is reported.
                    return;
                }
            }

            var parts = partInfo.GetSubParts().Select(info => info.Part);
            // Suppression info is gathered from the Part of every sub part.
            AddViolation(new MissingModel(TErrorKind.eMissingModel, partInfo), GetNoErcInfoAll(parts));
        }

        /// <summary>
        /// True when an implementation marked current has model type PCBLIB or PCADLib, compared
        /// case-insensitively; implementations that are not current are ignored whatever their
        /// type.
        /// </summary>
        private bool HasFootprintModel(ISchDataComponent componentData)
        {
            var implementations = Layer1Utils.GetObjectsSafe<ISchDataImplementation>(componentData);
            foreach (var implementation in implementations)
            {
                if (implementation.GetIsCurrent())
                {
                    var modelType = implementation.GetModelType();
                    if (modelType.Equals("PCBLIB", StringComparison.OrdinalIgnoreCase) ||
                        modelType.Equals("PCADLib", StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
