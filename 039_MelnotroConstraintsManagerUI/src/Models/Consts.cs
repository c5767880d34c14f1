/*
 * Parameter-name constants whose values equal their own identifiers through nameof, so renaming
 * one changes its string.
 */
namespace Melnotro.ConstraintsManager.UI.Models
{
    public static class Consts
    {
        public static class ParamNames
        {
            public const string SetAsCurrent = nameof(SetAsCurrent);
            public const string PropertyName = nameof(PropertyName);
        }
    }
}
