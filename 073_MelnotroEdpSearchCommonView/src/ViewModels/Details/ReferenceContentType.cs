namespace Melnotro.Edp.Search.Common.View.ViewModels.Details;

/// <summary>
/// What a reference opens: a web page, or a file of a known kind (any other file is Default).
/// </summary>
public enum ReferenceContentType
{
    Default,
    WebReference,
    Excel,
    Word,
    Pdf
}
