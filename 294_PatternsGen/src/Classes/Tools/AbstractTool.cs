/*
 * Base of the tools; Run does nothing unless overridden.
 */
namespace PatternsGen.Classes.Tools
{
    internal abstract class AbstractTool
    {
        public virtual void Run() { }
    }
}
