namespace SelsaRix.UI.ViewModels
{
    /// <summary>
    /// A tab of a SelsaRix window: its header and the view model shown as its content.
    /// </summary>
    public class TabItemViewModel : CommonModel
    {
        public string Name { get; set; }

        public object Content { get; set; }
    }
}
