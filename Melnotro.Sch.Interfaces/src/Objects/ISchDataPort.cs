/*
 * Describes a port symbol: name, I/O type, arrow style, alignment, size and auto-size, border
 * width, font and text color, harness type, and two location-and-side pairs filled by
 * CalcPortLocations.
 */
using Basic;
using System;
using EDMS_ConstantGUIDs;
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's Port object (implemented by Melnotro.Sch.DataModel's SchDataPort).
    /// </summary>
    public interface ISchDataPort : ISchDataParametrizedGroup
    {
        /// <summary>
        /// The same kind of string that the document's GetObjectDefinition takes.
        /// </summary>
        string ObjectDefinitionId { get; set; }
        /// <summary>
        /// Each location is an immutable Tuple, so changing either its point or its side means
        /// assigning a whole new tuple.
        /// </summary>
        Tuple<TPoint, TLeftRightSide> PortLocation1 { get; set; }
        Tuple<TPoint, TLeftRightSide> PortLocation2 { get; set; }
        bool ShowNetName { get; set; }
        THorizontalAlign GetAlignment();
        bool GetAutoSize();
        Rt_Schematic.TSize GetBorderWidth();
        int GetFontID();
        string GetHarnessType();
        int GetHeight();
        TPortIO GetIOType();
        string GetName();
        TPortArrowStyle GetStyle();
        uint GetTextColor();
        int GetWidth();
        void SetAlignment(THorizontalAlign value);
        void SetAutoSize(bool value);
        void SetBorderWidth(Rt_Schematic.TSize value);
        void SetFontID(int value);
        void SetHarnessType(string value);
        void SetHeight(int value);
        void SetIOType(TPortIO value);
        void SetName(string value);
        void SetStyle(TPortArrowStyle value);
        void SetTextColor(uint value);
        void SetWidth(int value);
        /// <summary>
        /// The bounding rectangle is optional and nullable; a call with no argument passes null.
        /// </summary>
        void CalcPortLocations(TCoordRect? boundingRect = null);
    }
}
