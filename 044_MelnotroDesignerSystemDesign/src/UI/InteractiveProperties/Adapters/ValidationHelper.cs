/*
 * Checks a proposed parameter name in three steps: blank, duplicate, then forbidden characters. It
 * throws a ValidationException carrying the matching message at the first failure.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text.RegularExpressions;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Parameters;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters
{
    public class ValidationHelper
    {
        private const string EmptyParameterNameErrorMessage = "Parameter name must not be empty";
        private const string DuplicateParameterNameErrorMessage = "Parameter name must be unique";
        private const string InvalidCharacterErrorMessage = "Parameter name can contain only alphanumeric and underscore characters";

        public static void ValidateNewParameterName(string value, DrawingDocumentParameter documentParameter, IDrawingParameter[] parameters)
        {
            // The name is upper-cased first, so all the later comparisons ignore case.
            var newName = value.ToUpper();

            if (string.IsNullOrWhiteSpace(newName))
            {
                throw new ValidationException(EmptyParameterNameErrorMessage);
            }

            // Names equal to the parameter's current name are left out, so renaming it to itself
            // or changing only its case passes. Example: renaming "Speed" to "speed" passes, but
            // renaming it to "RATE" fails if another parameter is named "rate".
            if (parameters.Any(p => p.Name.ToUpper() != documentParameter.Name.ToUpper() && p.Name.ToUpper() == newName))
            {
                throw new ValidationException(DuplicateParameterNameErrorMessage);
            }

            // This set matches whitespace and a list of punctuation marks. A single match fails
            // the name. Underscore is not in the set, so it is allowed.
            var validateParameterName = new Regex(@"[\s\[\]!\""#$%&'()*+,./:;<=>?@\^`{|}~-]");

            if (validateParameterName.Match(newName).Success)
            {
                throw new ValidationException(InvalidCharacterErrorMessage);
            }
        }
    }
}
