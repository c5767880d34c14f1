using System;

namespace Melnotro.Edp.Search.Common.View.Controls
{
    /// <summary>
    /// Lets a view model focus its search box and select the box's text.
    /// </summary>
    public interface ITextBoxController
    {
        event Action FocusRequested;

        event Action SelectAllRequested;

        void FocusOnSearchText();

        void SelectAllSearchText();
    }
}
