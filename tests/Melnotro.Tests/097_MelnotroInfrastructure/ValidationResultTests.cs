/*
 * Checks ValidationResult. Validators derived from ValidatorBase return results whose annotations
 * are merged into an overall result. That result can be queried by target object or property,
 * cleared per target and cloned. Wrapped in ValidationException, it gives the error text as the
 * message. An annotation made without a severity counts as an error.
 */
using System.Linq;
using Melnotro.Infrastructure.Validation;
using Xunit;

namespace Melnotro.Tests.MelnotroInfrastructure
{
    public class ValidationResultTests
    {
        private class Part
        {
            public string Name { get; set; }
        }

        private class PartValidator : ValidatorBase<Part, string[]>
        {
            public PartValidator(Part part, string[] takenNames) : base(part, takenNames) { }

            /// <summary>
            /// A null or blank name gives an empty-name error; otherwise a name found in the
            /// context list gives a duplicate error, so one part yields at most one annotation.
            /// </summary>
            public override IValidationResult Validate()
            {
                var result = new ValidationResult<string[]>(ValidationContext);
                if (string.IsNullOrWhiteSpace(ObjectToValidate.Name))
                    result.Annotations.Add(new ValidationAnnotation(ObjectToValidate, nameof(Part.Name), "Name can not be empty", ValidationSeverity.Error));
                else if (ValidationContext.Contains(ObjectToValidate.Name))
                    result.Annotations.Add(new ValidationAnnotation(ObjectToValidate, nameof(Part.Name), "Duplicate name: " + ObjectToValidate.Name, ValidationSeverity.Error));
                return result;
            }
        }

        [Fact]
        public void A_failed_validation_reports_its_error_on_the_target_and_property_and_in_the_exception_message()
        {
            var taken = new[] { "R1" };
            var bad = new Part { Name = "R1" };
            var good = new Part { Name = "R2" };
            var overall = new ValidationResult(taken, null);

            overall.Merge(new PartValidator(bad, taken).Validate());
            overall.Merge(new PartValidator(good, taken).Validate());

            Assert.True(overall.HasErrors);
            // Only bad collides with the taken R1; good's R2 yields no annotation.
            Assert.Equal("Duplicate name: R1", overall.GetErrorsForTarget(bad).Single().Content);
            Assert.Empty(overall.GetErrorsForTarget(good));
            Assert.Single(overall.GetErrorsForProperty(nameof(Part.Name)));
            // With a single error, the exception message is that error's text.
            Assert.Equal("Duplicate name: R1", new ValidationException(overall).Message);
        }

        [Fact]
        public void Clearing_a_target_drops_only_its_findings_and_a_clone_keeps_what_it_had()
        {
            var a = new Part();
            var b = new Part();
            var overall = new ValidationResult(null);
            // Both parts have null names, so each contributes one empty-name error.
            overall.Merge(new PartValidator(a, new string[0]).Validate());
            overall.Merge(new PartValidator(b, new string[0]).Validate());
            // The clone is taken before clearing and still holds both errors afterwards.
            var clone = overall.Clone();

            // Removes only the annotations whose target is a.
            overall.ClearForTarget(a);

            Assert.Empty(overall.GetAnnotationsForTarget(a));
            Assert.Single(overall.GetAnnotationsForTarget(b));
            Assert.Equal(2, clone.Errors.Count());
        }

        [Fact]
        public void An_annotation_given_no_severity_is_an_error()
        {
            var result = new ValidationResult();
            result.Annotations.Add(new ValidationAnnotation(null, null, "Deviation found"));

            Assert.True(result.HasErrors);
        }
    }
}
