namespace Melnotro.Controls.Wpf
{
    /// <summary>Gives (or takes) a row's value of an unbound column; false leaves it to the grid.</summary>
    public interface ICustomUnboundColumnDataHandler
    {
        bool Handled(object model, string fieldName, int rowIndex, bool isGetData, ref object value);
    }

    /// <summary>Gives the text a cell shows for its value; false leaves the grid's text.</summary>
    public interface ICustomColumnDisplayTextProvider
    {
        bool TryGetDisplayText(object model, string fieldName, int rowIndex, object value, ref string displayText);
    }

    /// <summary>Gives the value a real number column's filter shows and compares; false leaves the grid's.</summary>
    public interface IDecimalColumnFilterDataHandler
    {
        bool IsHandled(string fieldName, ref object displayValue, ref object editValue);
    }
}
