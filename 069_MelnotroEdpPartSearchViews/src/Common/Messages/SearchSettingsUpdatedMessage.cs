/*
 * Message telling listeners that search settings changed, with a flag for whether presentation
 * options changed too.
 */
namespace Melnotro.Edp.PartSearch.Views.Common.Messages
{
    public class SearchSettingsUpdatedMessage
    {
        public bool PresentationOptionsUpdated { get; set; }
    }
}
