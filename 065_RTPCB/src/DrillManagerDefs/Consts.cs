namespace DrillManagerDefs;



/// <summary>
/// Consts declarations section for class: Consts
/// </summary>
public class Consts
{
	/// <summary>
	/// It is negative and kept apart from cAllLayerPairsWithoutCounterHoles (-2) in DrillManager.
	/// </summary>
	public const int cAllLayerPairs = -1;

	public Consts()
	{
	}
}
