/*
 * Base for component requests that choose which model kinds to include. Symbols, footprints and
 * simulations all start included until a caller clears them.
 */
namespace Melnotro.Edp.Interfaces.ComponentService.Data
{
    public abstract class SpecificationComponent
    {
        protected SpecificationComponent()
        {
            this.IncludeSymbols = true;
            this.IncludeFootprints = true;
            this.IncludeSimulations = true;
        }

        public bool IncludeSymbols { get; set; }
        public bool IncludeFootprints { get; set; }
        public bool IncludeSimulations { get; set; }
    }
}
