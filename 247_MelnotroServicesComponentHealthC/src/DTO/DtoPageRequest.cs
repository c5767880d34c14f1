using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Melnotro.Services.ComponentHealth.Contracts.DTO
{
    /// <summary>
    /// Pagination request for getting the components or the issues.
    /// For some requests used the same model "Melnotro.Services.ComponentHealth.Contracts.DTO.DtoPageRequestModel".
    /// For paginate_mx endpoint used "Melnotro.Services.ComponentHealth.Contracts.DTO.DtoPageRequest".
    /// </summary>
    public class DtoPageRequest
    {
        /// <summary>
        /// Search text query string: all properties will be used in search procedure.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Limit of the entries on the page.
        /// The optimal value of the page size is 50.
        /// The maximum page size is limited by the 500.
        /// </summary>
        [Range(1, 500)]
        public int Limit { get; set; }

        /// <summary>
        /// Offset from the beginning of list.
        /// Offset index calculated from zero.
        /// </summary>
        public int Offset { get; set; }

        /// <summary>
        /// Sort properties of components or issues.
        /// Example Sort: ["itemGuid:name"],
        /// where ItemGuid - item's guid, name - property name which is used for the sorting.
        /// </summary>
        public string[] Sort { get; set; }

        /// <summary>
        /// Fields of components or issues.
        /// The names can be specified by the valid variety: P_Pn or p_pn or ThisIsParameterKey.
        /// The asterisk symbol “*” means the required field.
        /// The names of fields is case sensitive.
        /// Each field can have different types.
        /// The fields must be match with the column names.
        /// The names of columns depends of report and may contain mandatory and optional fields.
        /// Mandatory columns depends on a report:
        /// 1) NoPCL report:  “itemGuid”  , “name” and “isUsed”.
        /// 2) Stock report:  “itemGuid”  , “name” and “isUsed”.
        /// 3) MFRLifecycles report: “itemGuid”, “name”, “ Mpn”, “isUsed” and “ Mfr”.
        /// 4) YearsToEndOfLife report: “itemGuid”, “name” and “isUsed”.
        /// 5) NoType report: “itemGuid”, “name” and “isUsed”.
        /// 6) Unused report: “itemGuid”, “name” and “isUsed”.
        /// 7) TemplateVersion report: “itemGuid”, “name” and “isUsed”.
        /// 8) MissedParameters report: “itemGuid”, “name”, “missedParameterName” and “isUsed”.
        /// 9) ParameterType report: “itemGuid”, “name”, “ typeIssue” and “isUsed”.
        /// 10) NameDuplicates: “itemGuid”, “name”, “ltemCount” and “isUsed”.
        /// 11) PclDuplicates: “itemGuid”, “name”, “ltemCount” and “isUsed”.
        /// 12) OutOfDate:  “itemGuid”, “name” and “isUsed”.
        /// 13) YearsToEndOfLife: “itemGuid”, “name”, “ltemCount” and “isUsed”.
        ///
        /// </summary>
        public string[] Fields { get; set; }


        /// <summary>
        /// Filters with By and NotBy sub-filter with IEnumerable of string values.
        /// </summary>
        public Dictionary<string, List<string>> Facets { get; set; }
    }
}
