/*
 * Marks a class with fixed pairs of a ConfigurationControls value and a visibility flag, set only
 * through the constructor.
 */
using System;

namespace SelsaRix.ConfigurationStore
{
    /// <summary>
    /// AllowMultiple lets one class carry a separate entry for each control.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ConfigurationControlVisibilityAttribute : Attribute
    {
        #region Properties
        public bool Visible { get; private set; }
        public ConfigurationControls Control { get; private set; }
        #endregion

        #region Constructor
        public ConfigurationControlVisibilityAttribute(ConfigurationControls controlName, bool visible)
        {
            Control = controlName;
            Visible = visible;
        }
        #endregion
    }
}
