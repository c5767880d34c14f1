namespace Melnotro.LayerStackManager.Visualization;

/// <summary>The 3D view of a document's layer stack, as the visualization window drives it.</summary>
public interface ILayerStackVisualizer
{
    ILayerStack SelectedSubStack { get; set; }

    IBranchSection SelectedBranchSection { get; set; }

    bool ShowRealLayerThickness { get; set; }

    bool ShowStraightConductors { get; set; }

    bool ManualCameraControl { get; set; }

    bool ShowIn3D { get; set; }

    bool IsCameraOrthographic { get; set; }

    bool ShowLayerNames { get; set; }

    bool AddSpaceBetweenLayers { get; set; }

    bool ShowOnlySelectedSubStack { get; set; }

    void UpdateCamera();

    void Rebuild();

    void RebuildSubStack(ILayerStack subStack);

    void Update();
}
