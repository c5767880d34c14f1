/*
 * Holds one reference object, its target object and their matching score as a read-only row,
 * building the display text and sort key once at construction. The display text and sort key come
 * from each side's IComponent view. The first constructor takes its three values from an existing
 * IMatchedPair and passes them to the second, which does all the work. The getters hand back the
 * stored objects and score unchanged.
 */
using RT_Workspace;
using Melnotro.WSM.Dialogs.Common.Helpers;

namespace Melnotro.WSM.Dialogs.ManualLinkDialog.ViewModels;

public class ManualLinkMatchObjectViewModel : IMatchedPair, IManualMatched
{
    private readonly IDMObject _referenceDmObject;
    private readonly IDMObject _targetDmObject;
    private readonly double _matchingScore;

    /// <summary>
    /// Reads the reference object, target object and score from the given pair, in that order, and
    /// forwards them.
    /// </summary>
    public ManualLinkMatchObjectViewModel(
        IMatchedPair matchedPair,
        ManualLinkDialogViewModel owner)
        : this(matchedPair.GetReferenceObject(), matchedPair.GetTargetObject(), matchedPair.GetMatchingScore(), owner)
    {
    }

    public ManualLinkMatchObjectViewModel(
        IDMObject referenceDmObject,
        IDMObject targetDmObject,
        double matchingScore,
        ManualLinkDialogViewModel owner)
    {
        _referenceDmObject = referenceDmObject;
        _targetDmObject = targetDmObject;
        _matchingScore = matchingScore;

        // A side that is not an IComponent casts to null, so each ?. call yields null and
        // interpolation prints it as empty text, giving a detail of " ( - )".
        var referenceComponent = referenceDmObject as IComponent;
        var targetComponent = targetDmObject as IComponent;
        var sourceDetail = $"{referenceComponent?.DM_PhysicalDesignator()} ({referenceComponent?.DM_Footprint()} - {referenceComponent?.DM_Comment()})";
        var targetDetail = $"{targetComponent?.DM_PhysicalDesignator()} ({targetComponent?.DM_Footprint()} - {targetComponent?.DM_Comment()})";
        // Only the reference designator feeds the sort key, so rows order by the reference side.
        SortKey = SortKeyHelper.BuildSortKey(referenceComponent?.DM_PhysicalDesignator());
        SourceDetail = sourceDetail;
        TargetDetail = targetDetail;
    }

    public string SortKey { get; }
    public string SourceDetail { get; }
    public string TargetDetail { get; }

    public IDMObject GetTargetObject() => _targetDmObject;
    public IDMObject GetReferenceObject() => _referenceDmObject;
    public double GetMatchingScore() => _matchingScore;
}
