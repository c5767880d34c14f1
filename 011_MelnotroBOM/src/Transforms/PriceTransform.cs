/*
 * Adds supplier pricing to every component that has a catalog item. For each part choice it picks
 * a unit price and order quantity for the component quantity times the production quantity, and
 * converts the price to the target currency when it can. It then writes unit price, order
 * quantity, subtotal and per-board subtotal under that part choice's index. Settings are fixed
 * when Quantity builds the transform, and they choose between a plain price-break lookup and an
 * automatic rule that may round up to a cheaper break.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Melnotro.BOM.Catalog;
using Melnotro.BOM.Schema;

namespace Melnotro.BOM.Transforms
{
	/// <summary>
	/// Calculates the selected parameters for each component.
	/// </summary>
	/// <seealso cref="Melnotro.BOM.Transforms.IBomSchemaTransform" />
	public sealed class PriceTransform : IBomSchemaTransform
	{
		/// <summary>
		/// Converts from one currency to another.
		/// </summary>
		/// <param name="amount">The amount of money.</param>
		/// <param name="fromCurrency">The currency code to convert from.</param>
		/// <param name="toCurrency">The currency code to convert to.</param>
		/// <returns>The converted amount of money or <see cref="double.NaN"/> if the function was unable to convert.</returns>
		public delegate double ConvertCurrency(double amount, string fromCurrency, string toCurrency);

		/// <summary>
		/// Multiplies each component's per-board quantity to give the total quantity to price.
		/// </summary>
		private readonly int productionQuantity;
		private readonly string currency;
		private readonly bool autoSupplierQuantity;
		/// <summary>
		/// May be null, in which case no conversion happens and prices stay in the part choice's
		/// currency.
		/// </summary>
		private readonly ConvertCurrency convertCurrency;

		private PriceTransform(int productionQuantity, string currency, bool autoSupplierQuantity, ConvertCurrency convertCurrency)
		{
			this.productionQuantity = productionQuantity;
			this.currency = currency;
			this.autoSupplierQuantity = autoSupplierQuantity;
			this.convertCurrency = convertCurrency;
		}

		///  Returns the supplier options to fit the quantity needs.
		/// <param name="quantity">Quantity of production.</param>
		/// <param name="currency">The currency code to use.</param>
		/// <returns></returns>
		public static IBomSchemaTransform Quantity(int quantity, string currency, bool autoSupplierQuantity, ConvertCurrency convertCurrency = null)
		{
			return new PriceTransform(quantity, currency, autoSupplierQuantity, convertCurrency);
		}

		/// <summary>
		/// Performs transformation on the specified schema.
		/// </summary>
		/// <param name="schema">The source schema to transform.</param>
		/// <returns>Transformed schema.</returns>
		public IBomSchema TransformSchema(IBomSchema schema)
		{
			foreach (var component in schema.Components)
			{
				if (component.CatalogItem == null)
					continue;

                // Incremented before each part choice, so the first one uses index 0. When the
                // component has that part-number parameter, the start drops to -2 and every index
                // shifts down by one.
                var supplierIndex = -1;

                if (component.Parameters.Contains("DigiKeyPartNumber"))
                {
                    supplierIndex--;
                }

                var totalQuantity = component.Quantity * productionQuantity;

                // A zero or negative total, including a zero production quantity, skips the whole
                // component.
                if (totalQuantity <= 0)
                    continue;
				
				foreach (var partChoice in component.CatalogItem.PartChoices)
				{

					// Incremented before the skips below, so indices stay tied to the part
					// choice's position even when a choice gets no price.
					supplierIndex++;

					int calculatedQuantity;
					Double unitPrice;
					if (autoSupplierQuantity)
					{
						CalculatePriceAndQuantity_Auto(partChoice, totalQuantity, out unitPrice, out calculatedQuantity);
					}
					else
					{
						CalculatePriceAndQuantity(partChoice, totalQuantity, out unitPrice, out calculatedQuantity);
					}

					// With no matching price break or a non-positive price, nothing is written for
					// this choice.
					if (double.IsNaN(unitPrice) || unitPrice <= 0.0)
						continue;

					// The currency parameter is rewritten only when conversion succeeds; on
					// failure, the price is written in the part choice's own currency and its
					// currency parameter is left as is.
					if (!string.IsNullOrWhiteSpace(currency) &&
						!string.IsNullOrWhiteSpace(partChoice.Currency) &&
						!currency.Equals(partChoice.Currency, StringComparison.OrdinalIgnoreCase) &&
						TryConvertCurrency(ref unitPrice, partChoice.Currency, currency))
					{
						SetBomParameter(component, ParameterName.Supplier.Currency(supplierIndex), currency);
					}

					SetBomParameter(component, ParameterName.Supplier.UnitPrice(supplierIndex), unitPrice.AsMoney());
					SetBomParameter(component, ParameterName.Supplier.OrderQuantity(supplierIndex), calculatedQuantity);
					SetBomParameter(component, ParameterName.Supplier.Subtotal(supplierIndex), (unitPrice * calculatedQuantity).AsMoney());
					// The per-board subtotal uses the component's own quantity, not the order
					// quantity.
					SetBomParameter(component, ParameterName.Supplier.SubtotalPerBoard(supplierIndex), (unitPrice * component.Quantity).AsMoney());
				}
			}

			return schema;
		}

		private void CalculatePriceAndQuantity(IBomPartChoice partChoice, int totalQuantity, out double unitPrice, out int quantity)
		{
			var selectedPriceBreak = partChoice.PriceBreak.LastOrDefault(p => p.Quantity <= totalQuantity);
			if (selectedPriceBreak != null)
			{
				unitPrice = selectedPriceBreak.UnitPrice;
				quantity = totalQuantity;
				return;
			}

			unitPrice = double.NaN;
			quantity = 0;
		}

		private void CalculatePriceAndQuantity_Auto(IBomPartChoice partChoice, int totalQuantity, out double unitPrice, out int quantity)
		{
			// An empty price-break list leaves NaN and 0, so the caller skips the choice.
			unitPrice = double.NaN;
			quantity = 0;
			IList<IBomPriceBreak> priceBreaks = partChoice.PriceBreak;

			for (int i = 0; i < priceBreaks.Count; i++)
			{
				//do not allow multiple head break case
				if (priceBreaks[i].Quantity > totalQuantity && quantity > 0)
					break;

				// The quantity rounds up to a break only when the first break is already above the
				// total; for example, a total of 5 with a first break of 10 orders 10.
				quantity = (quantity == 0 && priceBreaks[i].Quantity > totalQuantity) ? priceBreaks[i].Quantity : totalQuantity;
				unitPrice = priceBreaks[i].UnitPrice;
				
				// The switch check runs only when the total lies strictly between this break and
				// the next; a total equal to a break skips it.
				if (i + 1 < priceBreaks.Count && priceBreaks[i].Quantity < totalQuantity && priceBreaks[i + 1].Quantity > totalQuantity)
				{
					int nextPriceBreakQuan = priceBreaks[i + 1].Quantity;
					double nextPriceBreakPrice = priceBreaks[i + 1].UnitPrice;

					//(-+) -->  (++)  
					if (quantity * unitPrice > nextPriceBreakQuan * nextPriceBreakPrice)
					{
						quantity = nextPriceBreakQuan;
						unitPrice = nextPriceBreakPrice;
					}
				}
			}
		}

		private bool TryConvertCurrency(ref double amount, string fromCurrency, string toCurrency)
		{
			// A missing converter counts as a failure, and the amount changes only when conversion
			// succeeds.
			var convertedAmount = convertCurrency?.Invoke(amount, fromCurrency, toCurrency) ?? double.NaN;
			if (double.IsNaN(convertedAmount))
			{
				return false;
			}

			amount = convertedAmount;
			return true;
		}

		private void SetBomParameter<T>(IBomComponent component, string name, T value)
		{
			// CatalogItem is non-null here because TransformSchema skips components that have
			// none.
			component.Parameters.SetParameter(name, value, source: component.CatalogItem.SupplyInfo.ParameterSource);
		}
	}
}
