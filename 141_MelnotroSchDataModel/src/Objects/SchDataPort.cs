/*
 * Holds a port's text, shape and I/O attributes along with two connection points, PortLocation1
 * and PortLocation2, each a point paired with a side. SetStyle, SetWidth, SetLocation and MoveByXY
 * all recompute the points through CalcPortLocations, so the points follow the port's geometry;
 * SetHeight does not trigger a recompute. The copy constructor and CopyFieldsTo carry every field
 * across, connection points included. MarkFontEntryInFontTable flags this port's font in the
 * shared font manager before deferring to the base.
 */
using Melnotro.Dxp.Interfaces;
using Melnotro.Sch.DataModel.FontManager;
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.Interfaces.Objects;
using Basic;
using rt_basic;
using RT_SchDataModel;
using Rt_Schematic;
using System;

namespace Melnotro.Sch.DataModel.Objects
{
    public class SchDataPort : SchDataParametrizedGroup, ISchDataPort, ISchDataObjectDefinitionContainer
    {
        private const string DefaultName = "Port";

        private THorizontalAlign alignment;

        private bool autoSize;

        private TSize borderWidth;

        private int fontID;

        private string harnessType;

        private int height;

        private TPortIO portIOType;

        private string name;

        private TPortArrowStyle style;

        private uint textColor;

        private int width;

        public string ObjectDefinitionId { get; set; }

        /// <summary>
        /// The tuples are immutable, so a point is changed by building a new tuple, never by
        /// editing one in place; copies can therefore share the same tuple instances.
        /// </summary>
        public Tuple<TPoint, TLeftRightSide> PortLocation1 { get; set; }

        public Tuple<TPoint, TLeftRightSide> PortLocation2 { get; set; }

        public bool ShowNetName { get; set; }

        public SchDataPort(ISch_BasicContainer owner, TObjectId objectId) : base(owner, objectId)
        {
        }

        /// <summary>
        /// Copies every port field directly, without calling setters, so CalcPortLocations is not
        /// run and the source's connection points are kept exactly.
        /// </summary>
        public SchDataPort(SchDataPort dataPort) : base(dataPort)
        {
            alignment = dataPort.alignment;
            autoSize = dataPort.autoSize;
            borderWidth = dataPort.borderWidth;
            fontID = dataPort.fontID;
            harnessType = dataPort.harnessType;
            height = dataPort.height;
            portIOType = dataPort.portIOType;
            name = dataPort.name;
            style = dataPort.style;
            textColor = dataPort.textColor;
            width = dataPort.width;
            ObjectDefinitionId = dataPort.ObjectDefinitionId;
            PortLocation1 = dataPort.PortLocation1;
            PortLocation2 = dataPort.PortLocation2;
            ShowNetName = dataPort.ShowNetName;
        }

        public THorizontalAlign GetAlignment() => alignment;

        public bool GetAutoSize() => autoSize;

        public TSize GetBorderWidth() => borderWidth;

        public int GetFontID() => fontID;

        public string GetHarnessType() => harnessType;

        public int GetHeight() => height;

        public TPortIO GetIOType() => portIOType;

        public string GetName() => name;

        public TPortArrowStyle GetStyle() => style;

        public uint GetTextColor() => textColor;

        public int GetWidth() => width;

        public void SetAlignment(THorizontalAlign value)
        {
            alignment = value;
        }

        public void SetAutoSize(bool value)
        {
            autoSize = value;
        }

        public void SetBorderWidth(TSize value)
        {
            borderWidth = value;
        }

        public void SetFontID(int value)
        {
            fontID = value;
        }

        public void SetHarnessType(string value)
        {
            harnessType = value;
        }

        public void SetHeight(int value)
        {
            height = value;
        }

        public void SetIOType(TPortIO value)
        {
            portIOType = value;
        }

        public void SetName(string value)
        {
            name = value;
        }

        /// <summary>
        /// The style decides between the horizontal and vertical layouts in CalcPortLocations, so
        /// the points are rebuilt.
        /// </summary>
        public void SetStyle(TPortArrowStyle value)
        {
            style = value;
            CalcPortLocations();
        }

        public void SetTextColor(uint value)
        {
            textColor = value;
        }

        /// <summary>
        /// When no bounding rectangle is given, the width supplies the offset in both layouts (X
        /// for horizontal, Y for vertical), so the points are rebuilt.
        /// </summary>
        public void SetWidth(int value)
        {
            width = value;
            CalcPortLocations();
        }

        public override void MarkFontEntryInFontTable()
        {
            SchDataFontManager.Instance.SetSaveFlag(fontID);
            base.MarkFontEntryInFontTable();
        }

        public override void CopyFieldsTo(ISchDataObject dataObject)
        {
            base.CopyFieldsTo(dataObject);

            var port = dataObject as ISchDataPort;
            if (port == null)
            {
                return;
            }

            // SetStyle and SetWidth recompute the target's points from the target's own location
            // along the way; PortLocation1 and PortLocation2 are assigned afterward, so the final
            // points are the source's.
            port.SetName(name);
            port.SetHarnessType(harnessType);
            port.SetStyle(style);
            port.SetBorderWidth(borderWidth);
            port.SetIOType(portIOType);
            port.SetAlignment(alignment);
            port.SetTextColor(textColor);
            port.SetFontID(fontID);
            port.SetWidth(width);
            port.SetHeight(height);
            port.SetAutoSize(autoSize);
            port.ObjectDefinitionId = ObjectDefinitionId;
            port.PortLocation1 = PortLocation1;
            port.PortLocation2 = PortLocation2;
            port.ShowNetName = ShowNetName;
        }

        /// <summary>
        /// Fields are assigned directly, so CalcPortLocations is not run here and the connection
        /// points stay as they were until the style, width or location changes. The width is read
        /// from a per-unit table.
        /// </summary>
        public override void SetDefault(TUnitSystem unit)
        {
            base.SetDefault(unit);

            name = DefaultName;
            harnessType = String.Empty;
            style = TPortArrowStyle.ePortNone;
            portIOType = TPortIO.ePortUnspecified;
            alignment = THorizontalAlign.eRightAlign;
            width = Rt_Schematic.Consts.cDefaultPortWidth[unit];
            height = 1000000;
            fontID = SchDataFontManager.Instance.GetDefaultHorizontalSysFontId();
            borderWidth = TSize.eZeroSize;
            autoSize = true;
            textColor = SchDataColorPreferences.Instance.GetPortText();
            ObjectDefinitionId = null;
            ShowNetName = true;

            SetColor(SchDataColorPreferences.Instance.GetPortBorder());
            SetAreaColor(SchDataColorPreferences.Instance.GetPortFill());
        }

        public override void SetLocation(TLocation value)
        {
            base.SetLocation(value);
            CalcPortLocations();
        }

        public override void MoveByXY(int x, int y)
        {
            base.MoveByXY(x, y);
            CalcPortLocations();
        }

        /// <summary>
        /// Horizontal styles: PortLocation1 sits at X plus the width (or the rectangle's width),
        /// tagged eLeftSide, and PortLocation2 sits at the location, tagged eRightSide. With
        /// location (100,200) and width 500, the points are (600,200) and (100,200). Vertical
        /// styles: PortLocation1 is at the location, tagged eTopSide, and PortLocation2 is below it
        /// by the rectangle's height, or by the width when no rectangle is given. A rectangle of
        /// height 300 gives (100,500). Any other style throws ArgumentOutOfRangeException.
        /// </summary>
        public void CalcPortLocations(TCoordRect? boundingRect = null)
        {
            switch (GetStyle())
            {
                case TPortArrowStyle.ePortNone:
                case TPortArrowStyle.ePortLeft:
                case TPortArrowStyle.ePortRight:
                case TPortArrowStyle.ePortLeftRight:
                    PortLocation1 = Tuple.Create(new TPoint
                        {
                            X = GetLocation().X + (boundingRect?.Width() ?? GetWidth()),
                            Y = GetLocation().Y
                        },
                        TLeftRightSide.eLeftSide);
                    PortLocation2 = Tuple.Create(new TPoint { X = GetLocation().X, Y = GetLocation().Y }, TLeftRightSide.eRightSide);
                    break;
                case TPortArrowStyle.ePortTop:
                case TPortArrowStyle.ePortBottom:
                case TPortArrowStyle.ePortTopBottom:
                case TPortArrowStyle.ePortNoneVertical:
                    PortLocation1 = Tuple.Create(new TPoint { X = GetLocation().X, Y = GetLocation().Y }, TLeftRightSide.eTopSide);
                    PortLocation2 = Tuple.Create(new TPoint
                        {
                            X = GetLocation().X, Y = GetLocation().Y + (boundingRect?.Height() ?? GetWidth())
                        },
                        TLeftRightSide.eBottomSide);
                    break;
                default:
                    throw new ArgumentOutOfRangeException($"Unhandled value for port style: {GetStyle()}");
            }
        }
    }
}
