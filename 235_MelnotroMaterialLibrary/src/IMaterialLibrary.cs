using System.Collections.Generic;
using Melnotro.ExtensibleLibraries;

namespace Melnotro.MaterialLibrary
{
    /// <summary>The material library: its materials (Library) read from the sources it is given.</summary>
    public interface IMaterialLibrary
    {
        void SetSources(IEnumerable<ISourceDefinition> sources);

        IEntityLibrary Library { get; }

        /// <summary>Shows the library to edit; true when its changes were accepted.</summary>
        bool ShowDialog();
    }
}
