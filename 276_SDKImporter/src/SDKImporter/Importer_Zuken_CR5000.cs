/*
 * Reads CR5000 library files into in-memory models. LAFLoader parses a space-separated LAF symbol
 * file line by line into LAFData and, when a file of the same name with a CDF extension exists,
 * loads it as an EDIF tree. LAFData.SyncViews then links properties to their views, infers pin
 * rotations from connected lines and merges CDF properties and port data into the pins. PkfLoader
 * walks an EDIF tree of packages and footprint references into PkfData, and PrfLoader reads
 * key/value properties and fixed-width tables into PrfData, whose Build step indexes the device
 * and cpin rows. Both derive from ZukenFileDataLoader, which owns a log section, and hand valid
 * results to a ZukenFileDataShare, while every loader reports progress through an optional
 * OnProgress event whose handler can cancel the read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using DXP;
using EDP;

using SDKImporter;
using SDKImporter.Zuken.CR5000;
using SDKImporter.LogReport;
using SDKImporter.Common;
using SDKImporter.PKF;

namespace SDKImporter
{
    namespace LAF
    {
        /// <summary>
        /// Base for every parsed LAF record: it holds the raw split fields of the record's opening
        /// line and the range of file lines it came from.
        /// </summary>
        internal class LAFToken
        {
            /// <summary>
            /// Space-separated fields of the record's opening line as read by LAFLoader; properties
            /// built from CDF data have null here.
            /// </summary>
            public string[] Data { get; set; }
            private int startLine;

            /// <summary>
            /// LAFLoader stores 1-based line numbers counted from the start of the LAF file; for
            /// properties taken from CDF nodes, SyncViews stores the EDIF node's Tag instead.
            /// </summary>
            public int StartLine
            {
                get => startLine;
                set
                {
                    startLine = value;
                    this.endLine = value;
                }
            }

            private int endLine;
            /// <summary>
            /// Set by LAFLoader when the matching end token arrives (ENDPROP, ENDLIN, ENDPIN or
            /// ENDHAT); views and circles have no end token and keep the default of 0.
            /// </summary>
            public int EndLine { get; set; }

            public LAFToken() { }
        }

        /// <summary>
        /// A named property whose value comes from the line after PROP in the LAF file or from a
        /// CDF PROPERTY node.
        /// </summary>
        internal class PropertyLAF : LAFToken
        {
            string name;
            public string Name { get => name; set => name = value; }
            string value;
            public string Value { get => this.value; set => this.value = value; }
            /// <summary>
            /// Set by SyncViews to the first view whose PropertyName matches Name
            /// case-insensitively; stays null when none matches.
            /// </summary>
            public ViewLAF View { get; set; }
            public PropertyLAF() { }
        }

        /// <summary>
        /// Polyline from a LINE block; each POINT line inside the block appends a vertex in file
        /// order, converted with MelnotroCoord.
        /// </summary>
        internal class LineLAF : LAFToken
        {
            public LineLAF() => this.Points = new List<rt_basic.TLocation>();
            public List<rt_basic.TLocation> Points { get; }
        }

        /// <summary>
        /// Circle from a single CIRC line, with center and radius converted with MelnotroCoord.
        /// </summary>
        internal class CircleLAF : LAFToken
        {
            public CircleLAF() { }
            public rt_basic.TLocation Center { get; set; }
            public int Radius { get; set; }
        }

        /// <summary>
        /// Placement of a displayed property: PropertyName ties it to a PropertyLAF of the same
        /// name, while Point and Rot come from fields 6, 7 and 8 of the VIEW line.
        /// </summary>
        internal class ViewLAF : LAFToken
        {
            public string PropertyName { get; set; }
            public rt_basic.TLocation Point { get; set; }
            public TRotationBy90 Rot { get; set; }
            public ViewLAF() { }
        }

        /// <summary>
        /// Pin from a PIN block. Name and designator are not stored fields but are read from and
        /// written to the pin's PinLabel and PinNumber properties.
        /// </summary>
        internal class PinLAF : LAFToken
        {
            public PinLAF()
            {
                this.Views = new List<ViewLAF>();
                this.Properties = new List<PropertyLAF>();
            }

            /// <summary>
            /// Numeric id from the PIN line; SyncViews overwrites it with the id from a matching
            /// CDF port.
            /// </summary>
            public int Id { get; set; }
            public rt_basic.TLocation Position { get; set; }
            /// <summary>
            /// Keeps its default until SyncViews finds a line whose first or last vertex lies on
            /// Position.
            /// </summary>
            public TRotationBy90 Rot { get; set; }
            /// <summary>
            /// Returns the first PinLabel property value or an empty string; the setter changes
            /// only an existing PinLabel property and does nothing when there is none.
            /// </summary>
            public string PinName
            {
                get
                {
                    foreach (var prop in Properties)
                    {
                        if (prop.Name.Equals("PinLabel", StringComparison.OrdinalIgnoreCase))
                            return prop.Value;
                    }
                    return "";
                }
                set
                {
                    foreach (var prop in Properties)
                    {
                        if (prop.Name.Equals("PinLabel", StringComparison.OrdinalIgnoreCase))
                        {
                            prop.Value = value;
                            break;
                        }
                    }
                }
            }

            /// <summary>
            /// Falls back to Id as text when no PinNumber property exists, so a pin with Id 7 and
            /// no PinNumber reports "7"; the setter, like PinName's, only updates an existing
            /// property.
            /// </summary>
            public string PinDes
            {
                get
                {
                    foreach (var prop in Properties)
                    {
                        if (prop.Name.Equals("PinNumber", StringComparison.OrdinalIgnoreCase))
                            return prop.Value;
                    }
                    return Id.ToString();
                }
                set
                {
                    foreach (var prop in Properties)
                    {
                        if (prop.Name.Equals("PinNumber", StringComparison.OrdinalIgnoreCase))
                        {
                            prop.Value = value;
                            break;
                        }
                    }
                }
            }

            public List<ViewLAF> Views { get; }
            public List<PropertyLAF> Properties { get; }

            /// <summary>
            /// Case-insensitive lookup of the first view attached to this pin for a property name;
            /// null when none matches.
            /// </summary>
            public ViewLAF ViewByName(string name)
            {
                foreach (var myView in Views)
                {
                    if (myView.PropertyName.Equals(name, StringComparison.OrdinalIgnoreCase))
                        return myView;
                }
                return null;
            }

            /// <summary>
            /// Passive until SyncViews reads a direction from a matching CDF port.
            /// </summary>
            public TPinElectrical PinElectrical { get; set; } = TPinElectrical.eElectricPassive;
        }

        internal class PolygonLAF : LAFToken
        {
            public PolygonLAF() { this.Points = new List<rt_basic.TLocation>(); }
            public List<rt_basic.TLocation> Points { get; }
        }

        /// <summary>
        /// Whole parsed symbol: sheet-level properties and views, graphics and pins from the LAF
        /// file, plus the CDF tree loaded beside it.
        /// </summary>
        internal class LAFData : ZukenFileData
        {
            public LAFData()
            {
                this.Properties = new List<PropertyLAF>();
                this.Lines = new List<LineLAF>();
                this.Circles = new List<CircleLAF>();
                this.Views = new List<ViewLAF>();
                this.Pins = new List<PinLAF>();
                this.Polygons = new List<PolygonLAF>();
            }

            /// <summary>
            /// Library name from the second field of the LIB line; SyncViews matches it against the
            /// second value of top-level CDF nodes.
            /// </summary>
            public string Name { get; set; }
            /// <summary>
            /// Zone, Grid and Sheet keep every field of their LAF lines, including the token itself
            /// at index 0.
            /// </summary>
            public string[] Zone { get; set; }
            public string[] Grid { get; set; }
            public string[] Sheet { get; set; }
            public List<PropertyLAF> Properties { get; }
            public List<ViewLAF> Views { get; }
            public List<LineLAF> Lines { get; }
            public List<CircleLAF> Circles { get; }
            public List<PolygonLAF> Polygons { get; }
            public List<PinLAF> Pins { get; }
            /// <summary>
            /// EDIF tree from the CDF file next to the LAF file; LAFLoader assigns it only when
            /// that file exists.
            /// </summary>
            public EDIF.EDIFNode CDFData { get; set; }

            /// <summary>
            /// Case-insensitive lookup of the first PartName sheet property; empty string when
            /// absent.
            /// </summary>
            public override string PartName()
            {
                foreach (var prop in this.Properties)
                {
                    if (prop.Name.Equals("PartName", StringComparison.OrdinalIgnoreCase))
                        return prop.Value;
                }
                return "";
            }

            /// <summary>
            /// Run after LAFLoader.LoadFromFile has filled this object. It links sheet and pin
            /// properties to same-named views, derives each pin's rotation from the first line that
            /// ends on the pin, then copies CDF PROPERTY nodes into Properties and CDF port data
            /// into matching pins.
            /// </summary>
            public void SyncViews()
            {
                // For each property the first matching view wins, compared case-insensitively; the
                // same rule is applied per pin below using the pin's own views.
                foreach (var myProp in this.Properties)
                {
                    foreach (var myView in Views)
                    {
                        if (myView.PropertyName.Equals(myProp.Name, StringComparison.OrdinalIgnoreCase))
                        {
                            myProp.View = myView;
                            break;
                        }
                    }
                }

                foreach (var myPin in Pins)
                {
                    foreach (var myProp in myPin.Properties)
                    {
                        foreach (var myView in myPin.Views)
                        {
                            if (myView.PropertyName.Equals(myProp.Name, StringComparison.OrdinalIgnoreCase))
                            {
                                myProp.View = myView;
                                break;
                            }
                        }
                    }

                    // Only a line whose first or last vertex sits exactly on the pin position
                    // gives a direction; the neighbouring vertex shows which way the line runs
                    // from the pin.
                    foreach (var myLine in Lines)
                    {
                        if (myLine.Points.Count < 2)
                            continue;
                        rt_basic.TLocation? oPt = null;
                        rt_basic.TLocation? nPt = null;

                        for (int i = 0; i < myLine.Points.Count; ++i)
                        {
                            if (myLine.Points[i].X == myPin.Position.X && myLine.Points[i].Y == myPin.Position.Y)
                            {
                                oPt = myLine.Points[i];
                                // A line of one point is skipped above. A match at an interior
                                // point leaves nPt null and the line is skipped.
                                if (i == 0)
                                {
                                    nPt = myLine.Points[1];
                                    break;
                                }
                                if (i == myLine.Points.Count - 1)
                                {
                                    nPt = myLine.Points[myLine.Points.Count - 2];
                                    break;
                                }
                                break;
                            }
                        }

                        // Pin at (0,0): a line (0,0)-(0,100) has equal X and 0 is not above 100,
                        // so eRotate270; with the pin at (0,100) on the same line, 100 > 0 gives
                        // eRotate90; a line (0,0)-(100,0) gives eRotate180. When the neighbour
                        // lies to the pin's left, Rot is left unchanged and the next line is
                        // tried.
                        if (oPt != null && nPt != null)
                        {
                            if (oPt.Value.X == nPt.Value.X)
                            {
                                if (oPt.Value.Y > nPt.Value.Y)
                                    myPin.Rot = TRotationBy90.eRotate90;
                                else
                                    myPin.Rot = TRotationBy90.eRotate270;
                                // Leaves the line loop, so the first line that sets a rotation
                                // decides it.
                                break;
                            }
                            if (oPt.Value.Y == nPt.Value.Y && oPt.Value.X < nPt.Value.X)
                            {
                                myPin.Rot = TRotationBy90.eRotate180;
                                break;
                            }
                        }
                    }
                }

                // Only top-level CDF nodes whose second value equals the LIB name are merged.
                foreach (var child in CDFData.Childs)
                {
                    if (child.ValueCount > 1 && child.GetValue(1).Equals(Name))
                    {
                        foreach (var child2 in child.Childs)
                        {
                            switch (child2.Name.ToUpper())
                            {
                                // CDF properties are added after the view linking above, so they
                                // carry no view; they are appended even when a LAF property of
                                // that name exists, and PropertyByName then returns the earlier
                                // LAF one.
                                case "PROPERTY":
                                    {
                                        var propName = child2.GetValue(1);
                                        var propValue = child2.GetValue(2);
                                        var forProp = new PropertyLAF();

                                        forProp.Name = propName;
                                        forProp.Value = propValue;
                                        forProp.View = null;
                                        forProp.Data = null;
                                        forProp.StartLine = child2.Tag;

                                        this.Properties.Add(forProp);
                                        break;
                                    }
                                case "INTERFACE":
                                    foreach (var child3 in child2.Childs)
                                    {
                                        // A port's first value is compared with PinDes, so it
                                        // matches either a pin's PinNumber property or, when the
                                        // pin has none, its LAF id.
                                        if (child3.NameIs("port", StringComparison.OrdinalIgnoreCase))
                                        {
                                            int pinId = child3.GetValueInt(1).Value;
                                            PinLAF myPin = null;

                                            for (int j = 0; j < Pins.Count; ++j)
                                            {
                                                if (Pins[j].PinDes.Equals(pinId.ToString()))
                                                {
                                                    myPin = Pins[j];
                                                    break;
                                                }
                                            }

                                            if (myPin != null)
                                            {
                                                // The port's first child supplies the new id, its
                                                // second the pin name and its third the direction.
                                                // Because PinDes only rewrites an existing PinNumber
                                                // property, a pin without one then reports the new
                                                // id through the Id fallback.
                                                myPin.Id = child3.Childs[0].GetValueInt(1).Value;
                                                myPin.PinDes = myPin.Id.ToString();
                                                myPin.PinName = child3.Childs[1].GetValue(1);
                                                // Direction words are compared upper-case: INOUT and
                                                // BIDIRECT map to I/O, IN to input, OUT to output,
                                                // and any other word to power.
                                                switch (child3.Childs[2].GetValue(1).ToUpper())
                                                {
                                                    case "INOUT":
                                                    case "BIDIRECT":
                                                        myPin.PinElectrical = TPinElectrical.eElectricIO;
                                                        break;
                                                    case "IN":
                                                        myPin.PinElectrical = TPinElectrical.eElectricInput;
                                                        break;
                                                    case "OUT":
                                                        myPin.PinElectrical = TPinElectrical.eElectricOutput;
                                                        break;
                                                    default:
                                                        myPin.PinElectrical = TPinElectrical.eElectricPower;
                                                        break;
                                                }
                                            }
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Case-insensitive lookup of the first property with this name; LAF sheet properties
            /// come before those added from CDF, and an empty string is returned when none matches.
            /// </summary>
            public override string PropertyByName(string name)
            {
                foreach (var prop in this.Properties)
                {
                    if (prop.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
                        return prop.Value;
                }
                return "";
            }

            /// <summary>
            /// Reports the IO property of the only pin, and an empty string when the symbol has no
            /// pin or more than one.
            /// </summary>
            public override string PinIO()
            {
                if (Pins.Count == 1)
                {
                    foreach (var prop in Pins[0].Properties)
                    {
                        if (prop.Name.Equals("IO", StringComparison.OrdinalIgnoreCase))
                            return prop.Value;
                    }
                }
                return "";
            }
        }

        /// <summary>
        /// Line-driven parser for LAF files. The in* flags track which block is open, and the last*
        /// fields hold the record that following lines extend, so lines must be fed in file order
        /// within one LoadFromFile call.
        /// </summary>
        internal class LAFLoader
        {
            LoaderStatus status;
            LAFData fileData;
            bool inSheet;
            bool inLine;
            bool inPin;
            bool inProp;
            PropertyLAF lastProperty;
            PinLAF lastPin;
            LineLAF lastLine;
            PolygonLAF lastPoly;
            private int currentLineNumber;
            long totalCount;
            long processedCount;
            /// <summary>
            /// Used by MelnotroCoord as one factor of the coordinate conversion.
            /// </summary>
            public const float MMsInInch = 25.4f;

            public LAFLoader() { }

            public LoaderStatus Status
            {
                get => status;
                private set => status = value;
            }

            /// <summary>
            /// Fills data from the LAF file, then loads the file with the same name and a CDF
            /// extension, for example part.laf and part.CDF, into data.CDFData. The progress total
            /// includes both file sizes; lines of the LAF file advance the processed count.
            /// </summary>
            public void LoadFromFile(string fileName, LAFData data)
            {
                this.fileData = data;
                var cdfFileName = Path.ChangeExtension(fileName, "CDF");
                if (this.OnProgress != null)
                {
                    FileInfo fi = new FileInfo(fileName);
                    totalCount = fi.Length;
                    if (File.Exists(cdfFileName))
                    {
                        fi = new FileInfo(cdfFileName);
                        totalCount += fi.Length;
                    }
                }
                // The reader takes its encoding from a byte order mark when one is present.
                using (var fs = new StreamReader(fileName, true))
                {
                    Load(fs, new ProcessLine(this.ProcessLineLAF));
                }
                // The CDF file is optional; without it CDFData keeps whatever it held before.
                if (File.Exists(cdfFileName))
                {
                    fileData.CDFData = new EDIF.EDIFNode(0);
                    EDIF.EDIFLoader el = new EDIF.EDIFLoader(false);
                    el.LoadFromFile(cdfFileName, fileData.CDFData);
                }
            }

            private void ProcessLineLAF(string line)
            {
                ++currentLineNumber;
                // Fields are split on single spaces, so doubled spaces yield empty fields and
                // shift later indices; the first field is the record token.
                string[] vals = line.Split(' ');
                var id = vals[0];
                switch (id)
                {
                    case "LIB":
                        this.fileData.Name = vals[1];
                        break;

                    case "ZONE":
                        this.fileData.Zone = vals;
                        break;

                    case "GRID":
                        this.fileData.Grid = vals;
                        break;

                    // SHT and ENDSHT bracket the sheet-level section; properties and views inside
                    // it belong to the symbol rather than to a pin.
                    case "SHT":
                        inSheet = true;
                        this.fileData.Sheet = vals;
                        break;
                    case "ENDSHT":
                        inSheet = false;
                        break;

                    // The property name is field 2 and its value comes from the next unrecognized
                    // line. When both the sheet and pin flags are set the sheet wins; outside
                    // both, the property is still tracked for its value but stored nowhere.
                    case "PROP":
                        lastProperty = new PropertyLAF();
                        lastProperty.StartLine = currentLineNumber;
                        lastProperty.Name = vals[2];
                        lastProperty.Data = vals;
                        inProp = true;
                        if (inSheet)
                        {
                            this.fileData.Properties.Add(lastProperty);
                        }
                        else if (inPin)
                        {
                            lastPin.Properties.Add(lastProperty);
                        }
                        break;
                    // Ends value capture, so later unknown tokens raise an error again.
                    case "ENDPROP":
                        lastProperty.EndLine = currentLineNumber;
                        inProp = false;
                        break;

                    // View coordinates are fields 6 and 7, the angle in field 8 goes through
                    // ImporterUtils.AngleToRot, and field 11 names the property the view displays.
                    case "VIEW":
                        ViewLAF lafView = new ViewLAF();
                        lafView.StartLine = currentLineNumber;
                        lafView.Data = vals;
                        lafView.Point = new rt_basic.TLocation { X = MelnotroCoord(vals[6]), Y = MelnotroCoord(vals[7]) };
                        lafView.Rot = ImporterUtils.AngleToRot(Convert.ToInt32(vals[8]));
                        lafView.PropertyName = vals[11];
                        if (inSheet)
                        {
                            this.fileData.Views.Add(lafView);
                        }
                        else if (inPin)
                        {
                            lastPin.Views.Add(lafView);
                        }
                        break;

                    // Lines always go to the symbol's list, even inside a pin block, and stay open
                    // for POINT lines until ENDLIN.
                    case "LINE":
                        inLine = true;
                        lastLine = new LineLAF();
                        lastLine.Data = vals;
                        lastLine.StartLine = currentLineNumber;
                        this.fileData.Lines.Add(lastLine);
                        break;
                    case "ENDLIN":
                        lastLine.EndLine = currentLineNumber;
                        inLine = false;
                        break;

                    // POINT lines outside a LINE block are ignored; X and Y are fields 2 and 3.
                    case "POINT":
                        if (inLine)
                        {
                            rt_basic.TLocation forPoint = new rt_basic.TLocation { X = MelnotroCoord(vals[2]), Y = MelnotroCoord(vals[3]) };
                            lastLine.Points.Add(forPoint);
                        }
                        break;

                    // Field 1 is the pin id and fields 3 and 4 its position; Convert.ToInt32
                    // throws on a non-numeric id.
                    case "PIN":
                        inPin = true;
                        lastPin = new PinLAF();
                        lastPin.StartLine = currentLineNumber;
                        lastPin.Id = Convert.ToInt32(vals[1]);
                        lastPin.Position = new rt_basic.TLocation { X = MelnotroCoord(vals[3]), Y = MelnotroCoord(vals[4]) };
                        lastPin.Data = vals;
                        this.fileData.Pins.Add(lastPin);
                        break;
                    case "ENDPIN":
                        lastPin.EndLine = currentLineNumber;
                        inPin = false;
                        break;

                    // Center from fields 5 and 6 and radius from field 7, all through
                    // MelnotroCoord.
                    case "CIRC":
                        CircleLAF lafCirc = new CircleLAF();
                        lafCirc.Radius = MelnotroCoord(vals[7]);
                        lafCirc.Center = new rt_basic.TLocation { X = MelnotroCoord(vals[5]), Y = MelnotroCoord(vals[6]) };
                        lafCirc.Data = vals;
                        lafCirc.StartLine = currentLineNumber;
                        this.fileData.Circles.Add(lafCirc);
                        break;

                    // HAT opens a polygon that following HATP lines extend; HATP takes X and Y
                    // from fields 3 and 4.
                    case "HAT":
                        lastPoly = new PolygonLAF();
                        lastPoly.StartLine = currentLineNumber;
                        this.fileData.Polygons.Add(lastPoly);
                        break;
                    case "ENDHAT":
                        lastPoly.EndLine = currentLineNumber;
                        break;

                    case "HATP":
                        rt_basic.TLocation point = new rt_basic.TLocation { X = MelnotroCoord(vals[3]), Y = MelnotroCoord(vals[4]) };
                        lastPoly.Points.Add(point);
                        break;

                    // Inside a PROP block any unrecognized line is the value, and only its first
                    // space-separated field is kept, so "10K 5%" stores "10K". Outside a PROP
                    // block an unknown token stops the load with an ImporterException naming the
                    // token and line number.
                    default:
                        if (inProp)
                            lastProperty.Value = vals[0];
                        else
                            throw new ImporterException(string.Format("Unknown token {0} at {1} ", vals[0], currentLineNumber));
                        break;
                    // ENDLIB closes the file and needs no action.
                    case "ENDLIB":
                        break;
                }
            }

            /// <summary>
            /// Feeds each line to processLine and, when a progress handler is attached, reports the
            /// bytes consumed so the handler can stop the read; lines after a cancel are never
            /// parsed.
            /// </summary>
            private void Load(StreamReader streamReader, ProcessLine processLine)
            {
                string line;
                int byteCount = 0;
                // Restarts numbering so StartLine values and error messages count from 1 in this
                // file.
                this.currentLineNumber = 0;
                while ((line = streamReader.ReadLine()) != null)
                {
                    if (OnProgress != null)
                        byteCount = streamReader.CurrentEncoding.GetByteCount(line);

                    processLine(line);

                    if (OnProgress != null)
                    {
                        bool cancel = false;
                        // Adds 2 bytes per line for the terminator that ReadLine strips before the
                        // count is taken.
                        LineProcessed(byteCount + 2, out cancel);
                        if (cancel)
                            break;
                    }
                }
            }

            /// <summary>
            /// Optional; without a handler no bytes are counted and no progress is reported.
            /// </summary>
            public event ProgressDelegate OnProgress;

            /// <summary>
            /// Builds ProgressEventArgs from the running totals and reads Cancel back after the
            /// handler returns.
            /// </summary>
            private void DoProgress(out bool cancel)
            {
                cancel = false;
                if (OnProgress != null)
                {
                    SDKImporter.Common.ProgressEventArgs eventArgs = new SDKImporter.Common.ProgressEventArgs(this.totalCount, this.processedCount);
                    OnProgress(this, eventArgs);
                    cancel = eventArgs.Cancel;
                }
            }

            private void LineProcessed(int byteCount, out bool cancel)
            {
                processedCount += byteCount;
                DoProgress(out cancel);
            }

            /// <summary>
            /// Parses the field with the invariant culture, multiplies it by MMsInInch and by 2,
            /// and passes the product to EDP.Utils.MilsToCoord; for "1.5" the product is 1.5 × 25.4
            /// × 2 = 76.2. The result is converted with Convert.ToInt32, and a non-numeric field
            /// throws a FormatException.
            /// </summary>
            private int MelnotroCoord(string value)
            {
                return Convert.ToInt32(global::EDP.Utils.MilsToCoord(Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture) * LAFLoader.MMsInInch * 2));
            }

            delegate void ProcessLine(string line);
        }
    }

    namespace LCDB
    {
        /// <summary>
        /// Reads a package file as an EDIF tree and records each package with its type, uver and
        /// footprint references in PkfData.
        /// </summary>
        internal class PkfLoader : ZukenFileDataLoader
        {
            PkfData fileData;
            long totalCount;
            long processedCount;

            public LoaderStatus Status { get; private set; }

            public PkfLoader(CRLib.Document document, string fileName) : base(document, fileName) { }

            /// <summary>
            /// Does nothing unless data is a PkfData. Progress is first forwarded to the EDIF
            /// loader while the file is parsed, then reported once per top-level node with the node
            /// count as total; a cancel returns before the data is shared.
            /// </summary>
            public override void LoadFromFile(string fileName, ZukenFileDataShare share, ZukenFileData data)
            {
                fileData = data as PkfData;
                if (fileData == null)
                    return;

                EDIF.EDIFNode root = new EDIF.EDIFNode(0);
                EDIF.EDIFLoader el = new EDIF.EDIFLoader(true);
                if (OnProgress != null)
                    el.OnProgress += this.OnProgress;
                el.LoadFromFile(fileName, root);

                // An empty tree leaves fileData untouched and does not share it.
                if (!root.Childs.Any())
                    return;

                if (OnProgress != null)
                {
                    totalCount = root.ChildCount;
                }

                foreach (var child in root.Childs)
                {
                    if (OnProgress != null)
                    {
                        ++processedCount;
                        bool cancel;
                        DoProgress(out cancel);
                        if (cancel)
                            return;
                    }

                    if (child.NameIs("package", StringComparison.OrdinalIgnoreCase))
                    {
                        // AddPackage receives the node's second value as the package name; a null
                        // result skips all of the node's children.
                        var package = fileData.AddPackage(child.GetValue(1));
                        if (package != null)
                        {
                            foreach (var child2 in child.Childs)
                            {
                                int val;
                                switch (child2.Name.ToLower())
                                {
                                    // Child names are lower-cased, so TYPE and Type match too;
                                    // unrecognized children are ignored.
                                    case "type":
                                        package.Type = child2.GetValue(1);
                                        break;

                                    case "uver":
                                        // A non-numeric uver keeps the package's previous value.
                                        if (int.TryParse(child2.GetValue(1), out val))
                                            package.Uver = val;

                                        break;

                                    case "mountform":
                                        // A mount form counts as default only when its second
                                        // value is the word default in any case; each footprintref
                                        // beneath it with a value is added with that flag.
                                        bool defaultMount = (child2.ValueCount > 1) ? child2.GetValue(1).Equals("default", StringComparison.OrdinalIgnoreCase) : false;
                                        foreach (var child3 in child2.Childs)
                                        {
                                            if (child3.NameIs("footprintref", StringComparison.OrdinalIgnoreCase) && child3.ValueCount > 0)
                                            {
                                                package.AddFootprint(child3.GetValue(1), defaultMount);
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                    }
                }
                // Only data that PkfData reports as valid is handed to the share, keyed by file
                // name; a null share is skipped.
                if (fileData.Valid)
                {
                    share?.Add(fileName, data);
                }
            }

            public event ProgressDelegate OnProgress;

            private void DoProgress(out bool cancel)
            {
                cancel = false;
                if (OnProgress != null)
                {
                    SDKImporter.Common.ProgressEventArgs eventArgs = new SDKImporter.Common.ProgressEventArgs(this.totalCount, this.processedCount);
                    OnProgress(this, eventArgs);
                    cancel = eventArgs.Cancel;
                }
            }
        }

        /// <summary>
        /// Fixed-width table from a PRF file: every stored row holds exactly EntrySize fields, and
        /// PrfData.Build reads the first field of each row as a name.
        /// </summary>
        internal class PrfDataTable
        {
            public string Name { get; set; }
            public int EntrySize { get; }
            public int DataSize => this.Data?.Count ?? 0;
            public List<string[]> Data { get; }

            public PrfDataTable(string name, int size)
            {
                this.Name = name;
                this.EntrySize = size;
                this.Data = new List<string[]>();
            }

            /// <summary>
            /// Rejects a row whose field count differs from EntrySize, so a table declared with
            /// size 3 takes only three-field rows.
            /// </summary>
            public bool AddEntry(string[] entry)
            {
                if (this.EntrySize != entry.Length)
                    return false;

                this.Data.Add(entry);
                return true;
            }
        }

        /// <summary>
        /// PRF content: key/value properties and named tables. The device table lists component
        /// properties and the cpin table pin properties, one per row; Build turns their first
        /// fields into name arrays and index positions.
        /// </summary>
        internal class PrfData : ZukenFileData
        {
            public static string DeviceTableName { get; } = "device";
            public static string PinTableName { get; } = "cpin";
            private static string ComponentNameKey { get; } = "componentName";
            private static string ComponentValueKey { get; } = "value";
            private static string CdbIdNameKey { get; } = "cdbIdName";
            private static string DataBaseFileKey { get; } = "dataBaseFile";
            /// <summary>
            /// Readonly and set to -1 in the constructor, so GetCdbIdNameIdx scans the device table
            /// on every call.
            /// </summary>
            private readonly int dbKeyIdx;

            public string Name { get; set; }
            public static string ComponentFileKey { get; } = "componentFile";
            /// <summary>
            /// Value of the cdbIdName property, or null when the file has none; DataBaseFile and
            /// ComponentFile follow the same pattern.
            /// </summary>
            public string CdbIdName
            {
                get
                {
                    if (!this.Properties.TryGetValue(CdbIdNameKey, out string str))
                        return null;

                    return str;
                }
            }

            public string DataBaseFile
            {
                get
                {
                    if (!this.Properties.TryGetValue(DataBaseFileKey, out string str))
                        return null;

                    return str;
                }
            }

            public string ComponentFile
            {
                get
                {
                    if (!this.Properties.TryGetValue(ComponentFileKey, out string str))
                        return null;

                    return str;
                }
            }

            /// <summary>
            /// Row index in the device table whose first field equals the cdbIdName property value,
            /// or -1.
            /// </summary>
            public int CdbIdNameIdx => this.GetCdbIdNameIdx();

            public int? ComponentValueIdx { get; internal set; }
            public Dictionary<string, string> Properties { get; }
            public Dictionary<string, PrfDataTable> Tables { get; }

            /// <summary>
            /// Filled by Build; null until then or when the matching table is missing.
            /// </summary>
            public string[] ComponentPropertyNames { get; internal set; } = null;
            public string[] PinPropertyNames { get; internal set; } = null;
            public int? PinLabelKeyIdx { get; internal set; } = null;
            public int? PinNumberKeyIdx { get; internal set; } = null;
            public int? PinTypeKeyIdx { get; internal set; } = null;
            public int? PinIsCommonKeyId { get; internal set; } = null;
            private static string PinNumberKey { get; } = "pinNumber";
            private static string PinLabelKey { get; } = "pinLabel";
            private static string PinTypeKey { get; } = "io";
            private static string PinIsCommonKey { get; } = "isCommonTerminal";

            /// <summary>
            /// Every device row named componentName, compared case-insensitively, is added, so
            /// several indices are possible; the single-valued indices keep the last matching row.
            /// </summary>
            public List<int> ComponentNameIdx { get; internal set; }

            public PrfData(string name)
            {
                this.dbKeyIdx = -1;
                this.Name = name;
                this.Properties = new Dictionary<string, string>();
                this.Tables = new Dictionary<string, PrfDataTable>();
                ComponentNameIdx = new List<int>();
                ComponentValueIdx = null;
                ComponentPropertyNames = null;
                PinPropertyNames = null;
                PinLabelKeyIdx = null;
                PinNumberKeyIdx = null;
                PinIsCommonKeyId = null;
                PinTypeKeyIdx = null;
            }

            /// <summary>
            /// Linear search of the device table by each row's first field, using ordinal string
            /// equality rather than Build's case-insensitive match; -1 when the table or the row is
            /// missing.
            /// </summary>
            private int GetCdbIdNameIdx()
            {
                if (this.dbKeyIdx != -1)
                    return this.dbKeyIdx;

                if (!Tables.TryGetValue(DeviceTableName, out PrfDataTable pdt))
                    return -1;

                if (pdt == null)
                    return -1;

                for (int i = 0; i < pdt.DataSize; ++i)
                {
                    if (pdt.Data[i][0] == CdbIdName)
                        return i;
                }

                return -1;
            }

            /// <summary>
            /// Row count of the named table, or -1 when no such table was read.
            /// </summary>
            public int GetTableSize(string tableName)
            {
                if (Tables.TryGetValue(tableName, out PrfDataTable pdt))
                    return pdt?.Data.Count ?? -1;

                return -1;
            }

            public PrfDataTable GetTable(string tableName)
            {
                if (!Tables.TryGetValue(tableName, out PrfDataTable pdt))
                    return null;

                return pdt;
            }

            /// <summary>
            /// A PRF is accepted only when both the device and cpin tables were read.
            /// </summary>
            public bool Valid()
            {
                return Tables.ContainsKey(DeviceTableName) && Tables.ContainsKey(PinTableName);
            }

            /// <summary>
            /// Call after the loader has filled Tables. Example: device rows named componentName,
            /// value and componentName give three ComponentPropertyNames, ComponentNameIdx of 0 and
            /// 2, and ComponentValueIdx 1.
            /// </summary>
            public void Build()
            {
                var table = GetTable(DeviceTableName);
                if (table?.Data != null)
                {
                    int size = table.Data.Count;
                    this.ComponentPropertyNames = new string[size];
                    for (int i = 0; i < size; ++i)
                    {
                        this.ComponentPropertyNames[i] = table.Data[i][0];
                        if (this.ComponentPropertyNames[i].Equals(ComponentNameKey, StringComparison.OrdinalIgnoreCase))
                            this.ComponentNameIdx.Add(i);

                        if (this.ComponentPropertyNames[i].Equals(ComponentValueKey, StringComparison.OrdinalIgnoreCase))
                            this.ComponentValueIdx = i;
                    }
                }
                table = GetTable(PinTableName);
                if (table?.Data != null)
                {
                    int size = table.Data.Count;
                    this.PinPropertyNames = new string[size];
                    for (int i = 0; i < size; ++i)
                    {
                        this.PinPropertyNames[i] = table.Data[i][0];
                        if (this.PinPropertyNames[i].Equals(PinLabelKey, StringComparison.OrdinalIgnoreCase))
                            this.PinLabelKeyIdx = i;

                        if (this.PinPropertyNames[i].Equals(PinNumberKey, StringComparison.OrdinalIgnoreCase))
                            this.PinNumberKeyIdx = i;

                        if (this.PinPropertyNames[i].Equals(PinTypeKey, StringComparison.OrdinalIgnoreCase))
                            this.PinTypeKeyIdx = i;

                        if (this.PinPropertyNames[i].Equals(PinIsCommonKey, StringComparison.OrdinalIgnoreCase))
                            this.PinIsCommonKeyId = i;
                    }
                }
            }
        }

        /// <summary>
        /// Line parser for PRF files: single-line properties, plus tables opened by a header,
        /// filled with rows and closed by a brace.
        /// </summary>
        internal class PrfLoader : ZukenFileDataLoader
        {
            PrfData fileData;
            PrfDataTable currentTable;
            long totalCount;
            long processedCount;

            public LoaderStatus Status { get; private set; }

            public PrfLoader(CRLib.Document document, string fileName) : base(document, fileName) { }

            /// <summary>
            /// Does nothing unless data is a PrfData; the result is shared only when both required
            /// tables were read and a share is given.
            /// </summary>
            public override void LoadFromFile(string fileName, ZukenFileDataShare share, ZukenFileData data)
            {
                fileData = data as PrfData;
                if (fileData == null)
                    return;

                if (OnProgress != null)
                {
                    FileInfo fi = new FileInfo(fileName);
                    totalCount = fi.Length;
                }
                using (var fs = new StreamReader(fileName, true))
                {
                    Load(fs, new ProcessLine(this.ProcessLinePrf));
                }

                if (fileData.Valid() && share != null)
                {
                    share.Add(fileName, data);
                }
            }

            private void ProcessLinePrf(string line)
            {
                // Fields are split on any run of spaces and tabs, with empty fields dropped.
                string[] vals = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                // Rows are tested first, so inside a table of size 3 a line like "a : b" is stored
                // as a row, not a property. Lines with another field count fall through and,
                // matching no other form, are dropped.
                if (this.currentTable != null && vals.Length == this.currentTable.EntrySize)
                {
                    this.currentTable.AddEntry(vals);
                    return;
                }
                // "key : value" adds a property; Dictionary.Add throws on a key seen before.
                if (vals.Length == 3 && vals[1] == ":")
                {
                    this.fileData.Properties.Add(vals[0], vals[2]);
                    return;
                }
                // "name 3 {" starts a table whose rows must have 3 fields; a new header before the
                // closing brace discards the open table.
                if (vals.Length == 3 && int.TryParse(vals[1], out int size) && vals[2] == "{")
                {
                    this.currentTable = new PrfDataTable(vals[0], size);
                    return;
                }
                // A closing brace stores the table under its name; a table never closed by end of
                // file is not stored, and a repeated name throws from Dictionary.Add.
                if (vals.Length == 1 && vals[0] == "}" && this.currentTable != null)
                {
                    this.fileData.Tables.Add(this.currentTable.Name, this.currentTable);
                    this.currentTable = null;
                    return;
                }
            }

            /// <summary>
            /// Same byte-count progress scheme as LAFLoader.Load, without line numbering.
            /// </summary>
            private void Load(StreamReader streamReader, ProcessLine processLine)
            {
                string line;
                int byteCount = 0;
                while ((line = streamReader.ReadLine()) != null)
                {
                    if (OnProgress != null)
                        byteCount = streamReader.CurrentEncoding.GetByteCount(line);

                    processLine(line);

                    if (OnProgress != null)
                    {
                        bool cancel = false;
                        LineProcessed(byteCount + 2, out cancel);
                        if (cancel)
                            break;
                    }
                }
            }

            public event ProgressDelegate OnProgress;

            private void DoProgress(out bool cancel)
            {
                cancel = false;
                if (OnProgress != null)
                {
                    SDKImporter.Common.ProgressEventArgs eventArgs = new SDKImporter.Common.ProgressEventArgs(this.totalCount, this.processedCount);
                    OnProgress(this, eventArgs);
                    cancel = eventArgs.Cancel;
                }
            }

            private void LineProcessed(int byteCount, out bool cancel)
            {
                processedCount += byteCount;
                DoProgress(out cancel);
            }

            private delegate void ProcessLine(string line);
        }

        /// <summary>
        /// Base for loaders that fill a ZukenFileData and register it in a ZukenFileDataShare; it
        /// opens a log section on the document for the file being read.
        /// </summary>
        internal abstract class ZukenFileDataLoader
        {
            public abstract void LoadFromFile(string fileName, ZukenFileDataShare share, ZukenFileData data);

            LogSection logSection = null;
            public CRLib.Document Document { get; private set; } = null;

            /// <summary>
            /// With a null document or an empty file name no log section is opened, Document stays
            /// null, and the Log methods then do nothing.
            /// </summary>
            protected ZukenFileDataLoader(CRLib.Document document, string fileName)
            {
                if (document == null || string.IsNullOrEmpty(fileName))
                    return;

                Document = document;
                logSection = Document.AddLogSection("Read Document - " + fileName);
            }

            protected void LogError(string message)
            {
                logSection?.AddLogText(TLogTextType.eLogTextType_Error, message);
            }

            protected void LogWarning(string message)
            {
                logSection?.AddLogText(TLogTextType.eLogTextType_Warning, message);
            }

            protected void LogEvent(string message)
            {
                logSection?.AddLogText(TLogTextType.eLogTextType_Event, message);
            }

            /// <summary>
            /// Delegates to Document.RestoreRootLogSection and does nothing without a document.
            /// </summary>
            protected void RestoreRootLogSection()
            {
                Document?.RestoreRootLogSection();
            }
        }
    }
}
