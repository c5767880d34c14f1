using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ActiveBOM.Validation;
using Melnotro.BOM.Validation;

namespace Melnotro.ActiveBOM.Server.ViewModels
{
    /// <summary>
    /// The issues the BOM's checks find in its lines, at the levels of the document's check
    /// settings (the manager's check options follow them); checked again when the BOM or a line's
    /// parameter changes.
    /// </summary>
    public class BomIssueSet
    {
        private readonly BillOfMaterials bom;
        private IReadOnlyList<IBomComponentIssue> all = new List<IBomComponentIssue>();

        public BomIssueSet(BillOfMaterials bom, BomValidationSettingsStorage settings)
        {
            this.bom = bom;
            Settings = settings;
        }

        public BomValidationSettingsStorage Settings { get; }

        public IReadOnlyList<IBomComponentIssue> All => all;

        public event EventHandler Changed;

        /// <summary>
        /// The issues of the line's components.
        /// </summary>
        public IReadOnlyList<IBomComponentIssue> For(BomItem item)
        {
            var components = new HashSet<BOM.Schema.IBomComponent>(item.ComponentsFlatten) { item.Component };
            return all.Where(issue => components.Contains(issue.Component)).ToList();
        }

        public void Update()
        {
            all = bom.Manager.GetIssues().All;
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// A line's parameter changed: its checks run again.
        /// </summary>
        public void NotifyItemParameterChanged(BomItem item, string parameter) => Update();
    }
}
