namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra
{
	/// <summary>
	/// Whether single-layer mode is off or on.
	/// </summary>
	public enum SingleLayerModeEnum
	{
		Off,
		On
	}
}
