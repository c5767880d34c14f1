namespace Melnotro.ExtensibleLibraries.Wpf.Properties
{
    /// <summary>The grid's texts (undo step names and confirmations); the .resx is not in the source, so they are plain values.</summary>
    internal static class Resources
    {
        internal static string UIAction_EntityAdd => "Add {0}";
        internal static string UIAction_EntityUpdate => "Update {0}";
        internal static string UIAction_EntityDeleteSingle => "Delete entity";
        internal static string UIAction_EntityDeleteMany => "Delete {0} entities";
        internal static string UIAction_EntityPropertyChange => "Change {0} of {1}";
        internal static string UIAction_EntityTypeChange => "Change type of {0}";
        internal static string Confirmation_DeleteSingleEntity => "Delete the selected entity?";
        internal static string Confirmation_DeleteManyEntities => "Delete the {0} selected entities?";
        internal static string Confirmation_SaveChangesOnWindowClosing => "Save the changes before closing?";
    }
}
