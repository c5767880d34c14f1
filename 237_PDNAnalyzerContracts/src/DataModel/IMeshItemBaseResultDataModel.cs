using System.Collections.Generic;

namespace PDNAnalyzer.Contracts.DataModel
{
	/// <summary>
	/// Base interface for various mesh item columnar view models that show results.
	/// </summary>
	public interface IMeshItemBaseResultDataModel
    {
        /// <summary>
        /// Gets the frequency.
        /// </summary>
        string Frequency { get; }

        /// <summary>
        /// Gets the layer Odb name.
        /// </summary>
        string LayerOdbName { get; }

        /// <summary>
        /// Gets the name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the net.
        /// </summary>
        string Net { get; }

        /// <summary>
        /// Gets the title.
        /// </summary>
        string Title { get; }

        /// <summary>
        /// Gets the units.
        /// </summary>
        string Units { get; }

        /// <summary>
        /// Gets the net информация по слою.
        /// </summary>
        INetDataModel NetInfo { get; }

        /// <summary>
        /// Gets the layer информация по слою.
        /// </summary>
        ILayerDataModel LayerInfo { get; }

        /// <summary>
        /// Gets the vertices patches.
        /// </summary>
        IList<IList<int>> Patches { get; }

        /// <summary>
        /// Gets the vertices voltages.
        /// </summary>
        IList<double> Voltage { get; }

        /// <summary>
        /// Gets the vertices x current densities.
        /// </summary>
        IList<double> VertexCurrentDensityX { get; }

        /// <summary>
        /// Gets the vertices Y current densities.
        /// </summary>
        IList<double> VertexCurrentDensityY { get; }

        /// <summary>
        /// Gets the vertices Z current densities.
        /// </summary>
        IList<double> VertexCurrentDensityZ { get; }

        /// <summary>
        /// Gets the patches x current densities.
        /// </summary>
        IList<double> PatchCurrentDensityX { get; }

        /// <summary>
        /// Gets the patches Y current densities.
        /// </summary>
        IList<double> PatchCurrentDensityY { get; }

        /// <summary>
        /// Gets the patches Z current densities.
        /// </summary>
        IList<double> PatchCurrentDensityZ { get; }

        /// <summary>
        /// Gets the current densities.
        /// </summary>
        IList<double> CurrentDensity { get; }

        /// <summary>
        /// Gets the max current density.
        /// </summary>
        double MaxCurrentDensity { get; }

        /// <summary>
        /// Gets the direction.
        /// </summary>
        IList<IList<double>> Direction { get; }

        /// <summary>
        /// Gets the vertices.
        /// </summary>
        IList<IList<double>> Vertices { get; }
    }
}
