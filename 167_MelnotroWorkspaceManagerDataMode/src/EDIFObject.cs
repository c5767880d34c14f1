/*
 * Base class for parsed objects, giving each one a source position and the means to draw itself
 * into a tree control. The constructor reads ahead in the parser to find the object's line and
 * column. The long run of constants gives every punctuation mark and reserved word a numeric code,
 * and the parser's peeked word is compared against these codes, as with KLParen below.
 * Export_ToTreeView is the virtual entry point, and the AutoEdif classes override it. An override
 * first calls AddTreeNode for its own node and then recurses into its children. For a list, it
 * uses Export_ListToTreeView, which exports each item with an empty caption so the item picks its
 * own default.
 */
using System.Collections.Generic;
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class EDIFObject
    {
        /// <summary>
        /// One-based line of the token located in the constructor. It stays 0 when the object is
        /// built with a null parser.
        /// </summary>
        public int LineNumber
        {
            get; set;
        }
        /// <summary>
        /// Codes for punctuation and reserved words, numbered from 0 to 317 without gaps, in the
        /// order listed. The declared type widens as the values grow: sbyte holds at most 127,
        /// which is why the codes switch to byte at 128.
        /// </summary>
        public const sbyte KMinus = 0;
        public const sbyte KQuote = 1;
        public const sbyte KExclamation = 2;
        public const sbyte KDoubleQuote = 3;
        public const sbyte KHash = 4;
        public const sbyte KDollar = 5;
        public const sbyte KLParen = 6;
        public const sbyte KRParen = 7;
        public const sbyte KStar = 8;
        public const sbyte KComma = 9;
        public const sbyte KPeriod = 10;
        public const sbyte KSlash = 11;
        public const sbyte KColon = 12;
        public const sbyte KSemiColon = 13;
        public const sbyte KQuestion = 14;
        public const sbyte KAt = 15;
        public const sbyte KLBrac = 16;
        public const sbyte KBackSlash = 17;
        public const sbyte KRBrac = 18;
        public const sbyte KArrow = 19;
        public const sbyte KLQuote = 20;
        public const sbyte KLCurl = 21;
        public const sbyte KPipe = 22;
        public const sbyte KRCurl = 23;
        public const sbyte KTilde = 24;
        public const sbyte KPlus = 25;
        public const sbyte KLThan = 26;
        public const sbyte KEqual = 27;
        public const sbyte KGThan = 28;
        public const sbyte KAcLoad = 29;
        public const sbyte KActual = 30;
        public const sbyte KAfter = 31;
        public const sbyte KAngle = 32;
        public const sbyte KAnnotate = 33;
        public const sbyte KApply = 34;
        public const sbyte KArc = 35;
        public const sbyte KArray = 36;
        public const sbyte KArrayMacro = 37;
        public const sbyte KArrayRelatedInfo = 38;
        public const sbyte KArraySite = 39;
        public const sbyte KAtLeast = 40;
        public const sbyte KAtMost = 41;
        public const sbyte KAuthor = 42;
        public const sbyte KBaseArray = 43;
        public const sbyte KBecomes = 44;
        public const sbyte KBehavior = 45;
        public const sbyte KBetween = 46;
        public const sbyte KBoolean = 47;
        public const sbyte KBooleanDisplay = 48;
        public const sbyte KBooleanMap = 49;
        public const sbyte KBorderPattern = 50;
        public const sbyte KBorderWidth = 51;
        public const sbyte KBoundingBox = 52;
        public const sbyte KCalculated = 53;
        public const sbyte KCapacitance = 54;
        public const sbyte KCell = 55;
        public const sbyte KCellRef = 56;
        public const sbyte KCellType = 57;
        public const sbyte KCenterCenter = 58;
        public const sbyte KCenterLeft = 59;
        public const sbyte KCenterRight = 60;
        public const sbyte KChange = 61;
        public const sbyte KCharge = 62;
        public const sbyte KCircle = 63;
        public const sbyte KColor = 64;
        public const sbyte KComment = 65;
        public const sbyte KCommentGraphics = 66;
        public const sbyte KCompound = 67;
        public const sbyte KConductance = 68;
        public const sbyte KConnectLocation = 69;
        public const sbyte KContents = 70;
        public const sbyte KCornerType = 71;
        public const sbyte KCriticality = 72;
        public const sbyte KCurrent = 73;
        public const sbyte KCurrentMap = 74;
        public const sbyte KCurve = 75;
        public const sbyte KCycle = 76;
        public const sbyte KDataOrigin = 77;
        public const sbyte KDcFanInLoad = 78;
        public const sbyte KDcFanOutLoad = 79;
        public const sbyte KDcMaxFanIn = 80;
        public const sbyte KDcMaxFanOut = 81;
        public const sbyte KDelay = 82;
        public const sbyte KDelta = 83;
        public const sbyte KDerivation = 84;
        public const sbyte KDesign = 85;
        public const sbyte KDesignator = 86;
        public const sbyte KDifference = 87;
        public const sbyte KDirection = 88;
        public const sbyte KDisplay = 89;
        public const sbyte KDistance = 90;
        public const sbyte KDocument = 91;
        public const sbyte KDominates = 92;
        public const sbyte KDot = 93;
        public const sbyte KDuration = 94;
        public const sbyte KE = 95;
        public const sbyte KEdif = 96;
        public const sbyte KEdifLevel = 97;
        public const sbyte KEdifVersion = 98;
        public const sbyte KEnclosureDistance = 99;
        public const sbyte KEndType = 100;
        public const sbyte KEnergy = 101;
        public const sbyte KEntry = 102;
        public const sbyte KEvent = 103;
        public const sbyte KExactly = 104;
        public const sbyte KExtend = 105;
        public const sbyte KExternal = 106;
        public const sbyte KFabricate = 107;
        public const sbyte KFalse = 108;
        public const sbyte KFigure = 109;
        public const sbyte KFigureArea = 110;
        public const sbyte KFigureGroup = 111;
        public const sbyte KFigureGroupObject = 112;
        public const sbyte KFigureGroupOverride = 113;
        public const sbyte KFigureGroupRef = 114;
        public const sbyte KFigurePerimeter = 115;
        public const sbyte KFigureWidth = 116;
        public const sbyte KFillPattern = 117;
        public const sbyte KFlux = 118;
        public const sbyte KFollow = 119;
        public const sbyte KForbiddenEvent = 120;
        public const sbyte KFrequency = 121;
        public const sbyte KGeneric = 122;
        public const sbyte KGlobalPortRef = 123;
        public const sbyte KGraphic = 124;
        public const sbyte KGreaterThan = 125;
        public const sbyte KGridMap = 126;
        public const sbyte KIgnore = 127;
        /// <summary>
        /// The byte range covers the codes from 128 to 255. A new constant must be declared with a
        /// type wide enough for its value, or the constant declaration fails to compile.
        /// </summary>
        public const byte KIncludeFigureGroup = 128;
        public const byte KInductance = 129;
        public const byte KInitial = 130;
        public const byte KInout = 131;
        public const byte KInput = 132;
        public const byte KInstance = 133;
        public const byte KInstanceBackAnnotate = 134;
        public const byte KInstanceGroup = 135;
        public const byte KInstanceMap = 136;
        public const byte KInstanceRef = 137;
        public const byte KInteger = 138;
        public const byte KIntegerDisplay = 139;
        public const byte KInterface = 140;
        public const byte KInterFigureGroupSpacing = 141;
        public const byte KIntersection = 142;
        public const byte KIntraFigureGroupSpacing = 143;
        public const byte KInverse = 144;
        public const byte KIsolated = 145;
        public const byte KJoined = 146;
        public const byte KJustify = 147;
        public const byte KKeywordDisplay = 148;
        public const byte KKeywordLevel = 149;
        public const byte KKeywordMap = 150;
        public const byte KLessThan = 151;
        public const byte KLibrary = 152;
        public const byte KLibraryRef = 153;
        public const byte KListOfNets = 154;
        public const byte KListOfPorts = 155;
        public const byte KLoadDelay = 156;
        public const byte KLogicAssign = 157;
        public const byte KLogicInput = 158;
        public const byte KLogicList = 159;
        public const byte KLogicMapInput = 160;
        public const byte KLogicMapOutput = 161;
        public const byte KLogicModel = 162;
        public const byte KLogicOneOf = 163;
        public const byte KLogicOutput = 164;
        public const byte KLogicPort = 165;
        public const byte KLogicRef = 166;
        public const byte KLogicValue = 167;
        public const byte KLogicWaveform = 168;
        public const byte KLowerCenter = 169;
        public const byte KLowerLeft = 170;
        public const byte KLowerRight = 171;
        public const byte KMaintain = 172;
        public const byte KMaskLayout = 173;
        public const byte KMass = 174;
        public const byte KMatch = 175;
        public const byte KMeasured = 176;
        public const byte KMember = 177;
        public const byte KMiNoMax = 178;
        public const byte KMiNoMaxDisplay = 179;
        public const byte KMnm = 180;
        public const byte KMultipleValueSet = 181;
        public const byte KMustJoin = 182;
        public const byte KMX = 183;
        public const byte KMXR90 = 184;
        public const byte KMY = 185;
        public const byte KMYR90 = 186;
        public const byte KName = 187;
        public const byte KNet = 188;
        public const byte KNetBackAnnotate = 189;
        public const byte KNetBundle = 190;
        public const byte KNetDelay = 191;
        public const byte KNetGroup = 192;
        public const byte KNetlist = 193;
        public const byte KNetMap = 194;
        public const byte KNetRef = 195;
        public const byte KNoChange = 196;
        public const byte KNonPermutable = 197;
        public const byte KNotAllowed = 198;
        public const byte KNotchSpacing = 199;
        public const byte KNumber = 200;
        public const byte KNumberDefinition = 201;
        public const byte KNumberDisplay = 202;
        public const byte KOffPageConnector = 203;
        public const byte KOffsetEvent = 204;
        public const byte KOpenShape = 205;
        public const byte KOrientation = 206;
        public const byte KOrigin = 207;
        public const byte KOutput = 208;
        public const byte KOverhangDistance = 209;
        public const byte KOverlapDistance = 210;
        public const byte KOversize = 211;
        public const byte KOwner = 212;
        public const byte KPage = 213;
        public const byte KPageSize = 214;
        public const byte KParameter = 215;
        public const byte KParameterAssign = 216;
        public const byte KParameterDisplay = 217;
        public const byte KPath = 218;
        public const byte KPathDelay = 219;
        public const byte KPathWidth = 220;
        public const byte KPCBLayout = 221;
        public const byte KPermutable = 222;
        public const byte KPhysicalDesignRule = 223;
        public const byte KPlug = 224;
        public const byte KPoint = 225;
        public const byte KPointDisplay = 226;
        public const byte KPointList = 227;
        public const byte KPolygon = 228;
        public const byte KPort = 229;
        public const byte KPortBackAnnotate = 230;
        public const byte KPortBundle = 231;
        public const byte KPortDelay = 232;
        public const byte KPortGroup = 233;
        public const byte KPortImplementation = 234;
        public const byte KPortInstance = 235;
        public const byte KPortList = 236;
        public const byte KPortListAlias = 237;
        public const byte KPortMap = 238;
        public const byte KPortRef = 239;
        public const byte KPower = 240;
        public const byte KProgram = 241;
        public const byte KProperty = 242;
        public const byte KPropertyDisplay = 243;
        public const byte KProtectionFrame = 244;
        public const byte KPt = 245;
        public const byte KR0 = 246;
        public const byte KR180 = 247;
        public const byte KR270 = 248;
        public const byte KR90 = 249;
        public const byte KRangeVector = 250;
        public const byte KRectangle = 251;
        public const byte KRectangleSize = 252;
        public const byte KRename = 253;
        public const byte KRequired = 254;
        public const byte KResistance = 255;
        /// <summary>
        /// From 256 onward, the codes need short. All three types widen to int in comparisons, so
        /// mixing them causes no conversion problems.
        /// </summary>
        public const short KResolves = 256;
        public const short KRipper = 257;
        public const short KRound = 258;
        public const short KScale = 259;
        public const short KScaleX = 260;
        public const short KScaleY = 261;
        public const short KSchematic = 262;
        public const short KSection = 263;
        public const short KShape = 264;
        public const short KSimulate = 265;
        public const short KSimulationInfo = 266;
        public const short KSingleValueSet = 267;
        public const short KSite = 268;
        public const short KSocket = 269;
        public const short KSocketSet = 270;
        public const short KStatus = 271;
        public const short KSteady = 272;
        public const short KStranger = 273;
        public const short KString = 274;
        public const short KStringDisplay = 275;
        public const short KStrong = 276;
        public const short KSymbol = 277;
        public const short KSymbolic = 278;
        public const short KSymmetry = 279;
        public const short KTable = 280;
        public const short KTableDefault = 281;
        public const short KTechnology = 282;
        public const short KTemperature = 283;
        public const short KTextHeight = 284;
        public const short KTie = 285;
        public const short KTime = 286;
        public const short KTimeInterval = 287;
        public const short KTimeStamp = 288;
        public const short KTiming = 289;
        public const short KTransform = 290;
        public const short KTransition = 291;
        public const short KTrigger = 292;
        public const short KTrue = 293;
        public const short KTruncate = 294;
        public const short KUnconstrained = 295;
        public const short KUndefined = 296;
        public const short KUnion = 297;
        public const short KUnit = 298;
        public const short KUnused = 299;
        public const short KUpperCenter = 300;
        public const short KUpperLeft = 301;
        public const short KUpperRight = 302;
        public const short KUserData = 303;
        public const short KVersion = 304;
        public const short KView = 305;
        public const short KViewList = 306;
        public const short KViewMap = 307;
        public const short KViewRef = 308;
        public const short KViewType = 309;
        public const short KVisible = 310;
        public const short KVoltage = 311;
        public const short KVoltageMap = 312;
        public const short KWaveValue = 313;
        public const short KWeak = 314;
        public const short KWeakJoined = 315;
        public const short KWhen = 316;
        public const short KWritten = 317;
        /// <summary>
        /// One past the highest code (KWritten = 317), so it equals the number of codes. If a code
        /// is appended after KWritten, this value must rise with it to stay one past the end.
        /// </summary>
        public const short CMaxReservedWords = 318;
        /// <summary>
        /// One-based character position on that line. It is set together with LineNumber and is
        /// also 0 when the parser is null.
        /// </summary>
        public int ColumnNumber { get; set; }

        /// <summary>
        /// Records the source position of the object being built. Subclass constructor bodies run
        /// after this one, so the position is captured before any subclass work touches the parser.
        /// </summary>
        public EDIFObject(EDIFAutoParser parser)
        {
            // A null parser is accepted and skips position tracking, leaving both numbers at 0.
            if (parser != null)
            {
                // The lookahead below runs between this PushState and the PopState at the end of
                // the block, and both calls happen on every path through it.
                parser.PushState();
                // If the next reserved word is an opening parenthesis, the parser advances twice;
                // otherwise it advances once. The recorded position is therefore one token further
                // along when a parenthesis leads.
                if (parser.PeekReservedWord() == KLParen)
                {
                    parser.NextValidToken();
                }
                // This advance happens in both cases, so at least one token is always read before
                // the position is taken.
                parser.NextValidToken();
                LineNumber = parser.LinePos + 1;
                ColumnNumber = parser.TokenCharPos + 1;
                // Ends the lookahead opened by PushState. Both position properties are already set
                // at this point.
                parser.PopState();

            }
        }

        /// <summary>
        /// Image index used for an object's own node and, through the subclasses, for its list
        /// group nodes. The base returns 0. AutoEdifWeak, AutoEdifWeakJoined, AutoEdifWhen and
        /// AutoEdifWritten do not override it, so their nodes all use 0.
        /// </summary>
        public virtual int ImageIndex()
        {
            return 0;
        }

        /// <summary>
        /// The default export adds no node and returns the parent unchanged, ignoring the caption.
        /// A type that does not override this method therefore leaves no trace in the tree.
        /// </summary>
        public virtual ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            return treeNode;
        }

        /// <summary>
        /// Creates one child under parentNode and returns it. parentNode must be non-null, because
        /// AddChild is called on it directly.
        /// </summary>
        protected static ITreeNode AddTreeNode(ITree treeView, ITreeNode parentNode, string caption,
            int image, EDIFObject data)
        {
            ITreeNode result = parentNode.AddChild();
            // The caption goes in column 0 of the new node.
            result.SetStringValue(0, caption);
            // The data may be null. Export_ListToTreeView passes null for its group nodes, so
            // those nodes carry a caption but no object.
            result.SetData(data);
            // The same index is set for both the normal and the selected image, so the icon stays
            // the same when the node is selected.
            result.SetImageIndex(image);
            result.SetSelectedIndex(image);
            return result;
        }

        /// <summary>
        /// Puts a list under a caption node and returns that node, or returns null when nothing was
        /// added. The constraint T : EDIFObject lets each item be exported through the virtual
        /// Export_ToTreeView, so the items of a List&lt;AutoEdifComment&gt; dispatch to the
        /// comment's own override.
        /// </summary>
        protected static ITreeNode Export_ListToTreeView<T>(List<T> list, ITree treeView, ITreeNode treeNode, int anImageIndex, string nodeTitle) where T : EDIFObject
        {
            // A null list returns before any node is created, the same as an empty one. The
            // callers in AutoEdifWeak.cs ignore the return value either way.
            if (list == null)
            {
                return null;
            }
            // An empty list creates no group heading, so a parent never shows a caption node
            // without children.
            if (list.Count == 0)
            {
                return null;
            }
            // The group node gets the caller's image index and null data. For example, a When with
            // two comments gets a "Comments" node holding two item nodes.
            ITreeNode tmpTreeNode = AddTreeNode(treeView, treeNode, nodeTitle, anImageIndex, null);
            // The count is read once, before the loop starts. Items added to the list during the
            // export are not visited.
            for (int i = 0, count = list.Count; i < count; i++)
            {
                // The empty caption makes each item fall back to its own default, such as
                // "Written" for an AutoEdifWritten. Items are drawn in list order, and a null
                // element would throw a NullReferenceException here.
                list[i].Export_ToTreeView(treeView, tmpTreeNode, string.Empty);
            }

            // Returns the group node itself, not the last item's node, so any further nodes a
            // caller adds to it would appear after the items.
            return tmpTreeNode;
        }
    }
}
