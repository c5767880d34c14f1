/*
 * Reads from the "AdvPCB" server preferences which modifier keys go with mouse-wheel zoom and with
 * vertical and horizontal scrolling. Each section holds three boolean flags, and GetModifiers
 * combines them into a Keys value. The properties keep the last values read and stay Keys.None
 * until UpdateMouseWheelModifiers is called. That method has to be called again to pick up changed
 * preferences.
 */
using System.Windows.Forms;
using DXP;
using RT_ClientServerInterface;

namespace CSharpPlugin.Utils
{
    public class PreferencesService
    {
        public const string SystemPreferencesServer = "AdvPCB";

        public const string SystemPreferencesMouseZoomSection = "MouseConfiguration.Zoom Main Window";
        public const string SystemPreferencesMouseVerticalScrollSection = "MouseConfiguration.Vertical Scroll";
        public const string SystemPreferencesMouseHorizontalScrollSection = "MouseConfiguration.Horizontal Scroll";


        private static class SystemPreferencesKeys
        {
            public const string CtrlKeyPressed = "CtrlKeyPressed";
            public const string ShiftKeyPressed = "ShiftKeyPressed";
            public const string AltKeyPressed = "AltKeyPressed";
        }

        public Keys MouseWheelZoomModifier { get; private set; }
        public Keys MouseWheelHorizontalScrollModifier { get; private set; }
        public Keys MouseWheelVerticalScrollModifier { get; private set; }

        /// <summary>
        /// Each of the three reads opens its own options reader, so one update reads the
        /// preferences three times.
        /// </summary>
        public void UpdateMouseWheelModifiers()
        {
            MouseWheelZoomModifier = GetModifiers(SystemPreferencesMouseZoomSection);
            MouseWheelVerticalScrollModifier = GetModifiers(SystemPreferencesMouseVerticalScrollSection);
            MouseWheelHorizontalScrollModifier = GetModifiers(SystemPreferencesMouseHorizontalScrollSection);
        }

        /// <summary>
        /// A missing section or missing flags give Keys.None. When a section has Ctrl and Shift
        /// set, the result is Keys.Control | Keys.Shift.
        /// </summary>
        private Keys GetModifiers(string section)
        {
            var result = Keys.None;
            var optionsReader = DXP.Utils.ServerOptionsReader(SystemPreferencesServer, false);
            if (optionsReader.SectionExists(section))
            {
                if (optionsReader.ReadBoolean(section, SystemPreferencesKeys.CtrlKeyPressed, false))
                {
                    result |= Keys.Control;
                }

                if (optionsReader.ReadBoolean(section, SystemPreferencesKeys.ShiftKeyPressed, false))
                {
                    result |= Keys.Shift;
                }

                if (optionsReader.ReadBoolean(section, SystemPreferencesKeys.AltKeyPressed, false))
                {
                    result |= Keys.Alt;
                }
            }

            return result;
        }
    }
}
