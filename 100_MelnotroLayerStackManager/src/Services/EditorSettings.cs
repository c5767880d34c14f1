/*
 * Groups the layer and transmission line editor settings, creating both when constructed.
 */
namespace Melnotro.LayerStackManager.Services
{
	public class EditorSettings
	{
		public LayerEditorSettings LayerEditorSettings { get; }
		public TransmissionLineEditorSettings TransmissionLineEditorSettings { get; }

		public EditorSettings()
		{
			LayerEditorSettings = new LayerEditorSettings();
			TransmissionLineEditorSettings = new TransmissionLineEditorSettings();
		}
	}
}
