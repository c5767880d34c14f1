/*
 * Fixed names and a caption that identify the pins panel and its server module.
 */
namespace Melnotro.PinsPanel
{
    public static class Constants
    {
        public const string PinsPanelServerModuleName = "Melnotro.PinsPanel";
        public const string PinsPanelName = "PinsPanel";
        public const string PinsPanelCaption = "Pins";
    }
}
