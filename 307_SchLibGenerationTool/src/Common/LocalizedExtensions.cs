using SchLibGenerationTool.Properties;

namespace SchLibGenerationTool.Common
{
    public static class LocalizedExtensions
    {
        /// <summary>An enum value's shown name: the text named "&lt;enum&gt;_&lt;value&gt;", else the value's name.</summary>
        public static string GetLocalizedEnumName(this Enum value) =>
            Resources.ResourceManager.GetString($"{value.GetType().Name}_{value}") ?? value.ToString();
    }
}
