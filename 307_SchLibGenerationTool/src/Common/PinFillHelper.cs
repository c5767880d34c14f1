using SchLibGenerationTool.Model;

namespace SchLibGenerationTool.Common
{
    /// <summary>
    /// A pin's property set from text, as pasted or imported: the position is a number, the
    /// electrical type and the side are read by their names (the enum's or the shown one, without
    /// regard to case), a designator may not be empty; text that cannot be read is refused and the
    /// pin is left as it was.
    /// </summary>
    public static class PinFillHelper
    {
        public static bool SetPinValue(Pin pin, PinProperty property, string value)
        {
            value = value?.Trim() ?? string.Empty;
            switch (property)
            {
                case PinProperty.Position:
                    if (!int.TryParse(value, out int position))
                    {
                        return false;
                    }
                    pin.Position = position;
                    return true;
                case PinProperty.GroupName:
                    pin.GroupName = value;
                    return true;
                case PinProperty.DisplayName:
                    pin.DisplayName = value;
                    return true;
                case PinProperty.Designator:
                    if (value.Length == 0)
                    {
                        return false;
                    }
                    pin.Designator = value;
                    return true;
                case PinProperty.ElectricalType:
                    if (!TryParse(value, out TPinElectrical electrical))
                    {
                        return false;
                    }
                    pin.ElectricalType = electrical;
                    return true;
                case PinProperty.Description:
                    pin.Description = value;
                    return true;
                case PinProperty.Side:
                    if (!TryParse(value, out Sides side))
                    {
                        return false;
                    }
                    pin.Side = side;
                    return true;
                default:
                    return false;
            }
        }

        private static bool TryParse<T>(string value, out T result) where T : struct, Enum
        {
            foreach (T candidate in Enum.GetValues(typeof(T)))
            {
                if (string.Equals(candidate.ToString(), value, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(candidate.GetLocalizedEnumName(), value, StringComparison.OrdinalIgnoreCase))
                {
                    result = candidate;
                    return true;
                }
            }
            result = default;
            return false;
        }
    }
}
