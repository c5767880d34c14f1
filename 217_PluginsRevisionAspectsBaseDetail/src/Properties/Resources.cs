namespace Plugins.RevisionAspects.BaseDetails.Wpf.Properties
{
    /// <summary>
    /// The lifecycle aspect's texts (its resource file is not in the tree: plain texts made from their names).
    /// </summary>
    public static class Resources
    {
        public static string Text_RetrievingLifecycleInf => "Retrieving lifecycle information...";

        public static string Text_NolifecycleInfAvailable => "No lifecycle information available";

        public static string Text_ItemLifecycleInf => "Item lifecycle information";

        public static string Text_RevisionHasNotYetBeenReleased => "Revision {0} has not yet been released";

        public static string Text_RevisionHasUndergone => "Revision {0} has undergone {1} lifecycle state change(s)";

        public static string Text_RevisionIsInTheState => "Revision {0} is in the {1} state";

        public static string Text_LifecycleInfNotAvailable => "Lifecycle information not available";
    }
}
