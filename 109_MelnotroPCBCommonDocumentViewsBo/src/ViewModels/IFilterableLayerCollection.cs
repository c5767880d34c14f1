namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels
{
	/// <summary>
	/// A layer collection whose rows a filter may hide (its layers are IFilterableLayer).
	/// </summary>
	public interface IFilterableLayerCollection
	{
	}
}
