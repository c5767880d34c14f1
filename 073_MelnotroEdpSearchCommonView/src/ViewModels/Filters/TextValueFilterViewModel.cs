/*
 * A free-text filter value. Setting Text selects the filter when the text has non-whitespace
 * content and deselects it otherwise. Selection changes are raised through the event manager under
 * the id given at construction, and the same id is frozen and unfrozen; with an empty id, no event
 * is raised. Focus and select-all requests are passed to the view as events.
 */
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;
using Melnotro.Edp.Search.Common.View.Controls;
using Melnotro.Edp.Search.Common.View.Services;
using System;
using System.Threading.Tasks;

namespace Melnotro.Edp.Search.Common.View.ViewModels.Filters
{
    public class TextValueFilterViewModel : FilterValueViewModel, ITextBoxController
    {
        private readonly string valueChangeEventId;

        private string text;
        public string Text
        {
            get => text;
            set
            {
                // Both names are announced because BreadcrumpText returns Text.
                SetAndNotifyChangedProperties(ref text, value, nameof(Text), nameof(BreadcrumpText));
                // Whitespace-only text such as "  " deselects the filter, just as null or empty
                // text does.
                IsSelected = !string.IsNullOrWhiteSpace(text);
            }
        }

        public TextValueFilterViewModel(IEventManager eventManager, ParameterFilterValue value, string valueChangeEventId = "")
          : base(eventManager, value)
        {
            this.valueChangeEventId = valueChangeEventId;
        }

        public override string DisplayValue => string.Empty;

        public override string BreadcrumpText => Text;

        protected override void BreadCrumpClickExecute()
        {
            // Passes the current text to subscribers; with no subscribers, clicking does nothing.
            BreadCrumpClicked?.Invoke(text);
        }

        public event Action<string> BreadCrumpClicked;

        #region ITextBoxController

        public void FocusOnSearchText()
        {
            FocusRequested?.Invoke();
        }

        public void SelectAllSearchText()
        {
            SelectAllRequested?.Invoke();
        }

        public event Action FocusRequested;
        public event Action SelectAllRequested;

        #endregion

        #region Events

        #region Freeze/Unfreeze

        public override void FreezeSelectionChangedEvents() => EventManager.Freeze(valueChangeEventId);

        public override void UnFreezeSelectionChangedEvents() => EventManager.Unfreeze(valueChangeEventId);

        #endregion

        /// <summary>
        /// Called when the selection changes, so each edit of Text can lead here.
        /// </summary>
        protected override Task OnSelectionChangedAsync()
        {
            if (!string.IsNullOrEmpty(valueChangeEventId))
            {
                return EventManager.RaiseEvent(valueChangeEventId);
            }
            else
            {
                // A completed task stands in for the event when no id was given.
                return Task.FromResult(true);
            }
        }
        #endregion

    }
}
