/*
 * Wraps one harness link object as a row, reading its designator, comment, component flag,
 * revision and termination code once from its ILinkObject view. The termination code, if defined,
 * becomes the stored type and a localized label. The connector and no-connect flags come from that
 * type. The pin count is recomputed on each read from a numeric range at the end of the
 * designator.
 */
using System.Text.RegularExpressions;
using RT_Workspace;
using Rt_SystemDesign;
using Melnotro.WSM.Dialogs.Common.Helpers;

namespace Melnotro.WSM.Dialogs.ManualLinkDialog.ViewModels;

public class MbsHarLinkObjectViewModel : IManualLink
{
    /// <summary>
    /// Stays null when the object is not an ILinkObject or its code names no TerminationType
    /// member, so IsConnector and IsNoConnect are then false.
    /// </summary>
    private readonly TerminationType? terminationType;

    public MbsHarLinkObjectViewModel(IDMObject dmObject)
    {
        DmObject = dmObject;
        PhysicalDesignator = (dmObject as ILinkObject)?.DM_PhysicalDesignator();
        Comment = (dmObject as ILinkObject)?.DM_Comment();
        IsComponent = (dmObject as ILinkObject)?.DM_IsComponent() ?? false;
        RevisionId = (dmObject as ILinkObject)?.DM_RevisionId();
        int? value = (dmObject as ILinkObject)?.DM_GetTerminationType();
        // Enum.IsDefined stops codes with no named member before the cast; a defined member
        // without a case below leaves Termination null.
        if (value.HasValue && Enum.IsDefined(typeof(TerminationType), value.Value))
        {
            terminationType = (TerminationType)value!;
            switch (terminationType)
            {
                case TerminationType.Connector:
                    Termination = Dialogs.Properties.Resources.TerminationType_Connector;
                    break;
                case TerminationType.CrimpFerrule:
                    Termination = Dialogs.Properties.Resources.TerminationType_CrimpFerrule;
                    break;
                case TerminationType.WireTermination:
                    Termination = Dialogs.Properties.Resources.TerminationType_WireTermination;
                    break;
            }
        }
        SortKey = SortKeyHelper.BuildSortKey(PhysicalDesignator);
        Description = Comment;
    }

    public IDMObject DmObject { get; }
    public string SortKey { get; }
    public string? PhysicalDesignator { get; }
    public string? Comment { get; }
    public string? Description { get; }
    public string? RevisionId { get; }
    public bool IsComponent { get; }
    public string? Termination { get; }
    public int MaxPins => GetMaxPins();
    public bool IsConnector => terminationType == TerminationType.Connector;
    public bool IsNoConnect => terminationType == TerminationType.WireTermination;

    private int GetMaxPins()
    {
        // Connectors report zero pins whatever their designator says.
        if (IsConnector) return 0; 

        // The count is the inclusive span of the trailing range, e.g. "W12-15" gives start 12 and
        // end 15, so 15 - 12 + 1 = 4.
        var regex = new Regex(@"^(?<prefix>.*?)(?<start>\d+)-(?<end>\d+)$");
        var match = regex.Match(PhysicalDesignator);

        // A designator with no trailing "digits-digits" range yields zero.
        if (!match.Success)
            return 0;

        int start = int.Parse(match.Groups["start"].Value);
        int end = int.Parse(match.Groups["end"].Value);

        return end - start + 1;
    }
}
