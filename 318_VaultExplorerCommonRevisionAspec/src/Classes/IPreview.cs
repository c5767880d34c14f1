/*
 * Contract for preview views that load a model and component, expose their control, clear
 * themselves and take parameters; PreviewType lists the preview kinds.
 */
using System.Windows.Forms;

namespace VaultExplorer.Common.RevisionAspects.Classes
{
    public interface IPreview
    {
        void UpdateView(string modelPath, string componentName = "");
        UserControl GetControl();
        void ClearView();
        void SetParameters(string args);
    }

    public enum PreviewType
    {
        SchLib,
        SimModel,
        PcbLib,
        SchDoc,
        Image,
        Html,
        Rtf,
        Model3D,
        LayerStack,
        Other,
        Empty,
        Wpf
    }
}
