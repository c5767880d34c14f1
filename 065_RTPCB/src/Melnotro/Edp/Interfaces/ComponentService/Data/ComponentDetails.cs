/*
 * Bundles the symbol, footprint and simulation previews found for one component, exposes each list
 * read-only, and records whether the details were loaded and whether they are managed. Both public
 * constructors mark the object as loaded. GetNotLoadedDetails uses the private constructor
 * instead, so its lists and Source are null and IsLoaded is false.
 */
using System.Collections.Generic;

namespace Melnotro.Edp.Interfaces.ComponentService.Data
{
    public class ComponentDetails
    {
        private readonly bool isLoaded;
        private readonly bool isManaged;

        public ComponentDetails(List<PreviewModel> symbols,
            List<PreviewModel> footprints,
            bool isManaged)
            : this(symbols, footprints, null, isManaged)
        {
        }

        public ComponentDetails(
            List<PreviewModel> symbols,
            List<PreviewModel> footprints,
            List<PreviewModel> simulations,
            bool isManaged)
        {
            // A null list stays null rather than becoming empty, which is how the three-argument
            // constructor leaves Simulations null.
            Symbols = symbols?.AsReadOnly();
            Footprints = footprints?.AsReadOnly();
            Simulations = simulations?.AsReadOnly();
            this.isLoaded = true;
            this.isManaged = isManaged;
        }

        private ComponentDetails() { }

        public string Source { get; set; }

        public IReadOnlyList<PreviewModel> Symbols { get; private set; }

        public IReadOnlyList<PreviewModel> Footprints { get; private set; }

        public IReadOnlyList<PreviewModel> Simulations { get; private set; }

        public bool IsLoaded => this.isLoaded;

        public bool IsManaged => this.isManaged;

        public static ComponentDetails GetNotLoadedDetails()
        {
            return new ComponentDetails();
        }
    }
}
