/*
 * Resets a designator to its prefix plus "?", where the prefix is everything before the first
 * digit or question mark: "R12" becomes "R?", "IC" becomes "IC?".
 */
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils
{
    public class DesignatorOwnerImplementation
    {
        private readonly IGraphicalObject graphicalObject;

        public DesignatorOwnerImplementation(SchGraphicalObject graphicalObject) 
        {
            this.graphicalObject = graphicalObject;
        }

        private string GetPartPrefix(string designator)
        {
            for (int i = 0; i < designator.Length; i++)
            {
                if (char.IsDigit(designator[i]) || designator[i] == '?')
                    return designator.Substring(0, i);
            }
            return designator;
        }

        public void ResetDesignator(SchDesignator designator)
        {
            // A null designator is ignored.
            if (designator != null)
                designator.SetState_Text(GetPartPrefix(designator.GetState_Text()) + "?");
        }
    }
}
