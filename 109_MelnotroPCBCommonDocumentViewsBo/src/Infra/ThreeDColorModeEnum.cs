namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra
{
	/// <summary>
	/// 3D colouring: realistic or by layer.
	/// </summary>
	public enum ThreeDColorModeEnum
	{
		RealisticColors = 0,
		ColorByLayer
	}
}
