using System;

namespace Melnotro.Edp.Search.Common.View.Controls
{
    /// <summary>
    /// Lets a view model ask its search box to take the focus and to select its text.
    /// </summary>
    public interface ITextBoxController
    {
        event Action FocusRequested;

        event Action SelectAllRequested;
    }
}
