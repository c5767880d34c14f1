/*
 * Reports a component whose footprint cannot be found, holding one part info. The message, the
 * document path and the single affected object all come from that info's Part.
 */
using System.Collections.Generic;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.SignalCreator.Model;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Components
{
    public class MissingModel: SchViolation
    {
        private readonly IPartInfo partInfo;

        public MissingModel(TErrorKind errorKind, IPartInfo partInfo) : base(
            errorKind,
            TConnectionCode.CC_NoReport,
            TConnectionCode.CC_NoReport)
        {
            this.partInfo = partInfo;
        }

        public override string Description()
        {
            return "Footprint of component " + partInfo.Part.GetComponentDescriptor() + " cannot be found";
        }

        public override string DocumentPath()
        {
            return partInfo.Part.GetSchematicFilePath();
        }

        public override IEnumerable<ICoreObject> AffectedObjects
        {
            get { yield return partInfo.Part; }
        }

        protected override string OrderByValue
        {
            // Concatenating with no separator means the unique id decides the order first; the
            // designator and location follow only as text appended after it.
            get { return partInfo.Part.GetUniqueId() + partInfo.Part.Designator + partInfo.Part.Location;}
        }
    }
}
