/*
 * Extension type strings for A360API's filter[extension.type] parameters. BIM360Hub and TeamHub
 * share one value, so they filter identically.
 */
namespace SelsaRix.UploaderStorage.A360
{
    public static class A360ExtensionType
    {
        public const string BIM360Hub = @"hubs:autodesk.core:Hub";
        public const string TeamHub = @"hubs:autodesk.core:Hub";
        public const string PersonalHub = @"hubs:autodesk.a360:PersonalHub";
        public const string Folder = @"folders:autodesk.core:Folder";
        public const string File = @"items:autodesk.core:File";
        public const string FileVersion = @"versions:autodesk.core:File";
    }
}
