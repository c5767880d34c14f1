/*
 * Reads a text netlist into a DocumentCylelorNetlist, turning '[' sections into parts, '('
 * sections into nets and '{' sections into PCB design rules. Run loads every line into
 * netlistFileText and picks the dialect with DetermineNetlistFileFormat. It then walks the lines
 * with a single cursor, currentLineNumber, which every import method advances through GetNextLine,
 * so each section handler leaves the cursor on the last line it consumed. Parts are indexed by
 * designator in fastPartList as they are read, and net lines resolve pin references through
 * FindPin, which creates pins on first use. Nets whose pins all name unknown parts get no items
 * and are dropped.
 */
using System;

using DXP_Types = DXP.Types;



namespace Melnotro.WorkspaceManager.DataModel
{
    class ReaderCylelorNetlist : AbstractObject
    {
        DocumentCylelorNetlist document;
        /// <summary>
        /// Every line of the netlist file, filled once by Run; all reads go through CurrentLine and
        /// GetNextLine.
        /// </summary>
        DXP.TStringList netlistFileText;
        /// <summary>
        /// Zero-based index of the line last returned by GetNextLine; -1 means nothing has been
        /// read yet, and any value past the last index counts as end of file.
        /// </summary>
        int currentLineNumber;
        /// <summary>
        /// Decides how component sections are laid out, how pin references are split, and whether
        /// directives and pin electrical types are read.
        /// </summary>
        TNetlistFileFormat format;
        /// <summary>
        /// Sorted list of all the footprints, for a faster search
        /// </summary>
        DXP.TStringList fastPartList;

        /// <summary>
        /// eCylelor is the dash-separated dialect without a header, eCylelor2 and eCylelor3 are
        /// chosen by their header lines, and eTango is the comma-separated dialect.
        /// </summary>
        public enum TNetlistFileFormat
        {
            eCylelor,
            eCylelor2,
            eCylelor3,
            eTango
        }

        public ReaderCylelorNetlist(DocumentCylelorNetlist aDocument) : base(aDocument)
        {
            ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdDocumentSCHLIB;
            document = aDocument;
            netlistFileText = new DXP.TStringList();
            fastPartList = new DXP.TStringList();

            // Sorted so Find can search by designator, and case-insensitive so a net line "u1-3"
            // still reaches part "U1"; duplicate designators are kept rather than rejected.
            fastPartList.Sorted = true;
            fastPartList.Duplicates = DXP_Types.TDuplicates.dupAccept;
            fastPartList.CaseSensitive = false;

            currentLineNumber = 0;
        }

        public void Run()
        {
            // These parameters are recorded before the file is read, so they exist even when the
            // file turns out to be too short.
            document.AddParameter("SheetFullPath", document.FullPath, RT_Workspace.TParameterKind.eParameterKind_String);
            document.AddParameter("FileName", document.FileName, RT_Workspace.TParameterKind.eParameterKind_String);

            BasicUtils.ReadTextFromDocument(document.FullPath, netlistFileText);

            // A file needs a header line plus content, so fewer than two lines is reported as
            // invalid.
            if (netlistFileText.Count < 2)
                DXP.Utils.ShowError("Invalid Netlist File");

            DetermineNetlistFileFormat(); // will read one line from the file!
            
            // Detection moved the cursor, so it is rewound here. A header such as "CYLELOR NETLIST
            // 2.0" starts with none of '(', '[' or '{', so the loop skips it.
            currentLineNumber = -1; // to start at line 0 in GetNextLine!
            while (!ReachedEof())
            {
                string line = GetNextLine();
                if (!string.IsNullOrEmpty(line) && line[0] == '(')
                {
                    Import_FromFile_SingleNet();
                }
                else if (!string.IsNullOrEmpty(line) && line[0] == '[')
                {
                    Import_FromFile_SingleComponent();
                }
                else if (!string.IsNullOrEmpty(line) && line[0] == '{')
                {
                    Import_FromFile_SingleDirective();
                }
            }

            // Pins are created lazily by FindPin while nets are read, so each part's pin array can
            // only be settled after the whole file is parsed.
            document.Parts.ForEach(item =>
            {
                if (item is Part part)
                    part.SetStateCurrentPinArray();
            });
        }
        
        /// <summary>
        /// Line 0 is the header. "CYLELOR NETLIST 2.0" or "3.0" selects those dialects. Otherwise
        /// the first net lines are sampled: a comma with no dash means Tango, and a dash with no
        /// comma means old Cylelor. For example "U1-3" gives Cylelor and "U1,3" gives Tango. If the
        /// sample proves nothing, old Cylelor is the default.
        /// </summary>
        private void DetermineNetlistFileFormat()
        {
            currentLineNumber = 0; // to start at line 1 in GetNextLine!
            string line = CurrentLine();
            if (string.Equals(line, "CYLELOR NETLIST 2.0"))
            {
                format = TNetlistFileFormat.eCylelor2;
            }
            else if (string.Equals(line, "CYLELOR NETLIST 3.0"))
            {
                format = TNetlistFileFormat.eCylelor3;
            }
            else
            {
                currentLineNumber = -1; // to start at line 0 in GetNextLine!
                while (!ReachedEof())
                {
                    line = GetNextLine();
                    if (!string.IsNullOrEmpty(line) && line[0] == '(')
                    {
                        // The line after '(' is the net name, so it is skipped before the pin
                        // lines are tested.
                        line = GetNextLine();
                        while (!ReachedEof())
                        {
                            line = GetNextLine();
                            if (!string.IsNullOrEmpty(line) && line[0] == ')')
                            {
                                break;
                            }
                            else
                            {
                                // look for . or -
                                int i = line.IndexOf("-"); // Cylelor / Dash-Format
                                int j = line.IndexOf(","); // Tango / Comma-Format
                                // i < 1 treats a dash at position 0 the same as no dash. A line
                                // with both a dash and a comma, or with neither, proves nothing,
                                // and the next pin line is tried.
                                if (i < 1 && j > 0)
                                {
                                    format = TNetlistFileFormat.eTango;
                                    return;
                                }
                                else if (i > 0 && j < 1)
                                {
                                    format = TNetlistFileFormat.eCylelor;
                                    return;
                                }
                            }
                        }
                    }
                }
                // Reached when no pin line in the file was decisive, including files with no nets
                // at all.
                format = TNetlistFileFormat.eCylelor;
            }
        }

        private bool ReachedEof()
        {
            // For Count 3, indices 0 to 2 are lines and 3 is end of file; for an empty list every
            // index from 0 upward is past the end.
            return currentLineNumber > netlistFileText.Count - 1;
        }

        private string GetNextLine()
        {
            currentLineNumber++;
            if (ReachedEof())
                return string.Empty;
            return CurrentLine();
        }


        /// <summary>
        /// A directive block is '{', then a net name line, then rule lines up to '}'. Only Cylelor
        /// 2.0 reads them. Other formats return without consuming the block, and the main loop then
        /// skips its lines because none of them starts with a known opener.
        /// </summary>
        private void Import_FromFile_SingleDirective()
        {
            // Local test for the '}' closer; an empty line is not a closer.
            bool EndOfSection(string aLine)
            {
                if (!string.IsNullOrEmpty(aLine) && aLine[0] == '}')
                    return true;
                return false;
            }

            if (format != TNetlistFileFormat.eCylelor2)
                return; // not supported
            string line = GetNextLine();
            // A block cut off by end of file, or closed right after '{', defines no rules.
            if (ReachedEof() || EndOfSection(line))
                return;
            string name = line.Trim(); // to be applied in the importing of the directives

            string directiveString = string.Empty;
            line = GetNextLine();
            while (!ReachedEof() && !EndOfSection(line))
            {
                // Lines are joined with CRLF because GetState_RuleValueByRuleKind ends each value
                // at the next '\r'.
                directiveString = directiveString + line + "\r\n";
                line = GetNextLine();
            }

            // The '}' line stays as the current line, and the main loop's next GetNextLine moves
            // past it.
            ImportRules_FromDirectiveString(name, directiveString);
        }

        /// <summary>
        /// Builds one Part from a '[' section and indexes it by designator for FindPin. Cylelor 2.0
        /// uses keyword/value line pairs up to ']'. Cylelor 3.0 uses four fixed lines: unique id,
        /// designator, footprint and part type. Old Cylelor uses the last three of those.
        /// </summary>
        private void Import_FromFile_SingleComponent()
        {
            Part footprint = new Part(document);
            // Points the part at its '[' line first; a designator line read later moves the
            // location there.
            SetLocationFromNetlistFile(footprint);

            string designator = string.Empty;
            string footprintPattern = string.Empty;
            string partType = string.Empty;
            string uniqueid = string.Empty;
            if (this.format == TNetlistFileFormat.eCylelor2)
            {
                string line = string.Empty;
                // Keywords and values come as line pairs, so a keyword line like "Designator" is
                // followed by its value line. The loop stops on a line that is exactly "]" without
                // trimming, or at end of file; lines matching no keyword are passed over one at a
                // time.
                while (!string.Equals(line, "]") && !ReachedEof())
                {
                    // read complete footprint section
                    line = GetNextLine();
                    if (DXP.StringUtils.SameText(line, "Designator"))
                    {
                        designator = GetNextLine();
                        SetLocationFromNetlistFile(footprint);
                    }
                    else if (DXP.StringUtils.SameText(line, "Footprint"))
                    {
                        footprintPattern = GetNextLine();
                    }
                    else if (DXP.StringUtils.SameText(line, "PartType"))
                    {
                        partType = GetNextLine();
                    }
                }
            }
            else if (this.format == TNetlistFileFormat.eCylelor3)
            {
                // Four fixed lines are read in order without looking for ']'. Any lines after them
                // go back to the main loop, which ignores those that start with no opener.
                uniqueid = GetNextLine();
                designator = GetNextLine();
                SetLocationFromNetlistFile(footprint);
                footprintPattern = GetNextLine();
                partType = GetNextLine();
            }
            else
            {
                // Old Cylelor netlist
                designator = GetNextLine();
                SetLocationFromNetlistFile(footprint);
                footprintPattern = GetNextLine();
                partType = GetNextLine();
            }

            // Values are trimmed before use, whereas the 2.0 keyword tests above compare untrimmed
            // lines.
            designator = designator.Trim();
            footprintPattern = footprintPattern.Trim();
            partType = partType.Trim();

            // Only Cylelor 3.0 sets a unique id. For the other formats these fields come from an
            // empty string.
            footprint.UniqueIdName = System.IO.Path.GetFileName(uniqueid);
            footprint.UniqueIdPath = DXP.RtUtils.GetDirectoryName(uniqueid).TrimEnd('\\');
            // The part type fills the design item, the symbol reference and PartType, and each
            // part is set up as a single-part component with PartID and MaxPartCount both 1.
            footprint.DesignItemID = partType;
            footprint.SymbolReference = partType;
            footprint.Description = string.Empty;
            footprint.PartID = 1;
            footprint.MaxPartCount = 1;
            footprint.LogicalDesignator = designator;

            footprint.PartType = partType;
            // Both "*" and an empty pattern mean no footprint, so no implementation is attached.
            if (!string.IsNullOrEmpty(footprintPattern) && !string.Equals(footprintPattern, "*"))
                footprint.AddImplementation("Footprint", footprintPattern, "PCBLIB", string.Empty, true);
            
            // The wrapper keeps the designator, the Part and a per-part pin index that FindPin
            // fills.
            NetlistPartCylelor part = new NetlistPartCylelor();
            part.UniqueId = uniqueid;
            part.Designator = designator;
            part.Part = footprint;
            document.Parts.Add(footprint);
            // Registering the part while parsing is what lets later net lines find it. A net line
            // that comes before its part's '[' section finds nothing, and that pin is dropped.
            fastPartList.AddObject(part.Designator, part);
        }

        private void Import_FromFile_SingleNet()
        {
            Net net = new Net(document);

            string netName = GetNextLine().Trim();
            // The location points at the net name line, one past the '(' line.
            SetLocationFromNetlistFile(net);

            net.OverrideNetName = netName;

            // Seed value that is non-empty and does not start with ')', so the loop body runs at
            // least once.
            netName = " ";
            // Stops after a line starting with ')' has been read, or at end of file; that ')' line
            // is the current line when the method returns.
            while (!ReachedEof()
                && (string.IsNullOrEmpty(netName) || netName[0] != ')'))
            {
                RT_Workspace.TPinElectrical electric = RT_Workspace.TPinElectrical.eElectricPassive;

                netName = GetNextLine().Trim();

                // In Cylelor 2.0 a pin line may carry an electrical type after a space. The type is
                // read from the last 16 characters at most, and the pin name is the text before
                // the first space.
                if (format == TNetlistFileFormat.eCylelor2 && netName.Contains(" "))
                {
                    string line = netName;
                    int len = line.Length;
                    // Example: "U1-3 INPUT" is 10 characters long, so start is 0 and the whole
                    // line is scanned. The type becomes Input and the pin reference becomes
                    // "U1-3".
                    int start = Math.Max(0, len - 16);
                    electric = GetElectricFromString(line.Substring(start, len - start));
                    netName = netName.Substring(0, netName.IndexOf(" "));
                }

                if (!string.IsNullOrEmpty(netName) && netName[0] != ')')
                {
                    // An unknown designator gives null, and the pin line is then ignored.
                    Pin pin = FindPin(netName);
                    if (pin != null)
                    {
                        // A pin shared by several nets keeps the electrical type from the last net
                        // line that names it.
                        pin.Electric = electric;
                        net.AddNetItem(pin);
                    }
                }
            }

            // A net with no resolved pins is not added to the document.
            if (net.NetItems.Count > 0)
                document.Nets.Add(net);
            else
                net = null;
        }

        private string CurrentLine()
        {
            // Uses the same end-of-file rule as ReachedEof, returning an empty string instead of
            // indexing past the list.
            if (currentLineNumber > netlistFileText.Count - 1)
                return string.Empty;
            else
                return netlistFileText[currentLineNumber];
        }

        /// These file directives are specific to the netlist file format.
        /// Only valid for the Cylelor format
        private void ImportRules_FromDirectiveString(string aTargetNetName, string aString)
        {
            // Every directive block runs all five importers. Track width, via size and routing
            // layers add a rule only when their value is usable, while topology and priority
            // always add one.
            ImportFromDirectiveString_TrackWidthRule(aTargetNetName, aString);
            ImportFromDirectiveString_ViaSizeRule(aTargetNetName, aString);
            ImportFromDirectiveString_NetTopologyRule(aTargetNetName, aString);
            ImportFromDirectiveString_RoutingPriorityRule(aTargetNetName, aString);
            ImportFromDirectiveString_RoutingLayersRule(aTargetNetName, aString);
        }

        private void SetLocationFromNetlistFile(Connective connective)
        {
            rt_basic.TLocation location = new rt_basic.TLocation();
            location.X = 1;
            location.Y = currentLineNumber + 1;
            connective.Location = location;
        }

        private static RT_Workspace.TPinElectrical GetElectricFromString(string s)
        {
            // Matching is a case-insensitive substring test in this order, so the first keyword
            // found wins: "PASSIVE INPUT" gives Passive. A string with no known keyword also gives
            // Passive.
            s = s.ToUpper();
            if (s.Contains("PASSIVE"))
                return RT_Workspace.TPinElectrical.eElectricPassive;  // 4
            else if (s.Contains("INPUT"))
                return RT_Workspace.TPinElectrical.eElectricInput;    // 0
            else if (s.Contains("OUTPUT"))
                return RT_Workspace.TPinElectrical.eElectricOutput;   // 2
            else if (s.Contains("IO"))
                return RT_Workspace.TPinElectrical.eElectricIO;       // 1
            else if (s.Contains("OPEN COLLECTER"))
                return RT_Workspace.TPinElectrical.eElectricOpenCollector; // 3
            else if (s.Contains("HIZ"))
                return RT_Workspace.TPinElectrical.eElectricHiZ; // 5
            else if (s.Contains("OPEN EMITTER"))
                return RT_Workspace.TPinElectrical.eElectricOpenEmitter;// 6
            else if (s.Contains("POWER"))
                return RT_Workspace.TPinElectrical.eElectricHiZ;     // 7
            else
                return RT_Workspace.TPinElectrical.eElectricPassive;
        }

        /// <summary>
        /// Splits "designator&lt;sep&gt;pin" and returns that pin on the named part, creating it on
        /// first use. It returns null when the designator is unknown. For Cylelor 2.0 and 3.0 the
        /// separator is whichever of '-' or ',' occurs later, so "R-1,2" gives part "R-1" and pin
        /// "2".
        /// </summary>
        private Pin FindPin(string s)
        {
            Pin pin = null;
            int offset;
            if (format == TNetlistFileFormat.eCylelor)
            {
                offset = s.IndexOf("-");
            }
            else if (format == TNetlistFileFormat.eTango)
            {
                offset = s.IndexOf(",");
            }
            else 
            {
                offset = Math.Max(s.IndexOf("-"), s.IndexOf(","));
            }
            // With no separator, the designator is empty and the whole text becomes the pin name.
            string footprintName = offset >= 0 ? s.Substring(0, offset) : string.Empty;
            string pinName = offset < 0 ? s : s.Substring(offset + 1, s.Length - (offset + 1));

            int i = 0;
            // i is reused, first as the index in the part list and then as the index in that
            // part's pin list.
            if (fastPartList.Find(footprintName, ref i))
            {
                NetlistPartCylelor part = (NetlistPartCylelor)fastPartList.Objects[i];
                Part footprint = part.Part;
                // Pins are cached per part by pin name, so every net line naming "U1-3" shares one
                // Pin object.
                if (part.Pins.Find(pinName, ref i))
                {
                    pin = (Pin)part.Pins.Objects[i];
                }
                else
                {
                    pin = new Pin(document);
                    if (pin != null)
                    {
                        SetLocationFromNetlistFile(pin);
                        pin.PartId = 1;
                        pin.ID = pinName;
                        pin.PinName = pinName;
                        pin.PinNumber = pinName;
                        pin.Part = footprint;
                        // The new pin goes into both the Part's pin list and the lookup index, so
                        // later references find it.
                        footprint.AllPins.Add(pin);
                        part.Pins.AddObject(pin.ID, pin);
                    }
                }
            }
            return pin;
        }

        private void ImportFromDirectiveString_TrackWidthRule(string aTargetNetName, string aString)
        {
            // A missing keyword or a non-numeric value parses as 0, and widths that are not
            // positive add no rule.
            int.TryParse(GetState_RuleValueByRuleKind(aString, "TRACK"), out int widthInDatabaseUnits);
            if (widthInDatabaseUnits > 0)
            {
                LogicalRule rule = new LogicalRule(document, RT_PCB.TRuleKind.eRule_MaxMinWidth);
                rule.Scope1Expression = "InNet('" + aTargetNetName + "')";
                // The single width becomes the minimum, maximum and preferred width alike.
                rule.MaxWidth = widthInDatabaseUnits;
                rule.MinWidth = widthInDatabaseUnits;
                rule.PreferedWidth = widthInDatabaseUnits;
                rule.DefinedByLogicalDocument = true;
                document.Rules.Add(rule);
            }
        }

        private void ImportFromDirectiveString_ViaSizeRule(string aTargetNetName, string aString)
        {
            int.TryParse(GetState_RuleValueByRuleKind(aString, "VIA"), out int widthInDatabaseUnits);
            if (widthInDatabaseUnits > 0)
            {
                LogicalRule rule = new LogicalRule(document, RT_PCB.TRuleKind.eRule_RoutingViaStyle);
                rule.Scope1Expression = "InNet('" + aTargetNetName + "')";
                rule.ViaWidth = widthInDatabaseUnits;
                // The hole is 60% of the via width, rounded, so a width of 50 gives a hole of 30.
                // The nominal, minimum and maximum values all use the same pair.
                rule.ViaHole = (int)Math.Round((double)(0.6 * widthInDatabaseUnits));
                rule.MinViaWidth = widthInDatabaseUnits;
                rule.MinViaHole = (int)Math.Round((double)(0.6 * widthInDatabaseUnits));
                rule.MaxViaWidth = widthInDatabaseUnits;
                rule.MaxViaHole = (int)Math.Round((double)(0.6 * widthInDatabaseUnits));
                rule.ViaStyle = RT_PCB.TRouteVia.eViaThruHole;
                rule.DefinedByLogicalDocument = true;
                document.Rules.Add(rule);
            }
        }

        private void ImportFromDirectiveString_NetTopologyRule(string aTargetNetName, string aString)
        {
            string value = GetState_RuleValueByRuleKind(aString, "NET TOPOLOGY");
            LogicalRule rule = new LogicalRule(document, RT_PCB.TRuleKind.eRule_RoutingTopology);
            rule.Scope1Expression = "InNet('" + aTargetNetName + "')";
            // When the keyword is absent, an empty value is passed on as is.
            rule.SetStateFromString_RoutingTopology(value);
            rule.DefinedByLogicalDocument = true;
            document.Rules.Add(rule);
        }

        private void ImportFromDirectiveString_RoutingPriorityRule(string aTargetNetName, string aString)
        {
            string value = GetState_RuleValueByRuleKind(aString, "ROUTING PRIORITY");
            LogicalRule rule = new LogicalRule(document, RT_PCB.TRuleKind.eRule_RoutingPriority);
            rule.Scope1Expression = "InNet('" + aTargetNetName + "')";
            rule.SetStateFromString_RoutingPriority(value);
            rule.DefinedByLogicalDocument = true;
            document.Rules.Add(rule);
        }

        private void ImportFromDirectiveString_RoutingLayersRule(string aTargetNetName, string aString)
        {
            string layerLayers = GetState_RuleValueByRuleKind(aString, "LAYER");
            LogicalRule rule = new LogicalRule(document, RT_PCB.TRuleKind.eRule_RoutingLayers);
            rule.Scope1Expression = "InNet('" + aTargetNetName + "')";
            rule.SetStateFromString_RoutingLayers(layerLayers);
            rule.DefinedByLogicalDocument = true;

            // The rule is kept only when RoutingLayerIsDefined reports true for the parsed layer
            // text.
            if (rule.RoutingLayerIsDefined())
            {
                document.Rules.Add(rule);
            }
            else
            {
                rule = null;
            }
        }

        private string GetState_RuleValueByRuleKind(string aString, string aRuleKindString)
        {
            // Finds the first occurrence of the keyword anywhere in the block.
            int i = aString.IndexOf(aRuleKindString);
            if (i < 0)
                return string.Empty;
            // Skips the keyword and the two characters after it, so for "TRACK= 20\r\n" the value
            // read is "20".
            i = i + aRuleKindString.Length + 2;
            string value = string.Empty;
            // Copies characters up to the end of the line, a NUL, or the end of the string.
            for (;
                i < aString.Length
                && aString[i] != '\r'
                && aString[i] != '\0';
                i++)
            {
                value = value + aString[i];
            }
            return value;
        }
    }
}
