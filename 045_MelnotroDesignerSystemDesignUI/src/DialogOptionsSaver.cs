/*
 * Keeps the last size, position and resize settings of each dialog type in a static dictionary for
 * the lifetime of the process. DialogDirector saves into it after a dialog closes and reads from
 * it before the next dialog of that type is shown.
 */
using System.Collections.Generic;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.Services.DialogDirector;
using Melnotro.Designer.SystemDesign.UI.Controls.DialogWindows;

namespace Melnotro.Designer.SystemDesign.UI
{
	public static class DialogOptionsSaver
	{
		private static readonly Dictionary<DialogType, DialogOptions> DialogSizeSettings =
			new Dictionary<DialogType, DialogOptions>();

		private const double Epsilon = 0.001;

		/// <summary>
		/// The first save for a type creates its entry; later saves overwrite the same stored
		/// object in place.
		/// </summary>
		public static void Save(DialogWindow window, DialogType dialogType)
		{
			DialogOptions options;
			if (!DialogSizeSettings.ContainsKey(dialogType))
			{
				options = new DialogOptions();
				DialogSizeSettings.Add(dialogType, options);
			}
			else
			{
				options = DialogSizeSettings[dialogType];
			}

			FillSettings(window, options);
		}

		public static bool IsContainsSettings(DialogType dialogType)
		{
			return DialogSizeSettings.ContainsKey(dialogType);
		}

		/// <summary>
		/// Throws KeyNotFoundException for a type that was never saved, so callers check
		/// IsContainsSettings first.
		/// </summary>
		public static DialogOptions GetOptions(DialogType dialogType)
		{
			return DialogSizeSettings[dialogType];
		}

		/// <summary>
		/// Every field is filled from the window, so once saved, no size setting is left null.
		/// </summary>
		private static void FillSettings(DialogWindow window, DialogOptions options)
		{
			options.Width = window.Width;
			options.Height = window.Height;
			options.MinHeight = window.MinHeight;
			options.MinWidth = window.MinWidth;
			options.ResizeMode = window.ResizeMode;
			options.SizeToContent = window.SizeToContent;
			options.Left = window.Left;
			options.Top = window.Top;
		}
	}
}
