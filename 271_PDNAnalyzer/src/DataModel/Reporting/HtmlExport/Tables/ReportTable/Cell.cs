/*
 * Holds one table cell as an ordered list of items and renders it two ways: as tagged markup
 * joined with a caller-chosen divider, or as plain values joined with CRLF. Tag lookup, target
 * collection, numeric detection and comparison all read the same Items list, so an item added
 * through AddItem affects every one of them. CompareTo compares numerically only when both cells
 * hold a single numeric item. Otherwise it compares the plain value strings.
 */
using System;
using System.Collections.Generic;
using PDNAnalyzer.DataModel.Reporting.HtmlExport.Enums;

namespace PDNAnalyzer.DataModel.Reporting.HtmlExport.Tables.ReportTable
{
    public class Cell
    {
        public List<Item> Items { get; set; }

        public Cell()
        {
            Items = new List<Item>();
        }

        public Cell(Item item)
        {
            Items = new List<Item>();
            AddItem(item);
        }

        /// <summary>
        /// The divider goes only between items. For example, items A and B give A + divider + B,
        /// and an empty cell gives an empty string.
        /// </summary>
        public string GetFullTaggedStr(string itemsDividor, TableFormatingContext context = TableFormatingContext.None)
        {
            var taggedText = string.Empty;
            for (var i = 0; i < Items.Count; i++)
            {
                taggedText += Items[i].GetFullTaggedStr(context);

                if (i != Items.Count - 1)
                {
                    taggedText += itemsDividor;
                }
            }

            return taggedText;
        }

        public string GetValue(TableFormatingContext context = TableFormatingContext.None)
        {
            var valueText = string.Empty;
            for (var i = 0; i < Items.Count; i++)
            {
                valueText += Items[i].GetValue(context);

                if (i != Items.Count - 1)
                {
                    valueText += "\r\n";
                }
            }

            // The HTML entity for infinity becomes the literal symbol only in WPF context, and
            // only when the whole cell text equals the entity.
            if (context == TableFormatingContext.WPF && valueText == "&infin;")
            {
                valueText = "∞";
            }

            return valueText;
        }

        public List<T> GetTags<T>() where T : ReportTag
        {
            var tags = new List<T>();
            foreach (var item in Items)
            {
                // Items whose Tags list is null are skipped, so a cell with no tags yields an
                // empty list rather than failing.
                if (item.Tags != null)
                {
                    foreach (var tag in item.Tags)
                    {
                        if (tag is T instance)
                        {
                            tags.Add(instance);
                        }
                    }
                }
            }

            return tags;
        }

        public void AddItem(Item item)
        {
            Items.Add(item);
        }

        /// <summary>
        /// A cell counts as numeric only when it has exactly one item of numeric type. Empty and
        /// multi-item cells return false.
        /// </summary>
        public bool IsNumeric()
        {
            if (Items.Count != 1)
            {
                return false;
            }

            return Items[0].TypeOfValue == TableValueType.Numeric;
        }

        /// <summary>
        /// Reads only the first item, so it assumes a non-empty cell. CompareTo calls it only after
        /// IsNumeric has confirmed a single numeric item.
        /// </summary>
        public double GetAsNumeric()
        {
            return Items[0].ValueAsDouble.Value;
        }

        /// <summary>
        /// For example, numeric cells 9 and 10 order as 9 before 10. Under the string fallback,
        /// "10" would sort before "9".
        /// </summary>
        public int CompareTo(Cell compareToCell)
        {
            if (IsNumeric() && compareToCell.IsNumeric())
            {
                var asNumber = GetAsNumeric();
                var otherAsNumber = compareToCell.GetAsNumeric();

                return asNumber.CompareTo(otherAsNumber);
            }

            return GetValue().CompareTo(compareToCell.GetValue());
        }

        public List<object> GetTargetObjects()
        {
            // Collects the target objects of every item in item order. Duplicates are kept.
            var objects = new List<object>();
            foreach (var item in Items)
            {
                objects.AddRange(item.GetTargetObjects());
            }

            return objects;
        }
    }
}
