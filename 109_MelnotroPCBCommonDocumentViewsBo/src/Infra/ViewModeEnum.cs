namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra
{
	/// <summary>
	/// Selects between the 2D and 3D views.
	/// </summary>
	public enum ViewModeEnum
	{
		TwoD = 0,
		ThreeD
	}
}
