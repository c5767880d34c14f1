namespace Melnotro.Designer.InteractiveProperties.DataModel
{
    /// <summary>
    /// The kinds of wrapper the panel asks a view model to make of an external object; the tree
    /// names none yet.
    /// </summary>
    public enum BaseWrapperType
    {
    }
}
