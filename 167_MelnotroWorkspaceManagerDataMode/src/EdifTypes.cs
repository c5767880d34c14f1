/*
 * Holds the EDIF keyword table that the parser indexes by reserved-word id, a string table for
 * each enumerated kind, the enums themselves with First and Last bounds, and the two exception
 * types the parser and linker throw. Each kind string table lists its names in the same order as
 * the matching enum. Casting an enum value to int therefore indexes its upper-case name.
 */
using System;

namespace Melnotro.WorkspaceManager.DataModel
{
    #region EdifTypes

    /// <summary>
    /// Contains only static tables and nested types; no instance state is declared.
    /// </summary>
    internal class EdifTypes
    {
        #region Public Reserved Words

        /// <summary>
        /// Indexed by ResWordID, so entry order must not change. The parser's open and close
        /// parenthesis ids are 6 and 7, and error messages and Read_Identifier look words up here
        /// by id. The punctuation marks come first, then the keywords.
        /// </summary>
        public static readonly string[] CReservedWords = new string[] {
            "-" ,"'" ,"!" ,"\"" ,"#" ,"$" ,"(" ,")" ,"*" ,"," ,"." ,"/" ,":" ,";" ,"?" ,"@" ,"[" ,"\\" ,"]" ,"^" ,"`" ,"{" ,"|" ,"}" ,"~" ,"+" ,"<" ,"=" ,">" ,"AcLoad" ,"Actual" ,"After" ,"Angle" ,"Annotate" ,"Apply" ,"Arc" ,"Array" ,"ArrayMacro" ,"ArrayRelatedInfo" ,"ArraySite" ,"AtLeast" ,"AtMost" ,"Author" ,"BaseArray" ,"Becomes" ,"Behavior" ,"Between" ,"Boolean" ,"BooleanDisplay" ,"BooleanMap" ,"BorderPattern" ,"BorderWidth" ,"BoundingBox" ,"Calculated" ,"Capacitance" ,"Cell" ,"CellRef" ,"CellType" ,"CenterCenter" ,"CenterLeft" ,"CenterRight" ,"Change" ,"Charge" ,"Circle" ,"Color" ,"Comment" ,"CommentGraphics" ,"Compound" ,"Conductance" ,"ConnectLocation" ,"Contents" ,"CornerType" ,"Criticality" ,"Current" ,"CurrentMap" ,"Curve" ,"Cycle" ,"DataOrigin" ,"DcFanInLoad" ,"DcFanOutLoad" ,"DcMaxFanIn" ,"DcMaxFanOut" ,"Delay" ,"Delta" ,"Derivation" ,"Design" ,"Designator" ,"Difference" ,"Direction" ,"Display" ,"Distance" ,"Document" ,"Dominates" ,"Dot" ,"Duration" ,"E" ,"Edif" ,"EdifLevel" ,"EdifVersion" ,"EnclosureDistance" ,"EndType" ,"Energy" ,"Entry" ,"Event" ,"Exactly" ,"Extend" ,"External" ,"Fabricate" ,"False" ,"Figure" ,"FigureArea" ,"FigureGroup" ,"FigureGroupObject" ,"FigureGroupOverride" ,"FigureGroupRef" ,"FigurePerimeter" ,"FigureWidth" ,"FillPattern" ,"Flux" ,"Follow" ,"ForbiddenEvent" ,"Frequency" ,"Generic" ,"GlobalPortRef" ,"Graphic" ,"GreaterThan" ,"GridMap" ,"Ignore" ,"IncludeFigureGroup" ,"Inductance" ,"Initial" ,"Inout" ,"Input" ,"Instance" ,"InstanceBackAnnotate" ,"InstanceGroup" ,"InstanceMap" ,"InstanceRef" ,"Integer" ,"IntegerDisplay" ,"Interface" ,"InterFigureGroupSpacing" ,"Intersection" ,"IntraFigureGroupSpacing" ,"Inverse" ,"Isolated" ,"Joined" ,"Justify" ,"KeywordDisplay" ,"KeywordLevel" ,"KeywordMap" ,"LessThan" ,"Library" ,"LibraryRef" ,"ListOfNets" ,"ListOfPorts" ,"LoadDelay" ,"LogicAssign" ,"LogicInput" ,"LogicList" ,"LogicMapInput" ,"LogicMapOutput" ,"LogicModel" ,"LogicOneOf" ,"LogicOutput" ,"LogicPort" ,"LogicRef" ,"LogicValue" ,"LogicWaveform" ,"LowerCenter" ,"LowerLeft" ,"LowerRight" ,"Maintain" ,"MaskLayout" ,"Mass" ,"Match" ,"Measured" ,"Member" ,"MiNoMax" ,"MiNoMaxDisplay" ,"Mnm" ,"MultipleValueSet" ,"MustJoin" ,"MX" ,"MXR90" ,"MY" ,"MYR90" ,"Name" ,"Net" ,"NetBackAnnotate" ,"NetBundle" ,"NetDelay" ,"NetGroup" ,"Netlist" ,"NetMap" ,"NetRef" ,"NoChange" ,"NonPermutable" ,"NotAllowed" ,"NotchSpacing" ,"Number" ,"NumberDefinition" ,"NumberDisplay" ,"OffPageConnector" ,"OffsetEvent" ,"OpenShape" ,"Orientation" ,"Origin" ,"Output" ,"OverhangDistance" ,"OverlapDistance" ,"Oversize" ,"Owner" ,"Page" ,"PageSize" ,"Parameter" ,"ParameterAssign" ,"ParameterDisplay" ,"Path" ,"PathDelay" ,"PathWidth" ,"PCBLayout" ,"Permutable" ,"PhysicalDesignRule" ,"Plug" ,"Point" ,"PointDisplay" ,"PointList" ,"Polygon" ,"Port" ,"PortBackAnnotate" ,"PortBundle" ,"PortDelay" ,"PortGroup" ,"PortImplementation" ,"PortInstance" ,"PortList" ,"PortListAlias" ,"PortMap" ,"PortRef" ,"Power" ,"Program" ,"Property" ,"PropertyDisplay" ,"ProtectionFrame" ,"Pt" ,"R0" ,"R180" ,"R270" ,"R90" ,"RangeVector" ,"Rectangle" ,"RectangleSize" ,"Rename" ,"Required" ,"Resistance" ,"Resolves" ,"Ripper" ,"Round" ,"Scale" ,"ScaleX" ,"ScaleY" ,"Schematic" ,"Section" ,"Shape" ,"Simulate" ,"SimulationInfo" ,"SingleValueSet" ,"Site" ,"Socket" ,"SocketSet" ,"Status" ,"Steady" ,"Stranger" ,"String" ,"StringDisplay" ,"Strong" ,"Symbol" ,"Symbolic" ,"Symmetry" ,"Table" ,"TableDefault" ,"Technology" ,"Temperature" ,"TextHeight" ,"Tie" ,"Time" ,"TimeInterval" ,"TimeStamp" ,"Timing" ,"Transform" ,"Transition" ,"Trigger" ,"True" ,"Truncate" ,"Unconstrained" ,"Undefined" ,"Union" ,"Unit" ,"Unused" ,"UpperCenter" ,"UpperLeft" ,"UpperRight" ,"UserData" ,"Version" ,"View" ,"ViewList" ,"ViewMap" ,"ViewRef" ,"ViewType" ,"Visible" ,"Voltage" ,"VoltageMap" ,"WaveValue" ,"Weak" ,"WeakJoined" ,"When" ,"Written"
        };

        /// <summary>
        /// Cell kind names in TAutoEdifCellKind order: index 0 is TIE, 1 is RIPPER and 2 is
        /// GENERIC.
        /// </summary>
        public static readonly string[] CCellKindStrings = new string[] {
            "TIE","RIPPER","GENERIC"
        };
        /// <summary>
        /// Corner kinds and end kinds share the same three names in the same order, matching their
        /// two enums.
        /// </summary>
        public static readonly string[] CCornerKindStrings = new string[] {
            "EXTEND","ROUND","TRUNCATE"
        };
        /// <summary>
        /// Index 2, REQUIRED, matches eDerivationKind_REQUIRED.
        /// </summary>
        public static readonly string[] CDerivationKindStrings = new string[] {
            "CALCULATED", "MEASURED","REQUIRED"
        };
        /// <summary>
        /// INOUT comes first, so index 0 is the inout direction, not input.
        /// </summary>
        public static readonly string[] CDirectionKindStrings = new string[] {
            "INOUT","INPUT","OUTPUT"
        };
        public static readonly string[] CEndKindStrings = new string[] {
            "EXTEND","ROUND","TRUNCATE"
        };
        /// <summary>
        /// Nine justification names, one per TAutoEdifJustifyKind value in the same order.
        /// </summary>
        public static readonly string[] CJustifyKindStrings = new string[] {
            "CENTERCENTER","CENTERLEFT","CENTERRIGHT","LOWERCENTER","LOWERLEFT","LOWERRIGHT","UPPERCENTER","UPPERLEFT","UPPERRIGHT"
        };
        /// <summary>
        /// Orientation names in enum order; MYR90 is listed before MXR90 in both places.
        /// </summary>
        public static readonly string[] COrientationKindStrings = new string[] {
            "R0","R90","R180","R270","MX","MY","MYR90","MXR90"
        };
        /// <summary>
        /// Sixteen unit names, one per TAutoEdifUnitKind value, from DISTANCE at 0 to ANGLE at 15.
        /// </summary>
        public static readonly string[] CUnitKindStrings = new string[] {
            "DISTANCE","CAPACITANCE","CURRENT","RESISTANCE","TEMPERATURE","TIME","VOLTAGE","MASS","FREQUENCY","INDUCTANCE","ENERGY","POWER","CHARGE","CONDUCTANCE","FLUX","ANGLE"
        };
        /// <summary>
        /// Index 5 is NETLIST, matching eViewKind_NETLIST, the kind EdifCell.BuildLinks searches
        /// for.
        /// </summary>
        public static readonly string[] CViewKindStrings = new string[] {
                "BEHAVIOR","DOCUMENT","GRAPHIC","LOGICMODEL","MASKLAYOUT","NETLIST","PCBLAYOUT","SCHEMATIC","STRANGER","SYMBOLIC"
        };

        #endregion
        #region Public String Constants

        /// <summary>
        /// Holds the same 29 punctuation characters that begin CReservedWords, in a different
        /// order.
        /// </summary>
        public static readonly string CSpecialSymbolChars = "!#$'\"()*+,-./:;<=>?@[\\]^`{|}~";

        #endregion
        #region Public Enums

        /// <summary>
        /// Values count up from 0 in declaration order, which is what ties each enum to its string
        /// table above.
        /// </summary>
        public enum TAutoEdifCellKind
        {
            eCellKind_TIE,
            eCellKind_RIPPER,
            eCellKind_GENERIC
        }

        /// <summary>
        /// First and Last name the lowest and highest value of the enum, here TIE at 0 and GENERIC
        /// at 2.
        /// </summary>
        public static class TAutoEdifCellKindConsts
        {
            public const TAutoEdifCellKind First = TAutoEdifCellKind.eCellKind_TIE;
            public const TAutoEdifCellKind Last = TAutoEdifCellKind.eCellKind_GENERIC;
        }

        public enum TAutoEdifCornerKind
        {
            eCornerKind_EXTEND,
            eCornerKind_ROUND,
            eCornerKind_TRUNCATE
        }

        /// <summary>
        /// Range from EXTEND at 0 to TRUNCATE at 2; the end-kind bounds below have the same values.
        /// </summary>
        public static class TAutoEdifCornerKindConsts
        {
            public const TAutoEdifCornerKind First = TAutoEdifCornerKind.eCornerKind_EXTEND;
            public const TAutoEdifCornerKind Last = TAutoEdifCornerKind.eCornerKind_TRUNCATE;
        }

        public enum TAutoEdifDerivationKind
        {
            eDerivationKind_CALCULATED,
            eDerivationKind_MEASURED,
            eDerivationKind_REQUIRED
        }

        public static class TAutoEdifDerivationKindConsts
        {
            public const TAutoEdifDerivationKind First = TAutoEdifDerivationKind.eDerivationKind_CALCULATED;
            public const TAutoEdifDerivationKind Last = TAutoEdifDerivationKind.eDerivationKind_REQUIRED;
        }

        public enum TAutoEdifDirectionKind
        {
            eDirectionKind_INOUT,
            eDirectionKind_INPUT,
            eDirectionKind_OUTPUT
        }

        /// <summary>
        /// Range from INOUT at 0 to OUTPUT at 2.
        /// </summary>
        public static class TAutoEdifDirectionKindConsts
        {
            public const TAutoEdifDirectionKind First = TAutoEdifDirectionKind.eDirectionKind_INOUT;
            public const TAutoEdifDirectionKind Last = TAutoEdifDirectionKind.eDirectionKind_OUTPUT;
        }

        public enum TAutoEdifEndKind
        {
            eEndKind_EXTEND,
            eEndKind_ROUND,
            eEndKind_TRUNCATE
        }

        public static class TAutoEdifEndKindConsts
        {
            public const TAutoEdifEndKind First = TAutoEdifEndKind.eEndKind_EXTEND;
            public const TAutoEdifEndKind Last = TAutoEdifEndKind.eEndKind_TRUNCATE;
        }

        public enum TAutoEdifJustifyKind
        {
            eJustifyKind_CENTERCENTER,
            eJustifyKind_CENTERLEFT,
            eJustifyKind_CENTERRIGHT,
            eJustifyKind_LOWERCENTER,
            eJustifyKind_LOWERLEFT,
            eJustifyKind_LOWERRIGHT,
            eJustifyKind_UPPERCENTER,
            eJustifyKind_UPPERLEFT,
            eJustifyKind_UPPERRIGHT
        }

        /// <summary>
        /// Range from CENTERCENTER at 0 to UPPERRIGHT at 8.
        /// </summary>
        public static class TAutoEdifJustifyKindConsts
        {
            public const TAutoEdifJustifyKind First = TAutoEdifJustifyKind.eJustifyKind_CENTERCENTER;
            public const TAutoEdifJustifyKind Last = TAutoEdifJustifyKind.eJustifyKind_UPPERRIGHT;
        }

        public enum TAutoEdifOrientationKind
        {
            eOrientationKind_R0,
            eOrientationKind_R90,
            eOrientationKind_R180,
            eOrientationKind_R270,
            eOrientationKind_MX,
            eOrientationKind_MY,
            eOrientationKind_MYR90,
            eOrientationKind_MXR90
        }

        /// <summary>
        /// Range from R0 at 0 to MXR90 at 7.
        /// </summary>
        public static class TAutoEdifOrientationKindConsts
        {
            public const TAutoEdifOrientationKind First = TAutoEdifOrientationKind.eOrientationKind_R0;
            public const TAutoEdifOrientationKind Last = TAutoEdifOrientationKind.eOrientationKind_MXR90;
        }

        public enum TAutoEdifUnitKind
        {
            eUnitKind_DISTANCE,
            eUnitKind_CAPACITANCE,
            eUnitKind_CURRENT,
            eUnitKind_RESISTANCE,
            eUnitKind_TEMPERATURE,
            eUnitKind_TIME,
            eUnitKind_VOLTAGE,
            eUnitKind_MASS,
            eUnitKind_FREQUENCY,
            eUnitKind_INDUCTANCE,
            eUnitKind_ENERGY,
            eUnitKind_POWER,
            eUnitKind_CHARGE,
            eUnitKind_CONDUCTANCE,
            eUnitKind_FLUX,
            eUnitKind_ANGLE
        }

        /// <summary>
        /// Range from DISTANCE at 0 to ANGLE at 15.
        /// </summary>
        public static class TAutoEdifUnitKindConsts
        {
            public const TAutoEdifUnitKind First = TAutoEdifUnitKind.eUnitKind_DISTANCE;
            public const TAutoEdifUnitKind Last = TAutoEdifUnitKind.eUnitKind_ANGLE;
        }

        public enum TAutoEdifViewKind
        {
            eViewKind_BEHAVIOR,
            eViewKind_DOCUMENT,
            eViewKind_GRAPHIC,
            eViewKind_LOGICMODEL,
            eViewKind_MASKLAYOUT,
            eViewKind_NETLIST,
            eViewKind_PCBLAYOUT,
            eViewKind_SCHEMATIC,
            eViewKind_STRANGER,
            eViewKind_SYMBOLIC
        }

        /// <summary>
        /// Range from BEHAVIOR at 0 to SYMBOLIC at 9.
        /// </summary>
        public static class TAutoEdifViewKindConsts
        {
            public const TAutoEdifViewKind First = TAutoEdifViewKind.eViewKind_BEHAVIOR;
            public const TAutoEdifViewKind Last = TAutoEdifViewKind.eViewKind_SYMBOLIC;
        }

        #endregion



        // ---------------------- Edif Exceptions

        public class EParserError : Exception
        {
            /// <summary>
            /// Thrown for syntax failures. Run treats only this type as carrying a position to
            /// report.
            /// </summary>
            public EParserError() : base() { }
            public EParserError(string message) : base(message) { }
            /// <summary>
            /// Calls in this project pass a message plus the parser or EDIF object, which binds to
            /// this overload. The object serves only as a format argument and is not stored on the
            /// exception.
            /// </summary>
            public EParserError(string format, params object[] parameters) : base(string.Format(format, parameters)) { }
        }

        public class ESemanticError : Exception
        {
            /// <summary>
            /// Thrown during linking by EdifUtils.HandleSemanticError. Run does not catch it,
            /// because linking happens after Run has returned.
            /// </summary>
            public ESemanticError() : base() { }
            public ESemanticError(string message) : base(message) { }
            public ESemanticError(string format, params object[] parameters) : base(string.Format(format, parameters)) { }
        }
    }

    #endregion
}
