/*
 * Declares the COM interface for one recorded parameter change. It exposes the parameter concerned
 * and get/set pairs for original and new name, value and existence, plus system, visible-on-add
 * and enabled flags. It also offers Revert and queries that classify the change as an add, remove,
 * value change or rename, including their disabled forms.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface IParameterChange: one parameter's state before and after a change.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IParameterChange
    {
        IParameter GetParameter();
        string GetOrigName();
        void SetOrigName(string value);
        /// <summary>
        /// The bool and string members here carry no MarshalAs, so interop uses its COM defaults:
        /// VARIANT_BOOL for bool and BSTR for string.
        /// </summary>
        bool GetOrigExists();
        void SetOrigExists(bool value);
        string GetOrigValue();
        void SetOrigValue(string value);
        bool GetIsSystem();
        void SetIsSystem(bool value);
        string GetNewName();
        void SetNewName(string value);
        bool GetNewExists();
        void SetNewExists(bool value);
        string GetNewValue();
        void SetNewValue(string value);
        bool GetVisibleOnAdd();
        void SetVisibleOnAdd(bool value);
        bool GetEnabled();
        void SetEnabled(bool value);
        void Revert();
        string Value();
        bool Exists();
        bool IsAdd();
        bool IsRemove();
        bool IsValueChange();
        bool IsRename();
        bool IsDisabledAdd();
        bool IsDisabledRemove();
        bool IsDisabledValueChange();
    }
}
