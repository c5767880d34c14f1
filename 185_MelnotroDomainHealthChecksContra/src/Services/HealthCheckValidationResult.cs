/*
 * Outcome of validation: a success flag plus error items.
 */
using System.Collections.Generic;

namespace Melnotro.Domain.HealthChecks.Contracts.Services
{
    public class HealthCheckValidationResult
    {
        /// <summary>
        /// True only for results from SuccessResult; both Error factories leave it false.
        /// </summary>
        public bool Success { get; set; }
        /// <summary>
        /// Null on success; set only by the Error factories.
        /// </summary>
        public IReadOnlyCollection<ValidationErrorItem> Errors { get; set; }

        public static HealthCheckValidationResult SuccessResult()
        {
            return new HealthCheckValidationResult
            {
                Success = true
            };
        }

        /// <summary>
        /// Wraps a single error in a one-element array.
        /// </summary>
        public static HealthCheckValidationResult Error(ValidationErrorItem error)
        {
            return Error(new[] {error});
        }
        
        public static HealthCheckValidationResult Error(IReadOnlyCollection<ValidationErrorItem> errors)
        {
            return new HealthCheckValidationResult
            {
                Errors = errors
            };
        }

        /// <summary>
        /// One problem found. RuleId stays null for health-check-level errors such as duplicate or
        /// missing rules.
        /// </summary>
        public class ValidationErrorItem
        {
            public string HealthCheckId { get; set; }
            public string RuleId { get; set; }
            public string Message { get; set; }
        }
    }
}
