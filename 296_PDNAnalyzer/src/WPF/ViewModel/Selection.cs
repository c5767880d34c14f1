/*
 * Small WPF view-model contracts: a selection flag and applying a WPF Transform.
 */
using Newtonsoft.Json;

namespace PDNAnalyzer.WPF.ViewModel
{
    public interface ISelectable
    {
        bool Selected { get; set; }
    }

    public interface ITransformable
    {
        void ApplyTransform(System.Windows.Media.Transform transform);
    }
}
