/*
 * Kinds of layer collection: signal, component, mechanical or other layers.
 */
namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels
{
	public enum CollectionType
	{
		SignalLayer,
		ComponentLayer,
		MechanicalLayer,
		OtherLayer
	}
}
