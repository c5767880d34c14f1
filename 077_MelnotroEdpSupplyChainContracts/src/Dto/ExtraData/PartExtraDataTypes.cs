using System;
using System.Collections.Generic;

namespace Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData
{
    /// <summary>
    /// The three icon URLs are separate and optional. Items may be null when unset.
    /// </summary>
    public class PartExtraDataProvider
    {
        public string Id { get; set; }

        public string Name { get; set; }
        
        public string Description { get; set; }
        
        public Uri SvgIconUrl { get; set; }
        public Uri PngIcon16x16Url { get; set; }
        public Uri PngIcon32x32Url { get; set; }

        public List<PartExtraDataItem> Items { get; set; }

        public string GetDataActionName { get; set; }

        public string GetDataActionHint { get; set; }
    }

    /// <summary>
    /// One data item a provider can supply. Type selects which kind of value it yields.
    /// </summary>
    public class PartExtraDataItem
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public PartExtraDataItemType Type { get; set; }

        /// <summary>
        /// Defines whether paid data parameter should only be shown in customer UI, 
        /// or also in Admin UI. SupplyChain-Parameters should have 'AdminAlso' value, 
        /// while other parameters should have 'CustomerOnly' value.
        /// </summary>
        public PartExtraDataParameterPaidLevel PaidLevel { get; set; }

        /// <summary>
        /// Valid only for parametric data or other parameter related data items.
        /// </summary>
        public PartExtraDataParameterAttributes ParameterAttributes { get; set; }
    }

    /// <summary>
    /// Category is nullable and left unset for SupplyChain items.
    /// </summary>
    public class PartExtraDataParameterAttributes
    {
        public PartExtraDataParameterDataType DataType { get; set; }

        /// <summary>
        /// For SupplyChain-Parameters should be null.
        /// </summary>
        public PartExtraDataParameterCategory? Category { get; set; }

        public bool CanApplyAsComponentParameter { get; set; }
    }

    /// <summary>
    /// A single name and value pair, both kept as plain text.
    /// </summary>
    public class PartExtraDataParametricData
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }
}
