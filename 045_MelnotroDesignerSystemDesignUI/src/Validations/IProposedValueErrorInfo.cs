using System.Globalization;

namespace Melnotro.Designer.SystemDesign.UI.Validations
{
    /// <summary>
    /// A data item that checks a value proposed for one of its properties before it is set; the
    /// error, or null when the value is accepted.
    /// </summary>
    public interface IProposedValueErrorInfo
    {
        object GetError(string propertyName, object value, CultureInfo cultureInfo);
    }
}
