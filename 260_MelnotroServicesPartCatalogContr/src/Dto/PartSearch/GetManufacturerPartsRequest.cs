/*
 * Requests manufacturer parts by keyword, by supplier part number or by manufacturer part number,
 * with optional supplier, manufacturer and part-source filters. Paging and options are inherited
 * from PartSearchRequestBase, and the one-search-field rule is checked through IValidatableObject.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartSearch
{
    public class GetManufacturerPartsRequest : PartSearchRequestBase, IValidatableObject
    {
        /// <summary>
        /// More than one of Keyword, SupplierPartNumber or ManufacturerPartNumber can't be non-empty at the same time.
        /// </summary>
        public string? Keyword { get; set; }

        public string? SupplierName { get; set; }

        public string? SupplierPartNumber { get; set; }

        public string? ManufacturerName { get; set; }
        
        public string? ManufacturerPartNumber { get; set; }

        public string? PartSourceGuid { get; set; }

        public string? PartSourceType { get; set; }

        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // Counts the non-blank search fields, treating whitespace-only values as empty;
            // SupplierName and ManufacturerName are not counted. For example, Keyword "abc" with a
            // whitespace-only ManufacturerPartNumber counts 1 and passes, Keyword plus
            // SupplierPartNumber counts 2 and fails, and all three blank passes.
            if ((string.IsNullOrWhiteSpace(Keyword) ? 0 : 1) +
                (string.IsNullOrWhiteSpace(SupplierPartNumber) ? 0 : 1) +
                (string.IsNullOrWhiteSpace(ManufacturerPartNumber) ? 0 : 1) > 1)
            {
                return new[]
                {
                    new ValidationResult("Only one of parameters Keyword, SupplierPartNumber, ManufacturerPartNumber can be filled in at the same time.")
                };
            }

            return Array.Empty<ValidationResult>();
        }
    }
}
