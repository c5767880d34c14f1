/*
 * Edits a BOM column's name and alias. Given an existing column, the constructor loads its
 * parameter name, or its header if it is not parameter based, and locks the name unless the column
 * is custom. The IDataErrorInfo members run CheckColumnName for the Name field, and ApplyTo
 * renames the target and sets its alias.
 */
namespace Melnotro.ActiveBOM.Server.Dialogs
{
    using BOM.Common.UI.Dialogs.Core;
    using ViewModels;
    using Columns;

    public class ColumnNamesViewModel : DialogViewModelBase, System.ComponentModel.IDataErrorInfo
    {
        private readonly BillOfMaterials bom;
        private readonly BomColumn existingColumn;
        private string name;

        public ColumnNamesViewModel(BillOfMaterials bom, BomColumn existingColumn = null)
        {
            this.bom = bom;
            this.existingColumn = existingColumn;
            if (existingColumn != null)
            {
                // Only custom columns may be renamed.
                this.NameIsReadonly = !existingColumn.IsCustomColumn;
                this.Name = (existingColumn as BomParameterBasedColumn)?.ParameterName ?? existingColumn.Header;
                this.Alias = existingColumn.Alias;
            }
        }

        public override string Title => "Enter Column Properties";

        public string Name
        {
            get => this.name;
            set => this.Set(ref this.name, value);
        }

        public bool NameIsReadonly { get; set; }

        public string Alias { get; set; }

        public void ApplyTo(BomColumn target)
        {
            target.Rename(this.Name);
            target.Alias = this.Alias;
        }

        string System.ComponentModel.IDataErrorInfo.this[string columnName]
        {
            get
            {
                if (columnName == nameof(this.Name))
                {
                    return CheckColumnName(this.bom, this.existingColumn, this.Name, out var message) ? null : message;
                }

                return null;
            }
        }

        /// <summary>
        /// Only Name is validated, since the indexer returns null for Alias.
        /// </summary>
        string System.ComponentModel.IDataErrorInfo.Error => ((System.ComponentModel.IDataErrorInfo)this)[nameof(this.Name)] ?? ((System.ComponentModel.IDataErrorInfo)this)[nameof(this.Alias)];

        /// <summary>
        /// The checks run in a set order. First, a name equal to the existing column's parameter
        /// name passes at once, so keeping an unchanged name is not flagged as a clash with itself.
        /// Next, a blank name fails with an empty-name message. Last, a name the BOM's
        /// ParameterNameUniqueness rule does not accept fails as non-unique.
        /// </summary>
        internal static bool CheckColumnName(BillOfMaterials bom, BomColumn existingColumn, string name, out string message)
        {
            message = null;
            if (name == (existingColumn as BomParameterBasedColumn)?.ParameterName)
            {
                return true;
            }

            if (string.IsNullOrWhiteSpace(name))
            {
                message = "Column name must not be empty.";
            }
            else if (!bom.ParameterNameUniqueness.IsSatisfiedFor(name))
            {
                message = "Columns name must be unique.";
                return false;
            }

            return message == null;
        }
    }
}
