/*
 * Wraps one matched pair as an IMatchedPair of its own. It keeps the reference object, target
 * object and score, and reads the display designators and comments from both objects once, at
 * construction.
 */
namespace Melnotro.WSM.Dialogs.ManualLinkDialog.ViewModels
{
    using RT_Workspace;

    public class MsbHarMatchObjectItemViewModel : IMatchedPair
    {
        private readonly IDMObject referenceDmObject;

        private readonly IDMObject targetDmObject;

        private readonly double  matchingScore;

        /// <summary>
        /// Takes the reference object, target object and score from an existing pair and passes
        /// them to the main constructor.
        /// </summary>
        public MsbHarMatchObjectItemViewModel(IMatchedPair matchedPair)
            : this(matchedPair.GetReferenceObject(), matchedPair.GetTargetObject(), matchedPair.GetMatchingScore())
        {
        }

        public MsbHarMatchObjectItemViewModel(IDMObject referenceDmObject, IDMObject targetDmObject, double matchingScore)
        {
            this.referenceDmObject = referenceDmObject;
            this.targetDmObject = targetDmObject;
            this.matchingScore = matchingScore;

            // An object that is not an ILinkObject leaves its side's designator and comment null;
            // the match view model then treats a null source designator as an empty string when
            // parsing it.
            var sourceILinkObject = referenceDmObject as ILinkObject;
            var targetILinkObject = targetDmObject as ILinkObject;

            this.SourceDesignator = sourceILinkObject?.DM_PhysicalDesignator();
            this.TargetDesignator = targetILinkObject?.DM_PhysicalDesignator();
            this.SourceComment = sourceILinkObject?.DM_Comment();
            this.TargetComment = targetILinkObject?.DM_Comment();
        }

        public string SourceDesignator { get; }

        public string TargetDesignator { get; }

        public string SourceComment { get; }

        public string TargetComment { get; }

        public IDMObject GetTargetObject()
        {
            return this.targetDmObject;
        }

        public IDMObject GetReferenceObject()
        {
            return this.referenceDmObject;
        }

        public double GetMatchingScore()
        {
            return this.matchingScore;
        }
    }
}
