namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra
{
	/// <summary>
	/// Projection used by the 3D view.
	/// </summary>
	public enum ThreeDProjectionEnum
	{
		Orthographic = 0,
		Perspective
	}
}
