/*
 * Base for edit operations that apply themselves through a ModelEditHandler.
 */
namespace Melnotro.Sch.Core.Editor
{
    public abstract class Command
    {
        public abstract void Execute(ModelEditHandler editHandler);
    }
}
