/*
 * Plain data point pairing an argument with a value. It has no logic.
 */
namespace SIAnalyzer.UI.ViewModels.Charting;

public class ArgumentValuePoint
{
	public double Value { get; set; }

	public double Argument { get; set; }
}
