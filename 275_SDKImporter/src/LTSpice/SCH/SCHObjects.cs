/*
 * Holds the parsed form of LTSpice schematic and symbol text. Each class takes one line in its
 * constructor and keeps the raw line and its space-separated tokens. It checks the leading keyword
 * and token count, converts numeric fields with Convert.ToInt32, and throws LTSpiceException when
 * the keyword or count does not fit. SCHSheet and SCHSymbol are containers whose Add methods parse
 * a line and append the result, returning it where a loader must attach later lines. SCHInstance
 * and SCHSymbol key attributes by name, SCHPin lists its pin attributes, SCHFlag holds at most one
 * IOPIN, and Tokens supplies keywords the loaders compare against.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using SCH;

namespace SDKImporter.LTSpice.SCH
{
    #region ****************** Primitive objects ******************
    /// <summary>
    /// Base of every parsed item: the constructor stores the raw line and splits it before the
    /// subclass constructor body runs, so subclasses can read Tokens at once.
    /// </summary>
    class SCHObject
    {
        protected string Data { get; set; }
        protected string[] Tokens { get; set; }
        public SCHObject(string dataStr)
        {
            Data = dataStr;
            // Splitting on single spaces keeps empty entries, so a doubled space shifts later
            // fields and Convert.ToInt32 then throws FormatException on the empty token. Tokens[0]
            // always exists, so subclasses can test it before checking the length.
            this.Tokens = Data.Split(' '); /* split constant data */
        }

        /// <summary>
        /// Creates an empty schematic object of the given kind through the factory on
        /// GlobalVars.SCHServer, in default creation mode.
        /// </summary>
        public ISch_BasicContainer CreateSCHObject(TObjectId objectId)
        {
            return ISch_ServerInterfaceHelper.SchObjectFactory(GlobalVars.SCHServer, objectId, TObjectCreationMode.eCreate_Default);
        }
        
        /// <summary>
        /// A value of two double quotes, or of quotes around blanks, becomes an empty string; any
        /// other value, such as abc in quotes, comes back unchanged, quotes included.
        /// </summary>
        public string FixString(string valueStr)
        {
            // many parameters within an LTSpice file are set with a
            // value of '""'
            if (valueStr.Replace("\"", string.Empty).Trim() == "")
            {
                return "";
            }
            return valueStr;
        }
    }

    class SCHWire: SCHObject
    {
        public int X1 { get; set; }
        public int Y1 { get; set; }
        public int X2 { get; set; }
        public int Y2 { get; set; }
        public SCHWire(string dataStr)
            : base(dataStr)
        {
            // Tokens beyond the fifth are ignored; for example, "WIRE 16 32 16 96" gives X1=16,
            // Y1=32, X2=16 and Y2=96.
            if ((Tokens[0] == "WIRE") && (Tokens.Length >= 5))
            {
                X1 = Convert.ToInt32(Tokens[1]);
                Y1 = Convert.ToInt32(Tokens[2]);
                X2 = Convert.ToInt32(Tokens[3]);
                Y2 = Convert.ToInt32(Tokens[4]);
            }
            else
                throw new LTSpiceException(string.Format("{0} is not valid wire string", dataStr));
        }
    }
    class SCHLine: SCHObject
    {
        public int X1 { get; set; }
        public int Y1 { get; set; }
        public int X2 { get; set; }
        public int Y2 { get; set; }
        public string Style { get; set; }
        public SCHLine(string dataStr)
            : base(dataStr)
        {
            // The style token precedes the coordinates, so a line needs six tokens; for example,
            // "LINE Normal 0 8 16 24" gives Style "Normal" and the points (0,8) and (16,24).
            if ((Tokens[0] == "LINE") && (Tokens.Length >= 6))
            {
                Style = Tokens[1];
                X1 = Convert.ToInt32(Tokens[2]);
                Y1 = Convert.ToInt32(Tokens[3]);
                X2 = Convert.ToInt32(Tokens[4]);
                Y2 = Convert.ToInt32(Tokens[5]);
            }
            else
                throw new LTSpiceException(string.Format("{0} is not valid line string", dataStr));
        }
    }
    class SCHRectangle : SCHObject
    {
        public int X1 { get; set; }
        public int Y1 { get; set; }
        public int X2 { get; set; }
        public int Y2 { get; set; }
        public string Style { get; set; }
        public SCHRectangle(string dataStr)
            : base(dataStr)
        {
            // Same layout as LINE, style first and then two points; for example, "RECTANGLE Normal
            // -16 0 16 48" gives (-16,0) and (16,48).
            if ((Tokens[0] == "RECTANGLE") && (Tokens.Length >= 6))
            {
                Style = Tokens[1];
                X1 = Convert.ToInt32(Tokens[2]);
                Y1 = Convert.ToInt32(Tokens[3]);
                X2 = Convert.ToInt32(Tokens[4]);
                Y2 = Convert.ToInt32(Tokens[5]);
            }
            else
                throw new LTSpiceException(string.Format("{0} is not valid rectangle string", dataStr));
        }
    }
    class SCHCircle : SCHObject
    {
        public int X1 { get; set; }
        public int Y1 { get; set; }
        public int X2 { get; set; }
        public int Y2 { get; set; }
        public string Style { get; set; }
        public SCHCircle(string dataStr)
            : base(dataStr)
        {
            // Parsed with the same six-token layout as RECTANGLE: the style, then two points.
            if ((Tokens[0] == "CIRCLE") && (Tokens.Length >= 6))
            {
                Style = Tokens[1];
                X1 = Convert.ToInt32(Tokens[2]);
                Y1 = Convert.ToInt32(Tokens[3]);
                X2 = Convert.ToInt32(Tokens[4]);
                Y2 = Convert.ToInt32(Tokens[5]);
            }
            else
                throw new LTSpiceException(string.Format("{0} is not valid Circle string", dataStr));
        }
    }
    class SCHArc : SCHObject
    {
        public int X1 { get; set; }
        public int Y1 { get; set; }
        public int X2 { get; set; }
        public int Y2 { get; set; }
        public int X3 { get; set; }
        public int Y3 { get; set; }
        public int X4 { get; set; }
        public int Y4 { get; set; }
        public string Rot { get; set; }
        public string Style { get; set; }
        /// <summary>
        /// Exposes the unparsed ARC line as it was read.
        /// </summary>
        public string SourceData
        {
            get
            {
                return Data;
            }
        }
        public SCHArc(string dataStr)
            : base(dataStr)
        {
            // Needs ten tokens: the style, then four points taken in pairs, (X1,Y1) through
            // (X4,Y4).
            if ((Tokens[0] == "ARC") && (Tokens.Length >= 10))
            {
                Style = Tokens[1];
                X1 = Convert.ToInt32(Tokens[2]);
                Y1 = Convert.ToInt32(Tokens[3]);
                X2 = Convert.ToInt32(Tokens[4]);
                Y2 = Convert.ToInt32(Tokens[5]);
                X3 = Convert.ToInt32(Tokens[6]);
                Y3 = Convert.ToInt32(Tokens[7]);
                X4 = Convert.ToInt32(Tokens[8]);
                Y4 = Convert.ToInt32(Tokens[9]);
            }
            else
                throw new LTSpiceException(string.Format("{0} is not valid arc string", dataStr));
        }
    }
    class SCHText : SCHObject
    {
        public int X { get; set; }
        public int Y { get; set; }
        public string Justification { get; set; }
        public int FontSize { get; set; }
        public char Separator { get; set; }
        public string Value { get; set; }
        public SCHText(string dataStr)
            : base(dataStr)
        {
            char[] splitter = { ' ' };
            // Re-splitting into at most six parts keeps the spaces inside the text. For example,
            // "TEXT -40 200 Left 2 !.tran 1m" gives X=-40, Y=200, Justification "Left", FontSize
            // 2, Separator '!' and Value ".tran 1m". A line with fewer than six parts, or an empty
            // sixth part, raises IndexOutOfRangeException from the indexing.
            Tokens = dataStr.Split(splitter, 6);
            if (Tokens[0] == "TEXT")
            {
                X = Convert.ToInt32(Tokens[1]);
                Y = Convert.ToInt32(Tokens[2]);
                Justification = Tokens[3];
                FontSize = Convert.ToInt32(Tokens[4]);
                Value = Tokens[5];
                /* the separator is the first char of text */
                Separator = Value[0];
                Value = Value.Remove(0, 1);
            }
            else
                throw new LTSpiceException(string.Format("{0} is not valid text string", dataStr));
        }
    }
    /** a symbol attribute window */
    class SCHSymAttrWindow : SCHObject
    {
        public int ID { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
        public string Justification { get; set; }
        public int FontSize { get; set; }
        public SCHSymAttrWindow(string dataStr)
            : base(dataStr)
        {
            if ((Tokens[0] == "WINDOW") && (Tokens.Length >= 6))
            {
                // For example, "WINDOW 0 24 16 Left 2" gives ID 0, X 24, Y 16, Justification
                // "Left" and FontSize 2.
                ID = Convert.ToInt32(Tokens[1]);
                X = Convert.ToInt32(Tokens[2]);
                Y = Convert.ToInt32(Tokens[3]);
                Justification = Tokens[4];
                FontSize = Convert.ToInt32(Tokens[5]);
            }
            else
                throw new LTSpiceException(string.Format("{0} is not valid symbol attribute window string", dataStr));
        }
    }
    /* a symbol attribute */
    class SCHSymAttr : SCHObject
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public int Tag { get; set; }
        /* each attribute has one window per instances */
        public SCHSymAttrWindow Window { get; set; }
        public SCHSymAttr(string dataStr)
            : base(dataStr)
        {
            char[] splitter = { ' ' };
            // Splitting into at most three parts keeps the value's spaces. For example, "SYMATTR
            // SpiceLine V=5 Rser=1" gives Name "SpiceLine" and Value "V=5 Rser=1". A value of just
            // two double quotes becomes an empty string through FixString.
            Tokens = dataStr.Split(splitter, 3);
            if ((Tokens[0] == "SYMATTR") && (Tokens.Length >= 3))
            {
                Name = Tokens[1];
                Value = FixString(Tokens[2]);
            }
            else
                throw new LTSpiceException(string.Format("{0} is not valid symbol attribute string", dataStr));
            /* Tagging from InstTagCounter to allocate space in a symbol
             * window for SYMATTR according to our conventions*/
            Tag = -1;
        }
    }

    /* a pin attribute */
    class SCHPinAttr : SCHObject
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public SCHSymAttrWindow Window { get; set; }
        public SCHPinAttr(string dataStr)
            : base(dataStr)
        {
            // The length test uses the full split, then a three-part split rebuilds the value with
            // its spaces. For example, "PINATTR SpiceOrder 1" gives Name "SpiceOrder" and Value
            // "1". Unlike SYMATTR, the value does not pass through FixString, and Tokens keeps the
            // full split.
            if ((Tokens[0]== "PINATTR") && (Tokens.Length >= 3))
            {
                char[] splitter = { ' ' };
                string[] splits = dataStr.Split(splitter, 3);
                Name = splits[1];
                Value = splits[2];
            }
            else
                throw new LTSpiceException(string.Format("{0} is not valid symbol attribute string", dataStr));
        }
    }

    /// <summary>
    /// A placed symbol on a sheet, with its position, rotation string, attributes keyed by name and
    /// attribute windows in file order.
    /// </summary>
    class SCHInstance : SCHObject
    {
        public List<SCHSymAttrWindow> Windows { get; set; }
        public string Name { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
        public string Rot90 { get; set; }

        public Dictionary<string, SCHSymAttr> Attribs { get; set; }

        public SCHInstance(string dataStr)
            : base(dataStr)
        {
            if ((Tokens[0] == "SYMBOL") && (Tokens.Length >= 5))
            {
                //symbol name must be alone w/o path
                Name = Path.GetFileName(Tokens[1]);
                X = Convert.ToInt32(Tokens[2]);
                Y = Convert.ToInt32(Tokens[3]);
                Rot90 = Tokens[4];
            }
            else
                throw new LTSpiceException(string.Format("{0} is not valid symbol instance string", dataStr));
            Attribs = new Dictionary<string, SCHSymAttr>();
            Windows = new List<SCHSymAttrWindow>();
        }

        /// <summary>
        /// The first attribute of a name is stored. A later one with the same name only copies its
        /// Value into the stored object and returns that object, so fields already set on it, such
        /// as Tag and Window, are kept. For example, SYMATTR Value 1k followed by SYMATTR Value 2k
        /// leaves one entry with Value 2k. Names compare case-sensitively.
        /// </summary>
        public SCHSymAttr AddAttrib(string dataStr)
        {
            SCHSymAttr attr = new SCHSymAttr(dataStr);
            if (!Attribs.ContainsKey(attr.Name))
            {
                Attribs.Add(attr.Name, attr);
            }
            else
            {
                SCHSymAttr newAttr;
                // This lookup cannot miss, since ContainsKey has just found the name.
                Attribs.TryGetValue(attr.Name, out newAttr);
                newAttr.Value = attr.Value;
                attr = newAttr;
            }
            return attr;
        }

        /// <summary>
        /// Returns null for a missing name, while GetAttribValue below returns an empty string, the
        /// same result it gives for an attribute whose value is empty.
        /// </summary>
        public SCHSymAttr GetAttrib(string name)
        {
            SCHSymAttr attr;
            if (Attribs.TryGetValue(name, out attr))
            {
                return attr;
            }
            return null;
        }

        public string GetAttribValue(string name)
        {
            SCHSymAttr attr;
            if (Attribs.TryGetValue(name, out attr))
            {
                return attr.Value;
            }
            return "";
        }

        /// <summary>
        /// Windows are kept in file order; nothing here pairs them with attributes by ID.
        /// </summary>
        public void AddWindow(string dataStr)
        {
            SCHSymAttrWindow window = new SCHSymAttrWindow(dataStr);
            Windows.Add(window);
        }
    }

    /// <summary>
    /// One schematic sheet, with the primitives, parts and flags read after its SHEET line.
    /// </summary>
    class SCHSheet : SCHObject
    {
        public string SheetName { get; set; }
        public int Number { get; set; }
        public int XSize { get; set; }
        public int YSize { get; set; }
        public List<SCHWire> Wires { get; set; }
        /* a list of SCHInstance */
        public List<SCHInstance> Parts { get; set; }
        public List<SCHArc> Arcs { get; set; }
        public List<SCHCircle> Circles { get; set; }
        public List<SCHRectangle> Rects { get; set; }
        public List<SCHText> Texts { get; set; }
        public List<SCHFlag> Flags { get; set; }
        public SCHSheet(string dataStr)
            : base(dataStr)
        {
            if ((Tokens[0] == "SHEET") && (Tokens.Length >= 4))
            {
                // For example, "SHEET 1 880 680" gives Number 1, XSize 880 and YSize 680; Number
                // feeds the sheet names the loader builds.
                Number = Convert.ToInt32(Tokens[1]);
                XSize = Convert.ToInt32(Tokens[2]);
                YSize = Convert.ToInt32(Tokens[3]);
            }
            else
                throw new LTSpiceException(string.Format("{0} is not valid sheet string", dataStr));

            // Lists are created only after the header parses, so every constructed sheet has
            // non-null, empty collections.
            Wires = new List<SCHWire>();
            Parts = new List<SCHInstance>();
            Texts = new List<SCHText>();
            Flags = new List<SCHFlag>();
            Arcs = new List<SCHArc>();
            Circles = new List<SCHCircle>();
            Rects = new List<SCHRectangle>();
        }
        /// <summary>
        /// Each Add method parses before appending, so a line that throws leaves its list
        /// unchanged.
        /// </summary>
        public void AddText(string dataStr)
        {
            SCHText text = new SCHText(dataStr);
            Texts.Add(text);
        }
        public void AddWire(string dataStr)
        {
            SCHWire wire = new SCHWire(dataStr);
            Wires.Add(wire);
        }
        public void AddArc(string dataStr)
        {
            SCHArc arc = new SCHArc(dataStr);
            Arcs.Add(arc);
        }
        /** create new circle deom string data and add it to object lists */
        public void AddCircle(string dataStr)
        {
            var circle = new SCHCircle(dataStr);
            Circles.Add(circle);
        }

        public void AddRect(string dataStr)
        {
            SCHRectangle rect = new SCHRectangle(dataStr);
            Rects.Add(rect);
        }

        /* create a new instance(component) from string data and add it to sheet */
        public SCHInstance AddPart(string dataStr)
        {
            // The instance is returned so the loader can attach the SYMATTR and WINDOW lines that
            // follow.
            SCHInstance inst = new SCHInstance(dataStr);
            Parts.Add(inst);
            return inst;
        }

        public SCHFlag AddFlag(string dataStr)
        {
            // Returned so the loader can attach a following IOPIN line.
            SCHFlag flag = new SCHFlag(dataStr);
            Flags.Add(flag);
            return flag;
        }
    }

    /// <summary>
    /// a symbol pin
    /// </summary>
    class SCHPin : SCHObject
    {
        public int X { get; set; }
        public int Y { get; set; }
        public int Offset { get; set; }
        public string LabelPosition { get; set; }

        public List<SCHPinAttr> Attribs { get; set; }

        /// <summary>
        /// Linear search ignoring case; the first match wins, since pin attributes are kept in a
        /// list and duplicates are not merged.
        /// </summary>
        public SCHPinAttr FindAttrByName(string name)
        {
            foreach (SCHPinAttr attr in Attribs)
            {
                if (attr.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
                {
                    return attr;
                }
            }
            return null;
        }

        public SCHPin(string dataStr)
            : base(dataStr)
        {
            // For example, "PIN 0 16 LEFT 8" gives X 0, Y 16, LabelPosition "LEFT" and Offset 8.
            if ((Tokens[0] == "PIN") && (Tokens.Length >= 5))
            {
                X = Convert.ToInt32(Tokens[1]);
                Y = Convert.ToInt32(Tokens[2]);
                LabelPosition = Tokens[3];
                Offset = Convert.ToInt32(Tokens[4]);
            }
            else
                throw new LTSpiceException(string.Format("{0} is not valid pin string", dataStr));
            Attribs = new List<SCHPinAttr>();
        }
        /// <summary>
        /// Appends without checking for an earlier attribute of the same name.
        /// </summary>
        public SCHPinAttr AddAttrib(string dataStr)
        {
            SCHPinAttr attr = new SCHPinAttr(dataStr);
            Attribs.Add(attr);
            return attr;
        }
    }

    /// <summary>
    /// A library symbol: its type, geometry, pins, attributes keyed by name and attribute windows.
    /// </summary>
    class SCHSymbol : SCHObject
    {
        public string Type { get; set; }
        public string Name { get; set; }

        public List<SCHPin> Pins { get; set; }
        public List<SCHLine> Lines { get; set; }
        public List<SCHCircle> Circles { get; set; }
        public List<SCHRectangle> Rects { get; set; }
        public List<SCHArc> Arcs { get; set; }
        public Dictionary<string, SCHSymAttr> Attribs { get; set; }
        public List<SCHSymAttrWindow> Windows { get; set; }
		
        public SCHSymbol(string dataStr)
            : base(dataStr)
        {
            if ((Tokens[0] == "SymbolType") && (Tokens.Length >= 2))
            {
                // For example, "SymbolType CELL" gives Type "CELL"; the loader sets Name
                // afterwards from the file name.
                Type = Tokens[1];
                Attribs = new Dictionary<string, SCHSymAttr>();
                Pins = new List<SCHPin>();
                Lines = new List<SCHLine>();
                Circles = new List<SCHCircle>();
                Arcs = new List<SCHArc>();
                Rects = new List<SCHRectangle>();
                Windows = new List<SCHSymAttrWindow>();

                // Every symbol starts with InstName and Value entries holding the text Name and
                // Value, so GetAttribValue finds both even when the file lacks them. A later
                // SYMATTR of either name overwrites that value through AddAttrib.
                Attribs.Add("InstName", new SCHSymAttr("SYMATTR InstName Name"));
                Attribs.Add("Value", new SCHSymAttr("SYMATTR Value Value"));
            }
            else
                throw new LTSpiceException(string.Format("{0} is not valid symbol string", dataStr));
        }

        /// <summary>
        /// Same merge rule as SCHInstance.AddAttrib: a repeated name updates the stored attribute's
        /// Value and returns the stored object.
        /// </summary>
        public SCHSymAttr AddAttrib(string dataStr)
        {
            SCHSymAttr attr = new SCHSymAttr(dataStr);

            if (!Attribs.ContainsKey(attr.Name))
            {
                Attribs.Add(attr.Name, attr);
            }
            else
            {
                SCHSymAttr newAttr;
                Attribs.TryGetValue(attr.Name, out newAttr);
                newAttr.Value = attr.Value;
                attr = newAttr;
            }
            return attr;
        }

        /// <summary>
        /// Returns an empty string for an absent name.
        /// </summary>
        public string GetAttribValue(string attribName)
        {
            SCHSymAttr attr;
            if (Attribs.TryGetValue(attribName, out attr))
            {
                return attr.Value;
            }
            return "";
        }

        /* add a new attribute window data to this instance  */
        public void AddWindow(string dataStr)
        {
            var window = new SCHSymAttrWindow(dataStr);
            Windows.Add(window);
        }

        /// <summary>
        /// Delegates to the pin; nothing checks that the pin belongs to this symbol.
        /// </summary>
        public SCHPinAttr AddPinAttrib(SCHPin pin, string dataStr)
        {
            return pin.AddAttrib(dataStr);
        }

        public SCHArc AddArc(string dataStr)
        {
            SCHArc arc = new SCHArc(dataStr);
            Arcs.Add(arc);
            return arc;
        }

        public SCHRectangle AddRect(string dataStr)
        {
            SCHRectangle rect = new SCHRectangle(dataStr);
            Rects.Add(rect);
            return rect;
        }

        /* create a new line from string data and add it to the object list*/
        public SCHLine AddLine(string dataStr)
        {
            var line = new SCHLine(dataStr);
            Lines.Add(line);
            return line;
        }

        /* create new pin from string data and add it to object lists */
        public SCHPin AddPin(string dataStr)
        {
            var pin = new SCHPin(dataStr);
            Pins.Add(pin);
            return pin;
        }

        /** create new circle deom string data and add it to object lists */
        public SCHCircle AddCircle(string dataStr)
        {
            SCHCircle circle = new SCHCircle(dataStr);
            Circles.Add(circle);
            return circle;
        }
    }
    #endregion

    /// <summary>
    /// A FLAG line: a point, its Type token and an optional IOPIN.
    /// </summary>
    class SCHFlag : SCHObject
    {
        public int X { get; set; }
        public int Y { get; set; }
        public string Type { get; set; }
        public SCHIOPin Pin { get; set; }

        public SCHFlag(string dataStr)
            : base(dataStr)
        {
            if ((Tokens[0] == "FLAG") && (Tokens.Length >= 4))
            {
                // For example, "FLAG 128 64 GND" gives X 128, Y 64 and Type "GND".
                X = Convert.ToInt32(Tokens[1]);
                Y = Convert.ToInt32(Tokens[2]);
                Type = Tokens[3];
            }
            else
                throw new LTSpiceException(string.Format("{0} is not valid flag string", dataStr));
        }

        /// <summary>
        /// Pin stays null until this is called; a second call replaces the first IOPIN.
        /// </summary>
        public void AddIOPin(string dataStr)
        {
            Pin = new SCHIOPin(dataStr);
        }
    }

    class SCHIOPin : SCHObject
    {
        public int X { get; set; }
        public int Y { get; set; }
        public string Type { get; set; }
        
        public SCHIOPin(string dataStr)
            : base(dataStr)
        {
            // For example, "IOPIN 128 64 In" gives X 128, Y 64 and Type "In".
            if ((Tokens[0] == "IOPIN") && (Tokens.Length >= 4))
            {
                X = Convert.ToInt32(Tokens[1]);
                Y = Convert.ToInt32(Tokens[2]);
                Type = Tokens[3];
            }
            else
                throw new LTSpiceException(string.Format("{0} is not valid IOPin string", dataStr));
        }
    }

    /// <summary>
    /// Keywords the loaders compare whole first tokens against, by exact case-sensitive equality;
    /// RECTANGLE, CIRCLE, FLAG, IOPIN and SymbolType are compared as literals instead.
    /// </summary>
    public class Tokens
    {
        public const string SHEET = "SHEET";
        public const string WIRE = "WIRE";
        public const string SYMBOL = "SYMBOL";
        public const string WINDOW = "WINDOW";
        public const string ATTR = "SYMATTR";
        public const string TEXT = "TEXT";
        public const string ARC = "ARC";
        public const string LINE = "LINE";
        public const string PIN = "PIN";
        public const string PATTR = "PINATTR";
    }
}
