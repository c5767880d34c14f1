/*
 * Length matching outcome for a pin pair: none, matched or violated.
 */
namespace ConstraintsManager.UI.ViewModels.Electrical.PinPair;

public enum LengthMatchState
{
    None,
    Matched,
    Violated
}
