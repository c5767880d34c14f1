/*
 * Declares the COM view of the routing via style rule. It holds minimum, maximum and preferred via
 * widths and hole widths as ints. It also holds a switch for using via templates and a list of
 * allowed templates keyed by template id. As an IUnknown-based interface, its members are bound by
 * slot in declaration order.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_RoutingViaStyleRule : IPCB_Rule, IPCB_Primitive
    {
        int GetState_MinWidth();

        int GetState_MaxWidth();

        int GetState_PreferedWidth();

        int GetState_MinHoleWidth();

        int GetState_MaxHoleWidth();

        int GetState_PreferedHoleWidth();

        void SetState_MinWidth(int argValue);

        void SetState_MaxWidth(int argValue);

        void SetState_PreferedWidth(int argValue);

        void SetState_MinHoleWidth(int argValue);

        void SetState_MaxHoleWidth(int argValue);

        void SetState_PreferedHoleWidth(int argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_UseViaTemplates();

        void SetState_UseViaTemplates([MarshalAs(UnmanagedType.I1)] Boolean argValue);

        // The via templates the rule allows, by template id (038's via style mapping).
        int GetViaTemplateCount();

        /// <summary>
        /// The index goes with GetViaTemplateCount, and the template comes back as a COM interface
        /// pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PadViaTemplate GetViaTemplate(int argIndex);

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsViaTemplateUsed(string argTemplateId);

        /// <summary>
        /// Adds a single entry from an id and a name, while DeleteAllViaTemplates below empties the
        /// whole list.
        /// </summary>
        void AddViaTemplate(string argTemplateId, string argTemplateName);

        void DeleteAllViaTemplates();
    }
}
