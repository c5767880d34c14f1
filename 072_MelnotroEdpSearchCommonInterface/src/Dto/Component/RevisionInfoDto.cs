namespace Melnotro.Edp.Search.Common.Interfaces.Dto.Component;

/// <summary>
/// The revision of a managed component or model: its id and guid, its folder and its life-cycle
/// state's name and colour (in the PCB colour format).
/// </summary>
public class RevisionInfoDto
{
    public string RevisionGuid { get; set; }

    public string RevisionId { get; set; }

    public string LifeCycleStateHrid { get; set; }

    public uint LifeCycleStateColor { get; set; }

    public string FolderId { get; set; }
}
