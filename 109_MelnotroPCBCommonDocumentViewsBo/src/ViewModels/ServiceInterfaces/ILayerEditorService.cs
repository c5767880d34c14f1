/*
 * Edits a layer pair or a mechanical layer; each call returns a bool.
 */
namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels.ServiceInterfaces
{
	public interface ILayerEditorService
	{
		bool EditLayerPair(LayerPairEditorViewModel layerPair);
		bool EditMechanicalLayer(MechanicalLayerEditorViewModel mechanicalLayer);
	}
}
