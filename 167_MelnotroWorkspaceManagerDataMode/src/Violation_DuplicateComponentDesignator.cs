/*
 * Reports two parts sharing one designator. Both parts are related objects, in argument order, and
 * the location comes from the first. The text names the first part's designator and the locations
 * of both parts.
 */
using DXP;
using RT_Workspace;
using static RT_Workspace.Consts;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class Violation_DuplicateComponentDesignator : Violation
    {
        public Part Part1;

        public Part Part2;

        public Violation_DuplicateComponentDesignator(Connective aDocument, Part aPart1, Part aPart2) : base(aDocument, TErrorKind.eDuplicateDesignator)
        {
            Part1 = aPart1;
            Part2 = aPart2;
            AddRelatedObject(Part1);
            AddRelatedObject(Part2);
            Location = Part1.Location;
        }

        public override string GetState_ErrorDetails()
        {
            string lDetailString = "Duplicate Component Designators " + Part1.GetState_TreeDescriptorString() + " at " + Part1.GetLocationString() + " and " + Part2.GetLocationString();
            return lDetailString;
        }
    }
}
