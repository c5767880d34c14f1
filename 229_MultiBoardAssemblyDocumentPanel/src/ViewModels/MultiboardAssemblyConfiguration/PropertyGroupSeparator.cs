namespace MultiBoardAssembly.DocumentPanel.ViewModels.MultiboardAssemblyConfiguration
{
    /// <summary>
    /// A separator between two groups of a form: the panel shows it as a splitter between their
    /// rows. It holds nothing to reload.
    /// </summary>
    public class PropertyGroupSeparator : MultiboardViewModelBase
    {
        public override void Reload()
        {
        }
    }
}
