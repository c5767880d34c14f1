/*
 * Event ids passed as strings to an analytics tracker. Most ids are dotted and begin with Scope.
 * After Scope comes an optional MCAD or ECAD side, then a Pull, Push or Command action, then a
 * feature name, so related ids share a common prefix. The last four ids share names with
 * IRepositoryService methods such as DownloadData and GetRevisionCount. Every value is const and
 * is compiled into each caller.
 */
namespace Melnotro.Designer.Mechatronic.Contracts.Analitycs;

public static class Events
{
    /// <summary>
    /// Scope is an id in its own right and also the leading segment of every dotted id below.
    /// Renaming it without updating the others would split the grouping.
    /// </summary>
    public const string Scope = "MelmedexCollaboration";
    public const string Push = "MelmedexCollaboration.Push";
    public const string Pull = "MelmedexCollaboration.Pull";
    /// <summary>
    /// These three ids put Count right after Scope. A prefix filter on Scope plus ".Push" therefore
    /// misses PushChangesFromAD and PushChangesFromAEDT, even though their member names begin with
    /// Push.
    /// </summary>
    public const string PushChangesFromAD = "MelmedexCollaboration.Count.PushChangesFromAD";
    public const string PushChangesFromAEDT = "MelmedexCollaboration.Count.PushChangesFromAEDT";
    public const string AttachedSimulationResults = "MelmedexCollaboration.Count.AttachedSimulationResults";
    public const string PullComponentPlacement = "MelmedexCollaboration.Pull.ComponentPlacement";
    public const string MCADPullRigidFlex = "MelmedexCollaboration.MCAD.Pull.RigidFlex";
    public const string MCADPushRigidFlex = "MelmedexCollaboration.MCAD.Push.RigidFlex";
    public const string ECADPullRigidFlex = "MelmedexCollaboration.ECAD.Pull.RigidFlex";
    public const string ECADPushRigidFlex = "MelmedexCollaboration.ECAD.Push.RigidFlex";
    public const string MCADCommandHole = "MelmedexCollaboration.MCAD.Command.Hole";
    public const string MCADCommandCutout = "MelmedexCollaboration.MCAD.Command.Cutout";
    public const string MCADCommandKeepout = "MelmedexCollaboration.MCAD.Command.Keepout";
    public const string MCADCommandRoom = "MelmedexCollaboration.MCAD.Command.Room";
    public const string MCADCommandEnclosure = "MelmedexCollaboration.MCAD.Command.Enclosure";
    public const string MCADPullBrokenModel = "MelmedexCollaboration.MCAD.Pull.BrokenModel";
    public const string MCADPullCopperEnabled = "MelmedexCollaboration.MCAD.Pull.CopperEnabled";
    public const string MCADPullViasEnabled = "MelmedexCollaboration.MCAD.Pull.ViasEnabled";
    public const string MCADPushComponentPlaced = "MelmedexCollaboration.MCAD.Push.ComponentPlaced";
    public const string ECADPullComponentRecognized = "MelmedexCollaboration.ECAD.Pull.ComponentRecognized";
    public const string AdvancedHistoryExpand = "MelmedexCollaboration.AdvancedHistoryExpand";
    public const string MCADPullMultiboard = "MelmedexCollaboration.MCAD.Pull.Multiboard";
    public const string MCADPushMultiboard = "MelmedexCollaboration.MCAD.Push.Multiboard";
    public const string ECADPullMultiboard = "MelmedexCollaboration.ECAD.Pull.Multiboard";
    public const string ECADPushMultiboard = "MelmedexCollaboration.ECAD.Push.Multiboard";
    /// <summary>
    /// From here on the ids have no Scope prefix, so filtering by Scope does not include them.
    /// </summary>
    public const string DownloadData = "DownloadData";
    public const string UploadData = "UploadData";
    public const string GetRevisionCount = "GetRevisionCount";
    public const string UseRestApi = "UseRestApi";
}
