/*
 * Holds the BOM's price totals and row count, refreshed on demand from the schema's totals store,
 * and raises Changed after each refresh.
 */
using Melnotro.BOM.Schema;
using System;

namespace Melnotro.ActiveBOM.Server.ViewModels
{
	public sealed class BomTotals
	{
		private readonly BillOfMaterials bom;

		public BomTotals(BillOfMaterials bom)
		{
			this.bom = bom;
		}

		public double ActualPriceTotal { get; private set; }
		public double ActualPricePerBoard { get; private set; }

		public double TargetPriceTotal { get; private set; }
		public double TargetPricePerBoard { get; private set; }

		public int Rows { get; private set; }

		public void Update()
		{
			// Recomputes the schema totals before reading them, so the values below are current.
			bom.Manager.Schema.UpdateTotals();

			var schema = bom.Manager.Schema;
			ActualPriceTotal = schema.Totals.Get(nameof(ActualPriceTotal), 0.0);
			ActualPricePerBoard = schema.Totals.Get(nameof(ActualPricePerBoard), 0.0);
			TargetPriceTotal = schema.Totals.Get(nameof(TargetPriceTotal), 0.0);
			TargetPricePerBoard = schema.Totals.Get(nameof(TargetPricePerBoard), 0.0);
			// Keys match the property names except for rows, which reads "TotalRows"; a missing
			// key gives zero.
			Rows = schema.Totals.Get("TotalRows", 0);

			// Raised only after all five values are set, so handlers see a consistent snapshot.
			Changed?.Invoke(this, EventArgs.Empty);
		}

		public event EventHandler Changed;
	}
}
