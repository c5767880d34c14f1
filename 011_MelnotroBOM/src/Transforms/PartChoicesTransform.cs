/*
 * Writes one catalog part choice's manufacturer and supplier details into a component's indexed
 * BOM parameters, with both sets filed under the same index.
 */
using Melnotro.BOM.Catalog;
using Melnotro.BOM.Schema;

namespace Melnotro.BOM.Transforms
{
	/// <summary>
	/// Transforms the Catalog Part Choices to BOM parameters for exporting.
	/// </summary>
	/// <seealso cref="IBomSchemaTransform" />
	public sealed partial class PartChoicesTransform : IBomSchemaTransform
	{
		/// <summary>
		/// Instances are obtained only through Default, which builds a new one on every access.
		/// </summary>
		private PartChoicesTransform()
		{
		}

		/// <summary>
		/// Gets a default instance.
		/// </summary>
		public static IBomSchemaTransform Default => new PartChoicesTransform();

		/// <summary>
		/// Forwards to the dictionary's SetParameter, keeping the value's own type; isSystem is
		/// false unless a caller sets it.
		/// </summary>
		private void SetBomParameter<T>(IBomParameterDictionary parameters, string name, T value, BomParameterSource source, bool isSystem = false)
		{
			parameters.SetParameter(name, value, isSystem: isSystem, source: source);
		}

		/// <summary>
		/// The single index names both the manufacturer slot and the supplier slot, so one part
		/// choice fills matching positions in both parameter families.
		/// </summary>
		private void ExportToBomParameters(IBomParameterDictionary parameters, IBomPartChoice partChoice, int supplierIndex, BomParameterSource source)
		{
			SetBomParameter(parameters, ParameterName.Manufacturer.Name(supplierIndex), partChoice.Manufacturer, source);
			SetBomParameter(parameters, ParameterName.Manufacturer.PartNumber(supplierIndex), partChoice.ManufacturerPartNo, source);
			SetBomParameter(parameters, ParameterName.Manufacturer.Lifecycle(supplierIndex), partChoice.LifecycleStatus, source);
			SetBomParameter(parameters, ParameterName.Manufacturer.Packaging(supplierIndex), partChoice.ManufacturerPackaging, source);
			// This identifier is the only value flagged as a system parameter.
			SetBomParameter(parameters, ParameterName.Manufacturer.AlnevioId(supplierIndex), partChoice.AlnevioId, source, isSystem: true);

			SetBomParameter(parameters, ParameterName.Supplier.Name(supplierIndex), partChoice.Supplier, source);
			SetBomParameter(parameters, ParameterName.Supplier.PartNumber(supplierIndex), partChoice.SupplierPartNo, source);
			SetBomParameter(parameters, ParameterName.Supplier.Currency(supplierIndex), partChoice.Currency, source);
			SetBomParameter(parameters, ParameterName.Supplier.Stock(supplierIndex), partChoice.AvailableQuantity, source);
			SetBomParameter(parameters, ParameterName.Supplier.Packaging(supplierIndex), partChoice.SupplierPackaging, source);
			SetBomParameter(parameters, ParameterName.Supplier.ProviderName(supplierIndex), partChoice.ProviderName, source);
			SetBomParameter(parameters, ParameterName.Supplier.ProviderGuid(supplierIndex), partChoice.ProviderGuid, source);
		}
	}
}
