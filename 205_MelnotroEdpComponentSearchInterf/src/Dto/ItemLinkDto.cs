namespace Melnotro.Edp.ComponentSearch.Interfaces.Dto;

/// <summary>
/// A link of a managed item to another item (its name, type, the child item and the link's
/// parameters).
/// </summary>
public class ItemLinkDto
{
    public string LinkGuid { get; set; }

    public string СhildItemGuid { get; set; }

    public string LinkName { get; set; }

    public string LinkType { get; set; }

    public ItemLinkParameterDto[] Parameters { get; set; }
}

public class ItemLinkParameterDto
{
    public string Name { get; set; }

    public string Value { get; set; }
}
