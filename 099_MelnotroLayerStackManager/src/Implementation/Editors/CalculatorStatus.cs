/*
 * Names four calculator states, with explicit values zero to three.
 */
namespace Melnotro.LayerStackManager.Implementation.Editors
{
    internal enum CalculatorStatus
    {
        ReadyToRun         = 0,
        Running            = 1,
        TimeOut            = 2,
        Done               = 3,            
    }
}
