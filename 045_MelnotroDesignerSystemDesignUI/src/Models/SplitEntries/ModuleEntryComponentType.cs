namespace Melnotro.Designer.SystemDesign.UI.Models.SplitEntries
{
    /// <summary>
    /// What a module entry's component is.
    /// </summary>
    public enum ModuleEntryComponentType
    {
        Part,
        Pin,
    }
}
