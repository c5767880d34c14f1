namespace Melnotro.Edp.Search.Common.Interfaces.Dto.Component.Previews;

/// <summary>
/// A simulation model of a component; its file holds the model text.
/// </summary>
public class SimPreview : Preview
{
}
