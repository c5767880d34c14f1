/*
 * Declares one connection entry: its system flag, entry type, pins, addresses, mated parts and pin
 * mapping, the part placed on it with its vault, item and revision GUID strings, and its
 * termination type and child designators. Members are bound by vtable slot in declaration order,
 * so their order has to stay fixed.
 */
using System.Runtime.InteropServices;

namespace Rt_SystemDesign
{
    [Guid("1A3272B3-F3A3-4FC8-9686-8D610D00DED0")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IConnectionEntryDrawingObject : IParametrizedDrawingPrimitive, IDrawingPrimitive, IDesignatorHolder, IDrawingObjectWithMatedEntry
    {
        bool GetIsSystem();

        void SetIsSystem(bool isSystem);

        bool CanChangeIsSystem();


        EntryType GetEntryType();

        void SetEntryType(EntryType entryType);


        int GetNumberOfPins();


        int GetEntryNumber();

        IDrawingObjectAddress[] GetAddresses();

        IDrawingObjectMatedPartMap[] GetMatedParts();

        void MapPins(IDrawingObjectMatedPartMap selectedMatedPartMap, PinMappingType mappingType);


        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPart();

        /// <summary>
        /// errorReason is passed by ref, so the callee can hand a reason string back alongside the
        /// bool result.
        /// </summary>
        bool AddPartToEntry(ref string errorReason);

        void AddManagedPartToEntry(string vaultGUID, string itemGUID, string revisionGUID, bool replaceMode);

        void RemovePartFromEntry();

        string GetVaultGUID();

        string GetRevisionGUID();

        string GetItemGUID();

        void ValidateLink();


        TerminationType GetTerminationType();

        bool CanChangeTerminationType();

        void SetTerminationType(TerminationType value);


        /// <summary>
        /// Only the first child designator can be set; the last has a getter alone.
        /// </summary>
        string GetFirstChildDesignator();

        void SetFirstChildDesignator(string value);

        string GetLastChildDesignator();
    }
}
