/*
 * Declares how a system-design dialog or popup is opened. Each DialogType can be shown alone, with
 * a model, with a width and height, or with DialogOptions, and each PopupType alone, with a model,
 * or with a model and PopupOptions.
 */
namespace Melnotro.Designer.SystemDesign.Services.DialogDirector
{
    /// <summary>
    /// Shows the system designer's modal dialogs and popups, mapping the caller's model into the
    /// dialog's view model and its result back to the caller's type.
    /// </summary>
    public interface IDialogDirector
    {
        bool? ShowDialog(DialogType dialogType);
        bool? ShowDialog(DialogType dialogType, object model);
        bool? ShowDialog(DialogType dialogType, double width, double height);
        bool? ShowDialog(DialogType dialogType, object model, double width, double height);
        bool? ShowDialog(DialogType dialogType, DialogOptions options);
        bool? ShowDialog(DialogType dialogType, object model, DialogOptions options);
        /// <summary>
        /// The generic overloads match the bool? ones one for one, returning TResult in place of
        /// bool?.
        /// </summary>
        TResult ShowDialog<TResult>(DialogType dialogType);
        TResult ShowDialog<TResult>(DialogType dialogType, object model);
        TResult ShowDialog<TResult>(DialogType dialogType, double width, double height);
        TResult ShowDialog<TResult>(DialogType dialogType, object model, double width, double height);
        TResult ShowDialog<TResult>(DialogType dialogType, DialogOptions options);
        TResult ShowDialog<TResult>(DialogType dialogType, object model, DialogOptions options);
        /// <summary>
        /// Popups have no width and height overloads, so PopupOptions is the only extra setting
        /// besides the model.
        /// </summary>
        bool? ShowPopup(PopupType popupType);
        bool? ShowPopup(PopupType popupType, object model);
        bool? ShowPopup(PopupType popupType, object model, PopupOptions popupOptions);
        TResult ShowPopup<TResult>(PopupType popupType);
        TResult ShowPopup<TResult>(PopupType popupType, object model);
        TResult ShowPopup<TResult>(PopupType popupType, object model, PopupOptions popupOptions);
    }
}
