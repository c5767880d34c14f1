namespace Melnotro.Edp.Search.Common.Interfaces.Dto.Component.Previews;

/// <summary>
/// A model of a component that has no preview of its own: its name, its kind and, when managed,
/// its revision.
/// </summary>
public class OtherModel
{
    public string Name { get; set; }

    public OtherModelType Type { get; set; }

    public RevisionInfoDto RevisionInfo { get; set; }
}
