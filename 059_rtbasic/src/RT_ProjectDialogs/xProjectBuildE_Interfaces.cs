/*
 * Declares byte-sized enums for how and where a document is saved, each with a constant pair
 * marking its lowest and highest member. It also declares a COM interface over a list of migration
 * items, which callers read by count and index or extend by adding an item.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ProjectDialogs
{
    // --- ENUMS ---

    public enum TSaveDocumentDecision : byte { sddUndefined, sddDiscardChanges, sddSaveLocally, sddSaveToServer,
        // Another version's names of the same decisions.
        transferNothing = sddDiscardChanges,
        /// <summary>
        /// Each alias equals an existing member, so the enum still holds only four distinct values,
        /// 0 to 3.
        /// </summary>
        saveBefore = sddSaveLocally,
        storeToEDMS = sddSaveToServer }
    /// <summary>
    /// A zero-initialized field is sddUndefined, the same value as First, so an unset decision can
    /// be told apart from any real choice.
    /// </summary>
    public static class TSaveDocumentDecisionConsts { public const TSaveDocumentDecision First = TSaveDocumentDecision.sddUndefined; public const TSaveDocumentDecision Last = TSaveDocumentDecision.sddSaveToServer; }

    public enum TSaveDocumentKind : byte { sdkRegular, sdkFileless, sdkVCS }
    /// <summary>
    /// Last is sdkVCS, value 2, so the kinds span 0 to 2.
    /// </summary>
    public static class TSaveDocumentKindConsts { public const TSaveDocumentKind First = TSaveDocumentKind.sdkRegular; public const TSaveDocumentKind Last = TSaveDocumentKind.sdkVCS; }

    // --- INTERFACES ---

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("B2182751-7C7C-4B8F-8528-67B6CBB658D2")]
    public interface IVcsMigrationItemList
    {
        int GetCount();
        /// <summary>
        /// Callers pair this with GetCount to walk the list, passing an int index.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] IVcsMigrationItem GetItem(int argIndex);
        /// <summary>
        /// Takes no arguments and returns an item interface pointer, so the caller fills in the
        /// item through that pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] IVcsMigrationItem AddItem();
    }
}
