using PDNAnalyzer.Contracts.DataModel.Enums;

namespace PDNAnalyzer.Contracts.DataModel
{

	/// <summary>
	/// Describes one board layer as the solver sees it. Z, Z2D and Thickness are in mil, so convert
	/// them before mixing them with metric values. DielectricConst, LayerNumber and Weight are
	/// strings, not numbers, so parse them before doing arithmetic. IsElectricalLayer,
	/// IsInternalLayer and IsSurfaceLayer each test LayerType against a single value; IsElectrical
	/// is a separate flag and may differ from IsElectricalLayer. Synthetic layers and layers absent
	/// from the results can still appear in document layer lists, so check PresentedInResults
	/// before looking up mesh data.
	/// </summary>
	public interface ILayerDataModel
	{
		/// <summary>
		/// Gets the identifier.
		/// </summary>
		uint Id { get; }

		/// <summary>
		/// Gets the color identifier of the layer.
		/// </summary>
		uint Color { get; }

		/// <summary>
		/// Gets the name.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Gets the name displayed in solver.
		/// </summary>
		string DisplayName { get; }

		/// <summary>
		/// Gets a value indicating whether layer has plane.
		/// </summary>
		bool IsElectrical { get; }

		/// <summary>
		/// Gets the absolute z coordinate of the layer, in mil.
		/// </summary>
		double Z { get; }

		/// <summary>
		/// Gets the absolute z coordinate of the layer in 2D space, in mil.
		/// </summary>
		double Z2D { get; }

		/// <summary>
		/// Gets the thickness of the layer, in mil.
		/// </summary>
		double Thickness { get; }

		/// <summary>
		/// Gets the ODB name of a layer.
		/// </summary>
		string OdbName { get; }

		/// <summary>
		/// Gets the dielectric constant of a layer.
		/// </summary>
		string DielectricConst { get; }

		/// <summary>
		/// Gets the name by partition is created by removing the given prefix from layer's name.
		/// </summary>
		string NameByPartition { get; }

		/// <summary>
		/// Gets a value indicating whether the layer is synthetic or not.
		/// </summary>
		bool IsSynthetic { get; }

		/// <summary>
		/// Gets a value indicating whether the layer is present in simulation results.
		/// </summary>
		bool PresentedInResults { get; }

		/// <summary>
		/// Gets a value indicating whether current layer is <see cref="LayerType.ElectricalLayer"/> layer.
		/// </summary>
		bool IsElectricalLayer { get; }

		/// <summary>
		/// Gets a value indicating whether current layer is <see cref="LayerType.InternalLayer"/> layer.
		/// </summary>
		bool IsInternalLayer { get; }

		/// <summary>
		/// Gets a value indicating whether current layer is <see cref="LayerType.SurfaceLayer"/> layer.
		/// </summary>
		bool IsSurfaceLayer { get; }

		/// <summary>
		/// Gets the name of the layer type.
		/// </summary>
		string LayerTypeName { get; }

		/// <summary>
		/// Gets layer type identifier.
		/// </summary>
		Guid LayerTypeId { get; }

		/// <summary>
		/// Gets the type of the layer.
		/// </summary>
		LayerType LayerType { get; }

		/// <summary>
		/// Gets the layer number.
		/// </summary>
		string LayerNumber { get; }

		/// <summary>
		/// Gets the weight of the copper in the layer.
		/// </summary>
		string Weight { get; }

		/// <summary>
		/// Gets the name of the material.
		/// </summary>
		string MaterialName { get; }
	}
}
