using Melnotro.Edp.SupplyChain.Contracts.Attributes;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData
{
    /// <summary>
    /// PageSize defaults to 50 and Offset to 0. The Range attributes allow a PageSize of 0 and
    /// apply only when validation runs.
    /// </summary>
    public class PartSearchRequestBase
    {
        private const int DefaultPageSize = 50;

        /// <summary>
        /// The lookup operation begins at the specified index.
        /// </summary>
        /// <example>100</example>
        [Range(0, int.MaxValue)]
        public int Offset { get; set; }

        /// <summary>
        /// The maximum number of results to retrieve per page.
        /// </summary>
        /// <example>100</example>
        [Range(0, int.MaxValue)]
        public int PageSize { get; set; } = DefaultPageSize;

        /// <summary>
        /// Defines operations with parts when processing the request.
        /// </summary>
        /// <example>
        /// The following sample values are allowed: "CreateCopy", "Manageable", null.
        /// </example>

        [EnumDataType(typeof(PartItemFilter))]
        public PartItemFilter Filter { get; set; }

        /// <summary>
        /// Defaults to an empty array, so it is never null unless set to null.
        /// </summary>
        public IReadOnlyList<string> Options { get; set; } = Array.Empty<string>();
    }
}
