using Melnotro;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.Contracts.Services.OutputGeneration.Reporting;
using PDNAnalyzer.DataModel.Reporting.HtmlExport.Enums;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace PDNAnalyzer.DataModel.Reporting.HtmlExport.Tables.ReportTable
{
    /// <summary>
    /// Engine data table item.
    /// </summary>
    public class Item
    {
        #region Data struct

        /// <summary>
        /// Tags for formatting.
        /// </summary>
        public List<ReportTag> Tags { get; }

        /// <summary>
        /// Value if it numeric type.
        /// </summary>
        public double? ValueAsDouble { get; private set; }

        /// <summary>
        /// Get value type.
        /// </summary>
        public TableValueType TypeOfValue { get; private set; }

        // Item value.
        private string value = string.Empty;

        // Special keys signatures.
        private static readonly Dictionary<TableSpecialKeys, string> specialKeySignatures = new Dictionary<TableSpecialKeys, string>()
        {
            {TableSpecialKeys.Celsius, "TableSpecialKeySignature_Celsius"},
            {TableSpecialKeys.Micro, "TableSpecialKeySignature_Micro"}
        };

        // Special keys formatting table.
        private static readonly Dictionary<TableSpecialKeys, Dictionary<TableFormatingContext, string>> specialKeysFormatting = new Dictionary<TableSpecialKeys, Dictionary<TableFormatingContext, string>>()
        {
            {TableSpecialKeys.Celsius, new Dictionary<TableFormatingContext, string>()
            {
                { TableFormatingContext.WPF, "℃" },
                { TableFormatingContext.HTML, "&deg;C" }
            } },
            {TableSpecialKeys.Micro, new Dictionary<TableFormatingContext, string>()
            {
                { TableFormatingContext.WPF, "μ" },
                { TableFormatingContext.HTML, "&mu;" }
            } }
        };

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="val">Value</param>
        /// <param name="tags">Tags for formatting.</param>
        public Item(string val, params ReportTag[] tags)
        {
            // Tags are copied into a new list, so later changes to the passed array do not affect
            // the item.
            Tags = new List<ReportTag>(tags);
            SetValue(val);
        }
        #endregion

        #region Misc

        /// <summary>
        /// Set item value.
        /// </summary>
        /// <param name="val"></param>
        public void SetValue(string val)
        {
            // A null value keeps the current value, which starts as empty, but the type is still
            // checked again.
            if (val != null)
            {
                value = val;
            }
            RecheckValueType();
        }

        /// <summary>
        /// Get item value with special keys replaced for the given context.
        /// </summary>
        /// <param name="context">Replacing context.</param>
        /// <returns></returns>
        public string GetValue(TableFormatingContext context = TableFormatingContext.None)
        {
            // Don't replace anything for local context.
            if (context == TableFormatingContext.None) return value;

            var retVal = value;
            // Each special-key signature is replaced in turn with the text for the context. For
            // example, in HTML "5 TableSpecialKeySignature_Celsius" becomes "5 &deg;C".
            foreach (TableSpecialKeys item in Enum.GetValues(typeof(TableSpecialKeys)))
            {
                string oldTag = specialKeySignatures[item];
                string replacement = specialKeysFormatting[item][context];
                retVal = retVal.Replace(oldTag, replacement);
            }
            return retVal;
        }

        /// <summary>
        /// Get item value with tags.
        /// </summary>
        /// <param name="context">Replacing context.</param>
        /// <returns>Item value with tags.</returns>
        public string GetFullTaggedStr(TableFormatingContext context = TableFormatingContext.None)
        {
            string taggedStr = GetValue(context);
            foreach (var tag in Tags)
            {
                // Each tag wraps the result of the one before it, so the last tag in the list ends
                // up outermost.
                tag.WrapStr(ref taggedStr);
            }

            return taggedStr;
        }

        /// <summary>
        /// Get all tagged objects in item.
        /// </summary>
        /// <returns>List of all tagged objects in item.</returns>
        public List<object> GetTargetObjects()
        {
            var targetObjects = new List<object>();
            foreach (var tag in Tags)
            {
                targetObjects.AddRange(tag.GetTargetObjects());
            }
            return targetObjects;
        }
        #endregion


        #region Private methot
        /// <summary>
        /// Revalidate value type.
        /// </summary>
        private void RecheckValueType()
        {
            TypeOfValue = TableValueType.String;
            ValueAsDouble = null;
            // The type is decided on the raw value, so text that holds special-key signatures is
            // tested before they are replaced.
            if (StringHelper.IsNumericValue(GetValue()))
            {
                TypeOfValue = TableValueType.Numeric;
                string errorText;
                // Conversion errors are ignored, and ValueAsDouble keeps whatever the helper
                // returns.
                ValueAsDouble = StringHelper.TextValueStringToDouble(GetValue(), out errorText);
            }
        }
        #endregion
    }
}
