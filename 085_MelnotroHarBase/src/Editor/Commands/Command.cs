/*
 * Base for edit operations applied to a ModelEditHandler through Execute.
 */
namespace Melnotro.Har.Base.Editor.Commands
{
    public abstract class Command
    {
        public abstract void Execute(ModelEditHandler modelEditHandler);
    }
}
