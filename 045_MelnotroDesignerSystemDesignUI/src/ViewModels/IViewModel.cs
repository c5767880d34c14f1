using System;

namespace Melnotro.Designer.SystemDesign.UI.ViewModels
{
    /// <summary>
    /// A dialog's or popup's view model as the dialog director drives it: the caller's model is
    /// mapped to ExpectedType and handed to Initialize; GetResult is read once the window closes.
    /// </summary>
    public interface IViewModel
    {
        Type ExpectedType { get; }

        void Initialize(object parameters);

        object GetResult();
    }
}
