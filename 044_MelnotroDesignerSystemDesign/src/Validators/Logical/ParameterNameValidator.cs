/*
 * Validates parameter names. On top of the inherited non-empty and unique-among-siblings checks,
 * it rejects names holding whitespace or most ASCII punctuation, though not underscore.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.RegularExpressions;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Infrastructure.ObjectPropertyAccession;
using Melnotro.Infrastructure.Validators;

namespace Melnotro.Designer.SystemDesign.Validators.Logical;

internal class ParameterNameValidator<TParameter> : UniquePropertyValueLogicalValidator<TParameter, string>
    where TParameter : Parameter
{
    private const string InvalidCharacterErrorMessage =
        "Parameter name can contain only alphanumeric and underscore characters";

    public ParameterNameValidator(PropertyAccessor<TParameter, string> accessor) : base(accessor)
    {
    }

    protected override bool IsValueEmpty(string value)
    {
        return ValidationServiceInitializerBase.DefaultIsEmptyStringMethod(value);
    }

    protected override bool IsSameValues(string value1, string value2)
    {
        return ValidationServiceInitializerBase.DefaultIsSameStringsMethod(value1, value2);
    }

    public override bool CanSetValue(TParameter obj, string value, bool throwException)
    {
        // Empty and duplicate checks run first, so their messages take priority over the character
        // message.
        if (!base.CanSetValue(obj, value, throwException))
            return false;

        // Lists forbidden characters rather than allowed ones. "my-param" matches the hyphen and
        // fails, while "my_param" passes, and so would letters outside ASCII.
        var regex = new Regex(@"[\s\[\]!""#$%&'()*+,./:;<=>?@\^`{|}~-]");
        var match = regex.Match(value);
        if (match.Success)
        {
            if (throwException)
                throw new ValidationException(InvalidCharacterErrorMessage);

            return false;
        }

        return true;
    }
}
