/*
 * Placeholder tokens for designator format strings, each starting with '$'. $Component is also the
 * start of $ComponentPrefix and $ComponentIndex, so a replacement by plain text search has to
 * handle the two longer tokens before $Component.
 */
namespace Melnotro.Sch.Data.Project.Project
{
    public static class DesignatorFormatKeywords
    {
        public const string RoomName = "$RoomName";
        
        public const string ChannelPrefix = "$ChannelPrefix";
        
        public const string ChannelIndex = "$ChannelIndex";
        
        public const string ChannelAlpha = "$ChannelAlpha";
        
        public const string SheetDesignator = "$SheetDesignator";
        
        public const string SheetNumber = "$SheetNumber";
        
        public const string DocumentNumber = "$DocumentNumber";
        
        public const string ComponentPrefix = "$ComponentPrefix";
        
        public const string ComponentIndex = "$ComponentIndex";
        
        public const string Component = "$Component";
    }
}
