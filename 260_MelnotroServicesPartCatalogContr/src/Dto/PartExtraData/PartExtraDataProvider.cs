/*
 * Describes one extra-data provider: its id, name and description, an SVG icon URL and 16- and
 * 32-pixel PNG icon URLs, the parameter items it offers, item groups that list parameter ids, and
 * the label and hint text for its get-data action.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartExtraData
{    
    public class PartExtraDataProvider
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public Uri SvgIconUrl { get; set; }

        public Uri PngIcon16x16Url { get; set; }
        
        public Uri PngIcon32x32Url { get; set; }        

        public List<PartExtraDataItem> Items { get; set; }

        public List<PartExtraDataItemGroup> ItemGroups { get; set; }

        public string GetDataActionName { get; set; }

        public string GetDataActionHint { get; set; }

        /// <summary>
        /// This field is deprecated.
        /// </summary>
        [Obsolete]
        public string ParametersPromptHint { get; set; }
    }
}
