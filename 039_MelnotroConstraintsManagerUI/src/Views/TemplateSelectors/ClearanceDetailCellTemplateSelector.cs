/*
 * Decides, for each cell of the clearance detail grid, whether it shows the editable clearance
 * template or the empty template. The row's ClearanceType picks a cut-off name in the ordered
 * availableColumns list. That name and the columns before it get the editable template. Every
 * other cell, row type or item falls through to the empty template.
 */
using Melnotro.ConstraintsManager.Implementation.Rules.Manufacturing;
using Melnotro.ConstraintsManager.UI.Models.Rules;
using DevExpress.Xpf.Grid;
using System.Linq;
using System.Windows;
using System.Windows.Controls;


namespace Melnotro.ConstraintsManager.UI.Views.TemplateSelectors
{
    using System.Collections.Generic;

    public class ClearanceDetailCellTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Both keys are resolved from the container element, so the templates must be findable
        /// from the cell's resources.
        /// </summary>
        private const string TemplateName = "ClearanceDetailTableCellTemplate";
        private const string EmptyTemplateName = "ClearanceDetailTableEmptyCellTemplate";

        //Важно сохранить нижний порядок колонок. Первые для Copper идут Arc-Track-SmdPad-THPad-Via
        private readonly string[] availableColumns = { "Arc", "Track", "SmdPad", "THPad", "Via", "Fill", "Poly", "Region", "Copper", "Text" };

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var element = container as FrameworkElement;

            if (item is GridCellData gridCell)
            {
                if (gridCell.RowData.Row is ClearancePart part)
                {
                    var availableCell = new string[] { };
                    var column = gridCell.Column.FieldName;
                    switch (part.ClearanceType)
                    {
                        case ObjectClearanceType.StandartLayout:
                        case ObjectClearanceType.BgaLayout:
                        case ObjectClearanceType.Text:
                        case ObjectClearanceType.DiffPairsRouting:
                        case ObjectClearanceType.BoardOutlineClearance:
                        case ObjectClearanceType.HigtSpeedLayout:
                            {
                                // Each of these types passes its own enum name. For Text the loop
                                // stops at Text, giving Text plus Arc through Copper, which is all
                                // ten columns. A name that is not in the list never breaks the
                                // loop, so every column is included.
                                availableCell = GetAvailableColumns(part.ClearanceType.ToString());
                                if (availableCell.Contains(column))
                                {
                                    return element?.TryFindResource(TemplateName) as DataTemplate;
                                }
                            }
                            break;
                        case ObjectClearanceType.Copper:
                            {
                                // With the key Copper the list is Copper, Arc, Track, SmdPad,
                                // THPad, Via, Fill, Poly and Region, so the Text column stays
                                // empty.
                                availableCell = GetAvailableColumns(part.Name == "Copper" ? "Copper" : part.ClearanceType.ToString());

                                if (availableCell.Contains(column))
                                {
                                    return element?.TryFindResource(TemplateName) as DataTemplate;
                                }
                            }

                            break;
                        case ObjectClearanceType.SMDPad:
                            {
                                // SmdPad gives SmdPad, Arc and Track, so only those three columns
                                // are editable for SMD pad rows.
                                availableCell = GetAvailableColumns("SmdPad");

                                if (availableCell.Contains(column))
                                {
                                    return element?.TryFindResource(TemplateName) as DataTemplate;
                                }
                            }

                            break;
                        case ObjectClearanceType.THPad:
                            {
                                // THPad gives THPad, Arc, Track and SmdPad.
                                availableCell = GetAvailableColumns("THPad");

                                if (availableCell.Contains(column))
                                {
                                    return element?.TryFindResource(TemplateName) as DataTemplate;
                                }
                            }

                            break;
                        case ObjectClearanceType.Neck:
                            {
                                // No column name equals the empty key, so the loop never breaks
                                // and every listed column is editable for Neck rows.
                                availableCell = GetAvailableColumns(string.Empty);
                                if (availableCell.Contains(column))
                                {
                                    return element?.TryFindResource(TemplateName) as DataTemplate;
                                }
                            }
                            break;
                    }
                }
            }
            // Reached for non-grid items, rows that are not ClearancePart, unlisted clearance
            // types and columns outside the computed list.
            return element?.TryFindResource(EmptyTemplateName) as DataTemplate;
        }

        /// <summary>
        /// Returns the key first, then every entry of availableColumns before the first entry equal
        /// to the key. With no match, all entries follow. The order of availableColumns therefore
        /// decides which columns count for each key.
        /// </summary>
        private string[] GetAvailableColumns(string columnName)
        {
            var filters= new List<string>();
            filters.Add(columnName);

            foreach (var item in availableColumns)
            {
                if (item == columnName)
                {
                    break;
                }
                filters.Add(item);
            }
            return filters.ToArray();
        }
    }
}
