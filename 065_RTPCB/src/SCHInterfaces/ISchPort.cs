/*
 * Declares the COM contract for reading and writing a schematic port's state: name, arrow style,
 * I/O direction, alignment, colours, size, font, border, cross-reference, connected end, display
 * strings and harness settings. The interface is IUnknown-based, so its methods take table slots
 * in declaration order after QueryInterface, AddRef and Release. A native caller and this
 * declaration must therefore agree member for member.
 */
using Basic;
using EDMS_ConstantGUIDs;
using Rt_Schematic;
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface ISchPort (implemented by the schematic data model's SchPort).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchPort : IParametrizedGroup
    {
        /// <summary>
        /// This is slot 3, the first after the three IUnknown slots. GetState_Name comes after
        /// seventeen setters, so it sits at slot 20. Inserting a member anywhere above shifts every
        /// later slot by one.
        /// </summary>
        void SetState_Name(string value);
        void SetState_Style(TPortArrowStyle value);
        void SetState_IOType(TPortIO value);
        void SetState_Alignment(THorizontalAlign value);
        void SetState_TextColor(uint value);
        void SetState_Width(int value);
        void SetState_Height(int value);
        void SetState_FontId(int fontId);
        void SetState_BorderWidth(TSize value);
        void SetState_AutoSize(bool value);
        void SetState_ShowNetName(bool value);
        void SetState_CrossRef(string value);
        void SetState_ConnectedEnd(TPortConnectedEnd value);
        void SetState_OverrideDisplayString(string value);
        void SetState_HarnessTypeInferred(bool value);
        void SetState_IsHarnessObject(bool value);
        void SetState_HarnessType(string value);
        string GetState_Name();
        TPortArrowStyle GetState_Style();
        TPortIO GetState_IOType();
        THorizontalAlign GetState_Alignment();
        uint GetState_TextColor();
        int GetState_Width();
        int GetState_Height();
        int GetState_FontId();
        TSize GetState_BorderWidth();
        bool GetState_AutoSize();
        string GetState_CrossRef();
        string GetState_CrossRefObjectsInfo();
        TPortConnectedEnd GetState_ConnectedEnd();
        string GetState_OverrideDisplayString();
        /// <summary>
        /// This getter has no matching setter here; the only display string a caller can set
        /// through this interface is the override string.
        /// </summary>
        string GetState_DisplayString();
        bool GetState_HarnessTypeInferred();
        bool GetState_IsHarnessObject();
        string GetState_HarnessType();
        bool GetState_ShowNetName();
        bool IsVertical();
        TRotationBy90 GetOrientation();
        void AdjustWidth();
        void ToggleIOType(bool wholeCycle);
        /// <summary>
        /// The setter and the getter both take a TUnitSystem argument besides the flag, so through
        /// this interface the flag is addressed per unit system as well as per port.
        /// </summary>
        void SetState_DefaultCrossRefHidden(TUnitSystem argUnitSystem, bool value);
        bool GetState_DefaultCrossRefHidden(TUnitSystem argUnitSystem);
        void SetState_HarnessColor(uint value);
        uint GetState_HarnessColor();
        bool GetState_IsCustomStyle();
    }
}
