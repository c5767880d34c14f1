/*
 * Defines six string constants whose values name states: normal, hover, active, activehot,
 * disabled and pressed.
 */
namespace RT_UIThemes;

public class Consts
{
    public const string cStateNormal = "normal";
    public const string cStateHover = "hover";
    public const string cStateActive = "active";
    public const string cStateActiveHot = "activehot";
    public const string cStateDisabled = "disabled";
    public const string cStatePressed = "pressed";
}
