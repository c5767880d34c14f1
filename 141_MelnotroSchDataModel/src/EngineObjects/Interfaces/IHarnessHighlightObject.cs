/*
 * Declares a highlight flag that can be both read and set.
 */
namespace Melnotro.Sch.DataModel.EngineObjects.Interfaces
{
    public interface IHarnessHighlightObject
    {
        bool IsHighlighted { get; set; }
    }
}
