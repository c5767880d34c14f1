/*
 * Loads board data and saved settings into the connector's view model. It reads per-board files
 * exported beside the PCB: a .ref file of component model choices, a .bud file of supplies,
 * stackup, net rules and differential pairs, and a pi.cfg file of power-integrity chains. It also
 * reads the open board's layer stack, nets, components and differential pairs, and sections of an
 * ini settings file. The .ref, .bud and pi.cfg readers look up rows by name in ComponentsRows,
 * PowerNets and PowerRules, which Get_ComponentsAndNets fills. If those collections are empty, the
 * file readers update no row there. The .bud reader still replaces the layer stack and adds
 * differential pairs. Every method is static and writes only into the view model it is given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using PCB;
using IO;
using EDUtils;
using CAD.Interfaces;
using System.IO;
using DXP;
using EDP;
using DXPKernel;
using StandardServer;
using HyperLynxConnector.Helpers;
using HyperLynxConnector;
using HyperLynxConnector.HSPICE;
using HyperLynxConnector.WPF;
using System.Dynamic;
using System.Reflection;
using Melnotro.Controls.Wpf;
using System.Threading;
using System.Globalization;

namespace HyperLynxConnector
{
    /// <summary>
    /// Has no fields and keeps no state between calls; everything read is pushed into the
    /// HyperLynxConnectorViewModel argument.
    /// </summary>
    class HyperLynx_Import
    {
        /// <summary>
        /// Applies saved per-component choices from the board's .ref file. A line with two
        /// comma-separated fields sets the row's Value. A line with three fields sets IBIS and
        /// Component. It only updates rows already in ComponentsRows and never adds one.
        /// </summary>
        public static void Get_REF_file(HyperLynxConnectorViewModel viewModel)
        {
            IPCB_Board board = DXPHelper.FindPCB();
            if (board == null) { return; }

            // The first candidate path is <board folder>/<export_folder>/<board name>.ref. For
            // example, board C:\p\a.PcbDoc with export_folder HL gives C:\p\HL\a.ref.
            string filename = Path.Combine(Path.GetDirectoryName(board.GetState_FileName().ToString()), viewModel.export_folder, Path.GetFileNameWithoutExtension(board.GetState_FileName().ToString()) + ".ref");
            if (!File.Exists(filename))
            {
                // The fallback under default_settingpath/<board name>/<export_folder> is used only
                // when the first file is missing and the board folder fails the rights check. If
                // the board folder passes that check, no fallback is tried.
                if (!Commands.CheckFolderRights(Path.GetDirectoryName(board.GetState_FileName().ToString())))
                {
                    filename = Path.Combine(HyperLynxConnectorViewModel.default_settingpath, Path.GetFileNameWithoutExtension(board.GetState_FileName().ToString()), viewModel.export_folder, Path.GetFileNameWithoutExtension(board.GetState_FileName().ToString()) + ".ref");
                }
            }
            // If neither candidate exists, the view model is left unchanged.
            if (!File.Exists(filename)) { return; }


            string[] mapslines = File.ReadAllLines(filename);
            foreach (string s in mapslines) // RefDes, IBIS, Component
            {

                // Field count decides the meaning. Any line that does not split into exactly two
                // or three comma-separated parts is ignored, so a value containing a comma drops
                // the whole line.
                string[] items = s.Split(',');
                if (items.Count() == 2)
                {
                    // ComponentsRows holds ExpandoObjects, so RefDes is read dynamically. Matching
                    // is exact against the trimmed first field, and the first matching row wins.
                    dynamic refdes = viewModel.ComponentsRows.ToList().FirstOrDefault(x => ((dynamic)x).RefDes == items[0].Trim());
                    if (refdes != null)
                    {
                        refdes.Value = items[1].Trim();

                    }
                }
                if (items.Count() == 3)
                {
                    dynamic refdes = viewModel.ComponentsRows.ToList().FirstOrDefault(x => ((dynamic)x).RefDes == items[0].Trim());
                    if (refdes != null)
                    {
                        // Every ".ibs" occurrence is removed before trimming, so "part.ibs"
                        // becomes "part". That bare form is the name SetComponentCell looks up in
                        // IBISList.
                        string ibis = items[1].Replace(".ibs", "").Trim();
                        string compon_s = items[2].Trim();
                        refdes.IBIS = ibis;
                        // This must come before the Component assignment below. SetComponentCell
                        // resets Component to "" or to the first name in the IBIS file, and the
                        // file's saved component then overrides that.
                        SetComponentCell((IDictionary<string, object>)refdes, ibis, viewModel);
                        refdes.Component = compon_s;
                    }

                }



            }
        }

        /// <summary>
        /// Reads the board's .bud file, located the same way as the .ref file, into one line array.
        /// Four local functions then scan it for their own brace-delimited sections. They share the
        /// maps array and run in the order written: supplies, stackup, net rules, differential
        /// pairs.
        /// </summary>
        public static void Get_BUD_file_for_nets(HyperLynxConnectorViewModel viewModel)
        {

            IPCB_Board board = DXPHelper.FindPCB();
            if (board == null) { return; }

            string filename = Path.Combine(Path.GetDirectoryName(board.GetState_FileName().ToString()), viewModel.export_folder, Path.GetFileNameWithoutExtension(board.GetState_FileName().ToString()) + ".bud");
            if (!File.Exists(filename))
            {
                if (!Commands.CheckFolderRights(Path.GetDirectoryName(board.GetState_FileName().ToString())))
                {
                    filename = Path.Combine(HyperLynxConnectorViewModel.default_settingpath, Path.GetFileNameWithoutExtension(board.GetState_FileName().ToString()), viewModel.export_folder, Path.GetFileNameWithoutExtension(board.GetState_FileName().ToString()) + ".bud");
                }
            }
            if (!File.Exists(filename)) { return; }
            string[] maps = File.ReadAllLines(filename);


            // PowerNets
            // find index of "{SUPPLIES" and "}" after
            Get_Voltage();

            /// Stackup
            // find index of "{STACKUP" and "}" after
            Get_LayerStack();

            /// NET rules
            // find index of "{NET_RULES" and "}" after
            Get_NetRuleRows();

            // DifferentialPairs
            Get_DiffPairs();

            // Copies VAL into the Voltage of the PowerNets row whose Name equals NAME. The section
            // runs from the "{SUPPLIES" line to the first later line containing "}".
            void Get_Voltage()

            {
                int count = 0;
                int startsupindex = 0;
                int endsupindex = 0;

                foreach (string s in maps)
                {
                    if (s.Contains("{SUPPLIES")) startsupindex = count;
                    // The closing-brace test only starts once a section start has been recorded at
                    // a non-zero line index.
                    if (startsupindex != 0) { if (s.Contains("}")) { endsupindex = count; break; } }
                    count++;
                }
                // If no closing brace follows the start, the section is taken to run to the end of
                // the file.
                if (endsupindex == 0) endsupindex = maps.Count();
                for (int i = startsupindex + 1; i < endsupindex; i++)
                {
                    string netname = "";
                    string val = "";
                    // Each space-separated token is read as KEY=VALUE. For example, tokens
                    // NAME=VCC and VAL=3.3 give netname "VCC" and val "3.3". Tokens without '='
                    // are skipped.
                    string[] tokens = maps[i].Split(' ');
                    foreach (string token in tokens)
                    {
                        string[] keyAndValue = token.Trim().Split('=');
                        if (keyAndValue.Count() < 2)
                        {
                            continue;
                        }
                        if (keyAndValue[0] == "NAME") netname = keyAndValue[1];
                        if (keyAndValue[0] == "VAL") val = keyAndValue[1];
                    }
                    // Both keys must be present. The voltage is stored as the raw text, and nets
                    // not in PowerNets are ignored.
                    if (!(netname == "" || val == ""))
                    {
                        PowerNetRow pnrow = viewModel.PowerNets.ToList().FirstOrDefault(x => x.Name == netname);
                        if (pnrow != null)
                        {
                            pnrow.Voltage = val;
                        }
                    }
                }
            }

            // Rebuilds LayerStack from the "{STACKUP" section, in file order, as metal rows
            // (SIGNAL, PLANE) and dielectric rows. The collection is replaced only when the
            // section is found; otherwise the existing stack stays.
            void Get_LayerStack()

            {
                int count = 0;
                int startsupindex = 0;
                int endsupindex = 0;

                foreach (string s in maps)
                {
                    if (s.Contains("{STACKUP")) startsupindex = count;
                    if (startsupindex != 0) { if (s.Contains("}")) { endsupindex = count; break; } }
                    count++;
                }

                if (endsupindex == 0) endsupindex = maps.Count();
                if (startsupindex != 0)
                {
                    // Units switch to MMs, unlike the board reader below, which uses Mils.
                    viewModel.Unitstxt = "MMs";

                    viewModel.LayerStack = new ObservableCollection<LayerStackRow>();
                    for (int i = startsupindex + 1; i < endsupindex; i++)
                    {
                        // Only the outer parentheses are trimmed. The first token is then the row
                        // kind, and any other leading word makes the line be skipped.
                        string[] items = maps[i].Trim(new char[] { '(', ')' }).Split(' ');
                        if (items[0] == "SIGNAL" || items[0] == "PLANE")
                        {
                            LayerStackRow lsr = new LayerStackRow();
                            string name = "";
                            // A metal layer with no T key, or an unparsable T, keeps thickness
                            // 1.0. A dielectric defaults to 0.
                            double thikness = 1.0;
                            string usage = "Signal";
                            if (items[0] == "PLANE") usage = "Plane";
                            foreach (string s in items)
                            {
                                string[] items3 = s.Trim().Split('=');
                                // Quote characters around the L value are stripped to give the
                                // layer name.
                                if (items3[0] == "L") name = items3[1].Trim('\"');
                                if (items3[0] == "T")
                                {
                                    // This sets the thread's culture to en-US and leaves it set
                                    // after the method returns, so double.Parse reads '.' as the
                                    // decimal point. A parse failure is swallowed and the default
                                    // thickness is kept.
                                    Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("en-US");
                                    string vvv = items3[1];

                                    try
                                    {
                                        thikness = double.Parse(vvv, NumberStyles.AllowLeadingWhite |
                                            NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign |
                                            NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint |
                                            NumberStyles.AllowThousands | NumberStyles.AllowExponent);
                                    }
                                    catch { }
                                }

                            }

                            // Number is the 1-based position across metal and dielectric rows
                            // together, so numbering follows file order.
                            lsr.Number = viewModel.LayerStack.Count + 1;
                            lsr.LayerName = name;
                            lsr.Type = "Metal";
                            lsr.Usage = usage;
                            // The file value is multiplied by 1000 before being stored. For
                            // example, T=0.035 gives a Thickness of 35 with units "MMs".
                            lsr.Thickness = thikness * 1000;
                            lsr.ThicknessUnits = "MMs";
                            viewModel.LayerStack.Add(lsr);
                        }
                        if (items[0] == "DIELECTRIC")
                        {
                            LayerStackRow lsr = new LayerStackRow();
                            string name = "";
                            double thikness = 0.0;
                            double er = 0.0;
                            double lt = 0.0;
                            foreach (string s in items)
                            {
                                Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("en-US");
                                string[] items3 = s.Trim().Split('=');
                                if (items3[0] == "L") name = items3[1].Trim('\"');
                                // TryParse sets its out value to 0 on failure, so an unparsable T,
                                // ER or LT becomes 0.
                                if (items3[0] == "T") double.TryParse(items3[1], out thikness);
                                if (items3[0] == "ER") double.TryParse(items3[1], out er);
                                if (items3[0] == "LT") double.TryParse(items3[1], out lt);

                            }


                            lsr.Number = viewModel.LayerStack.Count + 1;
                            lsr.LayerName = name;
                            lsr.Type = "Dielectric";
                            lsr.Usage = "Substrate";
                            lsr.Thickness = thikness * 1000;
                            lsr.ThicknessUnits = "MMs";
                            lsr.Er = er;
                            lsr.LossTangent = lt;
                            viewModel.LayerStack.Add(lsr);
                        }

                    }
                }
                // These notifications are raised even when no stackup section was found, so bound
                // views refresh in either case.
                viewModel.ViewModelRaisePropertyChanged("LayerStack");
                viewModel.ViewModelRaisePropertyChanged("Thickness_columnname");
                viewModel.ViewModelRaisePropertyChanged("LayerStack_Thickness");

            }

            // Applies stimulus, duty cycle, frequency, delay and crosstalk from the "{NET_RULES"
            // section to PowerRules. The "(All)" rule becomes the new defaults and is pushed to
            // every row. Any other rule updates only the row whose NetClass matches its first
            // quoted text.
            void Get_NetRuleRows()
            {
                int count = 0;
                int startsupindex = 0;
                int endsupindex = 0;

                foreach (string s in maps)
                {
                    if (s.Contains("{NET_RULES")) startsupindex = count;
                    if (startsupindex != 0) { if (s.Contains("}")) { endsupindex = count; break; } }
                    count++;
                }
                if (endsupindex == 0) endsupindex = maps.Count();
                if (startsupindex != 0)
                {

                    for (int i = startsupindex + 1; i < endsupindex; i++)
                    {
                        // Splitting on double quotes yields more than two parts only when the line
                        // has at least two quotes. threeblocks[1] is then the first quoted text,
                        // which is the net class name.
                        string[] threeblocks = maps[i].Split('\"');
                        if (threeblocks.Count() > 2)
                        {


                            string[] items = maps[i].Trim(new char[] { '(', ')' }).Split(' ');
                            // Each rule starts from the current defaults, so keys missing from the
                            // line keep the default value.
                            string stimulus = viewModel.default_stimulus;
                            string InitialDelay = viewModel.default_delay;
                            double DutyCycle = viewModel.default_dutycycle;
                            double Frequence = viewModel.default_frequency;
                            double Crosstalk = viewModel.default_crosstalk;
                            foreach (string s in items)
                            {
                                string[] itemss = s.Trim().Split('=');
                                if (itemss.Count() == 2)
                                {
                                    Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("en-US");
                                    if (itemss[0] == "STIMULUS") stimulus = itemss[1];
                                    // The out target is DutyCycle itself, so an unparsable
                                    // STIM_DUTY sets it to 0 rather than keeping the default.
                                    if (itemss[0] == "STIM_DUTY") double.TryParse(itemss[1], out DutyCycle);
                                    if (itemss[0] == "STIM_FREQ")
                                    {

                                        // Frequency is divided by one million, and only a
                                        // successful parse changes it. For example,
                                        // STIM_FREQ=50000000 gives 50.
                                        if (double.TryParse(itemss[1], out double a)) Frequence = a / 1000000.0;
                                    }
                                    if (itemss[0] == "STIM_DELAY")
                                    {
                                        // The delay is multiplied by 1e9 and stored as text. For
                                        // example, STIM_DELAY=2E-09 gives "2". Parsing uses
                                        // invariant format, but ToString uses the thread culture
                                        // set above.
                                        if (double.TryParse(itemss[1],
                                            NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign |
                                            NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint |
                                            NumberStyles.AllowThousands | NumberStyles.AllowExponent, NumberFormatInfo.InvariantInfo, out double b)) InitialDelay = (b * 1000000000.0).ToString();
                                    }
                                    if (itemss[0] == "CROSSTALK")
                                    {
                                        if (double.TryParse(itemss[1],
                                                            NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign |
                                            NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint |
                                            NumberStyles.AllowThousands | NumberStyles.AllowExponent, NumberFormatInfo.InvariantInfo, out double b))
                                        {
                                            // Crosstalk is multiplied by 1000. For example,
                                            // CROSSTALK=0.05 gives 50.
                                            Crosstalk = b * 1000;
                                        }
                                    }
                                }
                            }
                            // The "(All)" rule overwrites every PowerRules row, including net
                            // rows. A net-specific rule that appears earlier in the section is
                            // therefore overwritten if an "(All)" line follows it.
                            if (maps[i].Contains("C = \"(All)\""))
                            {
                                viewModel.default_stimulus = stimulus;
                                viewModel.default_delay = InitialDelay;
                                viewModel.default_frequency = Frequence;
                                viewModel.default_dutycycle = DutyCycle;
                                viewModel.default_crosstalk = Crosstalk;
                                foreach (NetRuleRow nr in viewModel.PowerRules)
                                {
                                    nr.Stimulus = viewModel.default_stimulus;
                                    nr.InitialDelay = viewModel.default_delay;
                                    nr.Frequence = viewModel.default_frequency;
                                    nr.DutyCycle = viewModel.default_dutycycle;
                                    nr.Crosstalk = viewModel.default_crosstalk;
                                }


                            }
                            else
                            {
                                // Net classes with no matching row are ignored.
                                NetRuleRow netRow = viewModel.PowerRules.ToList().FirstOrDefault(x => x.NetClass == threeblocks[1]);
                                if (netRow != null)
                                {
                                    netRow.Stimulus = stimulus;
                                    netRow.InitialDelay = InitialDelay;
                                    netRow.Frequence = Frequence;
                                    netRow.DutyCycle = DutyCycle;
                                    netRow.Crosstalk = Crosstalk;


                                }
                            }
                        }
                    }
                }
            }

            // Adds "NET1 <-> NET2" entries from the "{DIFF_PAIR_CANDIDATES" section and removes
            // both nets from the unpaired lists.
            void Get_DiffPairs()
            {
                int count = 0;
                int startsupindex = 0;
                int endsupindex = 0;
                foreach (string s in maps)
                {
                    if (s.Contains("{DIFF_PAIR_CANDIDATES")) startsupindex = count;
                    if (startsupindex != 0) { if (s.Contains("}")) { endsupindex = count; break; } }
                    count++;

                }
                if (endsupindex == 0) endsupindex = maps.Count();
                if (startsupindex != 0)
                {


                    for (int i = startsupindex + 1; i < endsupindex; i++)
                    {
                        string[] tokens = maps[i].Trim(new char[] { '(', ')' }).Split(' ');
                        string net1 = "";
                        string net2 = "";

                        foreach (string token in tokens)
                        {
                            string[] keyAndValue = token.Split('=');
                            if (keyAndValue.Count() == 2)
                            {
                                if (keyAndValue[0] == "NET1") net1 = keyAndValue[1];
                                if (keyAndValue[0] == "NET2") net2 = keyAndValue[1];
                            }
                        }

                        if (!(net1 == "" || net2 == ""))
                        {
                            // Duplicates are detected by exact string match in either orientation.
                            // So "A <-> B" also blocks "B <-> A", unlike the substring test in
                            // CreateNewDiffPairFromNets.
                            if ((viewModel.DifferentialPairs.Contains(net1 + " <-> " + net2))
                                || (viewModel.DifferentialPairs.Contains(net2 + " <-> " + net1))) { continue; }
                            viewModel.DifferentialPairs.Add(net1 + " <-> " + net2);
                            if (viewModel.PowerNetsWithoutPairs.Contains(net1)) viewModel.PowerNetsWithoutPairs.Remove(net1);
                            if (viewModel.PowerNetsWithoutPairs.Contains(net2)) viewModel.PowerNetsWithoutPairs.Remove(net2);
                            if (viewModel.PowerNetsWithoutPairsFiltered.Contains(net1)) viewModel.PowerNetsWithoutPairsFiltered.Remove(net1);
                            if (viewModel.PowerNetsWithoutPairsFiltered.Contains(net2)) viewModel.PowerNetsWithoutPairsFiltered.Remove(net2);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Rebuilds power-integrity chains from pi.cfg in export_folderPI, located the same way as
        /// the other exported files. Each "{CHAIN" block supplies the start IC, power net,
        /// parameter name, resistor values, chain items and start-IC pin states. Its chain is
        /// rebuilt through PI_Analyze and the saved values are laid over it.
        /// </summary>
        public static void Get_CFG_file(HyperLynxConnectorViewModel viewModel)
        {
            IPCB_Board board = DXPHelper.FindPCB();
            if (board == null) { return; }

            string filename = Path.Combine(Path.GetDirectoryName(board.GetState_FileName().ToString()), viewModel.export_folderPI, "pi.cfg");
            if (!File.Exists(filename))
            {
                if (!Commands.CheckFolderRights(Path.GetDirectoryName(board.GetState_FileName().ToString())))
                {
                    filename = Path.Combine(HyperLynxConnectorViewModel.default_settingpath, Path.GetFileNameWithoutExtension(board.GetState_FileName().ToString()), viewModel.export_folderPI, "pi.cfg");
                }
            }
            if (!File.Exists(filename)) { return; }


            string[] lines = File.ReadAllLines(filename);

            // The key is each "{CHAIN" line index. Its value starts as the line count and is moved
            // to every later "}" line until the next "{CHAIN", so the end is the last brace before
            // the next block. For example, "{CHAIN" at 2 and 10 with "}" at 8 and 15 give {2:8,
            // 10:15}.
            Dictionary<int, int> startendlines = new Dictionary<int, int>();
            int currentline = 0;
            for (int i = 0; i < lines.Count(); i++)
            {
                if (lines[i].Contains("{CHAIN"))
                {
                    currentline = i;
                    startendlines.Add(i, lines.Count());
                }
                if (lines[i].Contains("}"))
                {
                    startendlines[currentline] = i;
                }

            }
            foreach (KeyValuePair<int, int> kv in startendlines)
            {

                HyperLynxConnectorViewModel.Chain ch = new HyperLynxConnectorViewModel.Chain();
                PowerNetRow pn = new PowerNetRow();
                List<PIRow> pisP = new List<PIRow>();
                // The end index is exclusive, so the closing-brace line itself is never parsed.
                for (int i = kv.Key; i < kv.Value; i++)
                {
                    string[] words = lines[i].Split(' ');
                    // Header keys are read only from the block's first line. Later lines are
                    // recognised only by the prefixes tested below.
                    if (i == kv.Key)
                    {
                        foreach (string s in words)
                        {
                            string[] items = s.Trim().Split('=');
                            if (items.Count() < 2)
                            {
                                continue;
                            }
                            if (items[0] == "SelectedStartIC") ch.SelectedStartIC = items[1];
                            if (items[0] == "SelectedPowerNet")
                            {
                                IPCB_Net findnet = null;
                                // Finds the board net whose name equals the saved value by walking
                                // every net object. The iterator is destroyed afterwards, and
                                // pn.Net stays null when no name matches.
                                IPCB_BoardIterator iter = board != null ? IPCB_BoardHelper.BoardIterator_Create(board) : null;
                                IPCB_AbstractIteratorHelper.AddFilter_ObjectSet(iter, new TObjectSet(TObjectId.eNetObject));
                                iter.AddFilter_AllLayers();
                                IPCB_BoardIteratorHelper.AddFilter_Method(iter, TIterationMethod.eProcessAll);
                                IPCB_Primitive prim = IPCB_AbstractIteratorHelper.FirstPCBObject(iter);
                                while (prim != null)
                                {
                                    if ((prim as IPCB_Net).GetState_Name().Equals(items[1]))
                                    {
                                        findnet = prim as IPCB_Net;
                                        break;
                                    }
                                    prim = IPCB_AbstractIteratorHelper.NextPCBObject(iter);
                                }
                                IPCB_BoardHelper.BoardIterator_Destroy(board, ref iter);
                                pn.Net = findnet;
                            }
                            if (items[0] == "ParameterName")
                            {
                                ch.ParameterName = items[1].Replace("\"", "");
                            }
                        }
                    }
                    if (lines[i].StartsWith("(PIRow TYPE=PIResistorsValues"))
                    {
                        PIRow pi = new PIRow();
                        foreach (string s in words)
                        {
                            string[] items = s.Trim().Split('=');
                            if (items.Count() < 2)
                            {
                                continue;
                            }
                            if (items[0] == "Name") pi.Name = items[1];
                            if (items[0] == "Value")
                            {
                                // Value changes only when the text parses as a float; otherwise
                                // PIRow keeps its default.
                                if (float.TryParse(items[1], out float f)) pi.Value = f;
                            }
                            // Convert.ToBoolean accepts only "True" or "False", ignoring case and
                            // surrounding spaces, and throws FormatException on anything else.
                            if (items[0] == "Checked") pi.Checked = Convert.ToBoolean(items[1]);
                        }
                        ch.PIResistorsValues.Add(pi);
                    }
                    if (lines[i].StartsWith("(ChainItem"))
                    {
                        HyperLynxConnectorViewModel.ChainItem ci = new HyperLynxConnectorViewModel.ChainItem();
                        foreach (string s in words)
                        {
                            string[] items = s.Trim().Split('=');
                        if (items.Count() < 2)
                        {
                            continue;
                        }
                        if (items[0] == "Type") ci.Type = items[1];
                        if (items[0] == "RefDes") ci.RefDes = items[1];
                        if (items[0] == "RefNet") ci.RefNet = items[1];
                        if (items[0] == "Voltage") ci.Voltage = items[1];
                        if (items[0] == "Resistance") ci.Resistance = items[1];
                        // An "A" suffix is appended, so Current=0.5 is stored as "0.5A".
                        if (items[0] == "Current") ci.Current = items[1] + "A";
                        if (items[0] == "ResistanseEnabled") ci.ResistanseEnabled = Convert.ToBoolean(items[1]);
                        if (items[0] == "IC") ci.IC = items[1];

                        if (items[0] == "Pin" && (!string.IsNullOrEmpty(items[1])))
                            {
                                // A comma-separated Pin value becomes one checked PIRow per name.
                                // For example, "1,2" gives two pins.
                                foreach (string pinstr in items[1].Split(','))
                                {
                                    ci.Pins.Add(new PIRow() { Name = pinstr, Checked = true });
                                }

                            }


                        }
                        ch.TableChain.Add(ci);

                    }
                    // Saved start-IC pin states are kept apart in pisP and copied onto the rebuilt
                    // chain's source IC item further down.
                    if (lines[i].StartsWith("(PIRow TYPE=SelectedStartICPins"))
                    {
                        PIRow pi = new PIRow();
                        foreach (string s in words)
                        {
                            string[] items = s.Trim().Split('=');
                            if (items.Count() < 2)
                            {
                                continue;
                            }
                            if (items[0] == "Name") pi.Name = items[1];
                            if (items[0] == "Checked") pi.Checked = Convert.ToBoolean(items[1]);
                        }
                        pisP.Add(pi);
                    }
                }

                // start chain
                HyperLynxConnectorViewModel.Chain c = PI_Analyze.StartOneChain(ch.SelectedStartIC, pn, ch.PIResistorsValues, viewModel);
                // The chain kept is c, which StartOneChain returns from the start IC, the found
                // net and the saved resistor values. ch only supplies values to copy into c.
                c.ParameterName = ch.ParameterName;
                /// Overwrite parameters from table
                foreach (HyperLynxConnectorViewModel.ChainItem ci in c.TableChain)
                {
                    // Every rebuilt item is compared with every saved item, so the cost grows with
                    // the product of the two counts.
                    foreach (HyperLynxConnectorViewModel.ChainItem chfrom in ch.TableChain)
                    {
                        // Resistance and Current are restored only where both RefDes and Pin match
                        // exactly.
                        if (ci.RefDes.Equals(chfrom.RefDes) && ci.Pin.Equals(chfrom.Pin))
                        {
                            ci.Resistance = chfrom.Resistance;
                            ci.Current = chfrom.Current;
                           
                        }
                        // For the source IC group, the saved reference net is restored and passed
                        // to ConnectorPanel.AddRefNets when ci.RefNets holds a row with that name.
                        // The saved pin check states are then copied by pin name.
                        if (ci.GroupType.Equals("1 Source IC") && chfrom.GroupType.Equals("1 Source IC"))
                        {
                            ci.RefNet = chfrom.RefNet;
                            foreach(PowerNetRow pnr in ci.RefNets)
                            {
                                if (pnr.Name.Equals(chfrom.RefNet) && !chfrom.RefNet.Equals(""))
                                {
                                    ConnectorPanel.AddRefNets(pnr, c, viewModel);
                                }
                            }
                            

                            foreach (PIRow pisPr in pisP)
                            {
                                foreach (PIRow pisPrC in ci.Pins)
                                {
                                    if (pisPr.Name.Equals(pisPrC.Name))
                                        pisPrC.Checked = pisPr.Checked;
                                }
                            }
                            
                        }

                    }
                }

                // The chain is added only when both the start IC and the power net name are
                // non-empty; otherwise the block is dropped.
                if ((!string.IsNullOrEmpty(c.SelectedStartIC)) && (!string.IsNullOrEmpty(c.SelectedPowerNetName)))
                    viewModel.AllChains.Add(c);
            }

        }

        /// <summary>
        /// Rebuilds LayerStack from the open board's master stack in stack order, converting
        /// thicknesses to mils rounded to three decimals. Units are set and the stack is cleared
        /// before the board check, so with no board the stack is left empty.
        /// </summary>
        public static void Get_LayerStack(HyperLynxConnectorViewModel viewModel)
        {
            viewModel.Unitstxt = "Mils";
            viewModel.LayerStack.Clear();

            IPCB_Board board = DXPHelper.FindPCB();
            if (board == null) { return; }
            IPCB_LayerObjectIterator iter = IPCB_LayerStackBaseHelper.Iterator(IPCB_BoardHelper.GetState_MasterStack(board));
            bool result = iter.First();
            while (result)
            {
                // V7_Layer classifies the current layer, and each of the three tests below adds
                // its own row type.
                V7_Layer v7Layer = new V7_Layer(IPCB_LayerIteratorHelper.Layer(iter));


                if (v7Layer.IsDielectricLayer())
                {
                    // The board supplies dielectric height and constant. Loss tangent is not read
                    // from the board and is always 0.02 here.
                    IPCB_DielectricLayer dielLayer = (IPCB_DielectricLayer)IPCB_LayerObjectIteratorHelper.LayerObject(iter);
                    LayerStackRow r = new LayerStackRow()
                    {
                        Number = viewModel.LayerStack.Count + 1,
                        LayerName = dielLayer.GetState_LayerName(),
                        Type = "Dielectric",
                        Usage = "Substrate",
                        Thickness = Math.Round(EDP.Utils.CoordToMils(dielLayer.GetState_DielectricHeight()), 3),
                        ThicknessUnits = "Mils",
                        Er = dielLayer.GetState_DielectricConstant(),
                        LossTangent = 0.02
                    };

                    viewModel.LayerStack.Add(r);
                }
                if (v7Layer.IsSignalLayer())
                {
                    IPCB_SignalLayer signalLayer = (IPCB_SignalLayer)IPCB_LayerObjectIteratorHelper.LayerObject(iter);
                    LayerStackRow r = new LayerStackRow()
                    {
                        Number = viewModel.LayerStack.Count + 1,
                        LayerName = signalLayer.GetState_LayerName(),
                        Type = "Metal",
                        Usage = "Signal",
                        Thickness = Math.Round(EDP.Utils.CoordToMils(signalLayer.GetState_CopperThickness()), 3),
                        ThicknessUnits = "Mils"
                    };
                    viewModel.LayerStack.Add(r);
                }
                // Internal planes are listed as Metal with Usage "Signal", using the plane's
                // copper thickness.
                if (v7Layer.InInternalPlanes())
                {
                    IPCB_InternalPlane intPlane = (IPCB_InternalPlane)IPCB_LayerObjectIteratorHelper.LayerObject(iter);
                    LayerStackRow r = new LayerStackRow()
                    {
                        Number = viewModel.LayerStack.Count + 1,
                        LayerName = intPlane.GetState_LayerName(),
                        Type = "Metal",
                        Usage = "Signal",
                        Thickness = Math.Round(EDP.Utils.CoordToMils(intPlane.GetState_CopperThickness()), 3),
                        ThicknessUnits = "Mils"
                    };
                    viewModel.LayerStack.Add(r);
                }

                result = iter.Next();
            }
            // The same three notifications as the .bud stackup reader keep bound views in step.
            viewModel.ViewModelRaisePropertyChanged("LayerStack");
            viewModel.ViewModelRaisePropertyChanged("Thickness_columnname");
            viewModel.ViewModelRaisePropertyChanged("LayerStack_Thickness");
        }
        /// <summary>
        /// Makes three passes over one board iterator filtered to nets and components. The first
        /// pass counts objects for the progress bar. The second collects the union of component
        /// parameter names and the IC list. The third builds PowerNets, PowerRules and one
        /// ExpandoObject row per component. A separate iterator then adds the board's differential
        /// pairs.
        /// </summary>
        public static void Get_ComponentsAndNets(HyperLynxConnectorViewModel viewModel, Melnotro.Controls.Wpf.Grid ComponentGrid)
        {
            int number = 0;

            // Sets the thread culture to en-US for this thread, and it stays set after this method
            // returns.
            Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("en-US");


            IPCB_Board board = DXPHelper.FindPCB();
            if (board == null) { return; }

            /// получение компонентов
            IPCB_BoardIterator iter = board != null ? IPCB_BoardHelper.BoardIterator_Create(board) : null;

            // Nets and components share one iterator, so each later pass checks the object id to
            // tell them apart.
            TObjectSet netandcomponents = new TObjectSet(TObjectId.eNetObject, TObjectId.eComponentObject);


            IPCB_AbstractIteratorHelper.AddFilter_ObjectSet(iter, netandcomponents);

            iter.AddFilter_AllLayers();
            IPCB_BoardIteratorHelper.AddFilter_Method(iter, TIterationMethod.eProcessAll);
            IPCB_Primitive prim = IPCB_AbstractIteratorHelper.FirstPCBObject(iter);
            // This first pass only counts objects. The count covers nets and components, matching
            // one PercentUpdate per net and per component in the third pass.
            while (prim != null)
            {
                number = number + 1;
                prim = IPCB_AbstractIteratorHelper.NextPCBObject(iter);

            }
            DXP.Utils.PercentInit("Scan Nets and Components", number);
            List<string> boardParams = new List<string>();
            // FirstPCBObject restarts the same iterator, so no new iterator is needed per pass.
            prim = IPCB_AbstractIteratorHelper.FirstPCBObject(iter);
            while (prim != null)
            {

                if (IPCB_PrimitiveHelper.GetState_ObjectID(prim) == TObjectId.eComponentObject)
                {
                    IPCB_Component comp = prim as IPCB_Component;
                    IPCB_Text refdestext = IPCB_ComponentHelper.GetState_Name(comp);
                    if (refdestext != null)
                    {
                        string refdes = refdestext.GetState_Text().Trim();
                        // Designators that are empty or contain characters invalid in file names,
                        // such as "U1/A", get no parameter columns here and no row later.
                        if (!string.IsNullOrEmpty(refdes) && refdes.IndexOfAny(Path.GetInvalidFileNameChars()) == -1)
                        {
                            // Заполнение параметров компонентов
                            if (!boardParams.Contains("DesignItemID")) boardParams.Add("DesignItemID");
                            // These three names are always columns because every row gets fixed
                            // int_DesignItemID, int_Description and int_Comment values below.
                            if (!boardParams.Contains("Description")) boardParams.Add("Description");
                            if (!boardParams.Contains("Comment")) boardParams.Add("Comment");


                            IPCB_PrimitiveParameters pr = prim as IPCB_PrimitiveParameters;
                            // Each parameter name is added once across all components, giving the
                            // column set shared by all rows.
                            for (int i = 0; i < pr.Count(); i++)
                            {
                                IPCB_Parameter par = IPCB_PrimitiveParametersHelper.GetParameterByIndex(pr, i);
                                string param = par.GetName();
                                if (param != null && !boardParams.Contains(param))
                                {
                                    boardParams.Add(param);
                                }
                            }


                        }
                        // The IC-list check sits outside the filename test, so any component with
                        // a name text is considered here.
                        if (PI_Analyze.CheckComponentSeries(refdes, PI_Analyze.startEndSeries, viewModel))
                            viewModel.ICComponentList.Add(new PIRow() { Name = refdes });


                    }
                }
                prim = IPCB_AbstractIteratorHelper.NextPCBObject(iter);

            }

            // Columns are sorted alphabetically before being published.
            boardParams.Sort();

            foreach (string s in boardParams)
            {
                // A single blank " " entry is put first, only when ComponentParameters starts
                // empty.
                if (viewModel.ComponentParameters.Count() == 0) viewModel.ComponentParameters.Add(" ");
                viewModel.ComponentParameters.Add(s);
                viewModel.ParameterCheckboxes.Add(new CheckboxData() { Parameter = s, Checked = false });

            }

            prim = IPCB_AbstractIteratorHelper.FirstPCBObject(iter);
            while (prim != null)
            {



                if (IPCB_PrimitiveHelper.GetState_ObjectID(prim) == TObjectId.eNetObject)
                {
                    DXP.Utils.PercentUpdate();
                    IPCB_Net evt = prim as IPCB_Net;
                    PowerNetRow pn = new PowerNetRow();
                    pn.Net = evt;

                    viewModel.PowerNets.Add(pn);
                    viewModel.PowerNetsWithoutPairs.Add(evt.GetState_Name());
                    // The "(All)" rule row is created before the first net rule, so it is always
                    // the first PowerRules row when this method fills an empty list.
                    if (viewModel.PowerRules.Count == 0)
                    {
                        NetRuleRow nrAll = new NetRuleRow()
                        {
                            NetClass = "(All)",
                            Stimulus = viewModel.default_stimulus,
                            InitialDelay = viewModel.default_delay,
                            Frequence = viewModel.default_frequency,
                            DutyCycle = viewModel.default_dutycycle,
                            Crosstalk = viewModel.default_crosstalk
                        };

                        viewModel.PowerRules.Add(nrAll);
                    }
                    NetRuleRow nr = new NetRuleRow()
                    {
                        NetClass = evt.GetState_Name(),
                        Stimulus = viewModel.default_stimulus,
                        InitialDelay = viewModel.default_delay,
                        Frequence = viewModel.default_frequency,
                        DutyCycle = viewModel.default_dutycycle,
                        Crosstalk = viewModel.default_crosstalk
                    };

                    viewModel.PowerRules.Add(nr);
                }
                if (IPCB_PrimitiveHelper.GetState_ObjectID(prim) == TObjectId.eComponentObject)
                {
                    DXP.Utils.PercentUpdate();
                    IPCB_Component comp = prim as IPCB_Component;
                    if (IPCB_ComponentHelper.GetState_Name(comp) != null)
                    {
                        string refdes = IPCB_ComponentHelper.GetState_Name(comp).GetState_Text().Trim();
                        if (!string.IsNullOrEmpty(refdes) && refdes.IndexOfAny(Path.GetInvalidFileNameChars()) == -1)
                        {
                            // Keeps only letters to match designator prefixes. For example, "U12"
                            // gives "U" and "R1A" gives "RA".
                            string OnlyLetterRefdes = new string(refdes.Where(char.IsLetter).ToArray());
                            // An ExpandoObject lets each row carry one member per parameter name.
                            // Casting to IDictionary adds members whose names are known only at
                            // run time.
                            dynamic item = new ExpandoObject();
                            item.RefDes = refdes;
                            item.Value = "";
                            item.T = "";
                            item.IBIS = "";
                            item.Component = "";
                            item.ComponentList = new ObservableCollection<Component>();
                            item.Type = "";
                            item.IBISList = viewModel.IBISList2;
                            // Lookup uses the first MapDesignators row whose Designator equals the
                            // letter prefix; with no match, T and Type stay "".
                            MapDesignatorRow mdr = viewModel.MapDesignators.ToList().FirstOrDefault(x => x.Designator == OnlyLetterRefdes);
                            if (mdr != null)
                            {
                                item.T = mdr.T;
                                item.Type = mdr.Type;
                            }
                            // Components whose type is listed in enablesSeries, other than "R",
                            // get a starting Value from Commands.ConvertValue with "0".
                            if (viewModel.enablesSeries.Split(',').Contains(Commands.GetComponentType(refdes, viewModel)) && !Commands.GetComponentType(refdes, viewModel).Equals("R"))
                            {
                                item.Value = Commands.ConvertValue(item.T, "0");
                            }
                            item.int_DesignItemID = comp.GetState_SourceCompDesignItemID();
                            item.int_Description = comp.GetState_SourceDescription();
                            item.int_Comment = IPCB_ComponentHelper.GetState_Comment(comp).GetState_Text();
                            IPCB_PrimitiveParameters prms = comp as IPCB_PrimitiveParameters;
                            for (int i = 0; i < prms.Count(); i++)
                            {
                                IPCB_Parameter par = IPCB_PrimitiveParametersHelper.GetParameterByIndex(prms, i);
                                if (!string.IsNullOrEmpty(par.GetName()))
                                {
                                    // Parameter names become member names with an "int_" prefix
                                    // and underscores for spaces. For example, "Part Number" gives
                                    // int_Part_Number. The first value for a name wins.
                                    string param = "int_" + par.GetName().Replace(' ', '_');
                                    string value = par.GetValue();
                                    if (!((IDictionary<String, Object>)item).ContainsKey(param)) ((IDictionary<String, Object>)item).Add(param, value);
                                }
                            }
                            // Every row is given every collected column, with "" where the
                            // component lacks that parameter.
                            foreach (string param in boardParams)
                            {
                                string surp = "int_" + param.Replace(' ', '_');
                                if (!((IDictionary<String, Object>)item).ContainsKey(surp))
                                {
                                    ((IDictionary<String, Object>)item).Add(surp, "");
                                }


                            }
                            viewModel.ComponentsRows.Add(item);
                        }

                    }
                }
                prim = IPCB_AbstractIteratorHelper.NextPCBObject(iter);
            }
            // The iterator is destroyed only after all three passes; a new one is created for
            // differential pairs.
            IPCB_BoardHelper.BoardIterator_Destroy(board, ref iter);

            /// Differential Pairs
            iter = board != null ? IPCB_BoardHelper.BoardIterator_Create(board) : null;
            IPCB_AbstractIteratorHelper.AddFilter_ObjectSet(iter, new TObjectSet(TObjectId.eDifferentialPairObject));
            iter.AddFilter_AllLayers();
            IPCB_BoardIteratorHelper.AddFilter_Method(iter, TIterationMethod.eProcessAll);
            prim = IPCB_AbstractIteratorHelper.FirstPCBObject(iter);
            while (prim != null)
            {
                IPCB_DifferentialPair diff_pair = prim as IPCB_DifferentialPair;

                // Pairs missing either net are skipped.
                if ((IPCB_DifferentialPairHelper.GetState_PositiveNet(diff_pair) != null) && (IPCB_DifferentialPairHelper.GetState_NegativeNet(diff_pair) != null))
                {
                    string pos_net = IPCB_DifferentialPairHelper.GetState_PositiveNet(diff_pair).GetState_Name();
                    string neg_net = IPCB_DifferentialPairHelper.GetState_NegativeNet(diff_pair).GetState_Name();

                    CreateNewDiffPairFromNets(pos_net, neg_net, viewModel);

                }
                prim = IPCB_AbstractIteratorHelper.NextPCBObject(iter);
            }
            IPCB_BoardHelper.BoardIterator_Destroy(board, ref iter);
            DXP.Utils.PercentFinish();

        }




        /// <summary>
        /// Lists IBIS component names: each line that starts with "[Component]" at column 0 gives
        /// the rest of the line, trimmed. For example, "[Component] ABC123" gives "ABC123". A
        /// missing file returns an empty list.
        /// </summary>
        public static List<string> Get_ComponentsList_fromIBIS(string ibis_file_name)
        {
            List<string> componentNames = new List<string>();
            if (!File.Exists(ibis_file_name)) { return componentNames; }

            string[] models = File.ReadAllLines(ibis_file_name);
            for (int i = 0; i < models.Count(); i++)
            {
                if (models[i].IndexOf("[Component]") == 0)
                {
                    string componentName = models[i].Replace("[Component]", "").Trim();
                    componentNames.Add(componentName);
                }

            }
            return componentNames;
        }

        /// <summary>
        /// Replaces ibis_folder_list with a single Models folder under the assembly's directory,
        /// flagged true. It then adds ModLibPath entries from the [BSW_LIBRARY] section of bswini,
        /// or of settings_path when bswini does not exist.
        /// </summary>
        public static void Load_IBIS_folder_list(HyperLynxConnectorViewModel viewModel)
        {

            viewModel.ibis_folder_list = new Dictionary<string, bool>() { { Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Calledex_demo", "HL_simulations", "Models"), true } };

            string filenametoload = viewModel.settings_path;

            if (File.Exists(viewModel.bswini)) { filenametoload = viewModel.bswini; }

            if (File.Exists(filenametoload))
            {
                string[] bswlines = File.ReadAllLines(filenametoload);
                // If the section header is never found, k ends at the line count and the loop
                // below reads nothing.
                int k = 0;

                foreach (string s in bswlines)
                {
                    if (s == "[BSW_LIBRARY]")
                    {
                        break;
                    }
                    k++;
                }
                for (int i = k + 1; i < bswlines.Length; i++)
                {
                    // The section ends at the first line containing both '[' and ']'.
                    if (bswlines[i].Contains("[") && bswlines[i].Contains("]")) { break; }
                    string[] bswcfg = bswlines[i].Split('=');
                    if (bswcfg.Count() > 1)
                    {
                        if ((bswcfg[0].Trim() == "") || (bswcfg[1].Trim() == "")) { continue; }
                        if (bswcfg[0].Contains("ModLibPath"))
                        {
                            // The value is split on commas. The first field is the path, and the
                            // flag is true only when the second field is exactly "1". For example,
                            // "ModLibPath1=C:\models,1" adds C:\models as true.
                            string[] ss = bswcfg[1].Split(',');
                            if (ss.Count() > 1)
                            {
                                string ibisfilelib = ss[0];
                                if (!string.IsNullOrEmpty(ibisfilelib))
                                {
                                    bool ssb = false;
                                    if (ss[1] == "1") ssb = true;
                                    // When the whole line ends with "library", that word is
                                    // appended to the path text before it is used as a key.
                                    if (bswlines[i].EndsWith("library")) ibisfilelib = ibisfilelib + "library";
                                    // The first entry for a path wins; later duplicates are
                                    // ignored.
                                    if (!viewModel.ibis_folder_list.ContainsKey(ibisfilelib))
                                        viewModel.ibis_folder_list.Add(ibisfilelib, ssb);

                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds MapDesignators from [BSW_REF_DESIG_MAP], found the same way as the library
        /// section, as prefix=code lines.
        /// </summary>
        public static void Load_Mappings(HyperLynxConnectorViewModel viewModel)
        {
            viewModel.MapDesignators = new ObservableCollection<MapDesignatorRow>();

            string filenametoload = viewModel.settings_path;

            if (File.Exists(viewModel.bswini)) { filenametoload = viewModel.bswini; }

            if (File.Exists(filenametoload))
            {
                string[] bswlines = File.ReadAllLines(filenametoload);
                int k = 0;

                foreach (string s in bswlines)
                {
                    if (s == "[BSW_REF_DESIG_MAP]")
                    {
                        break;
                    }
                    k++;
                }
                for (int i = k + 1; i < bswlines.Length; i++)
                {
                    if (bswlines[i].Contains("[") && bswlines[i].Contains("]")) { break; }
                    string[] bswcfg = bswlines[i].Split('=');
                    if (bswcfg.Count() > 1)
                    {
                        if ((bswcfg[0].Trim() == "") || (bswcfg[1].Trim() == "")) { continue; }
                        MapDesignatorRow mdr = new MapDesignatorRow();
                        mdr.Designator = bswcfg[0].Trim();
                        mdr.Type = bswcfg[1].Trim();
                        // Codes 0 and 3 map to IC, 1 to R, 2 to C, 4 to L, 6 to BD and 9 to TP.
                        // Any other code leaves T unset.
                        if (mdr.Type == "0") mdr.T = "IC";
                        if (mdr.Type == "1") mdr.T = "R";
                        if (mdr.Type == "2") mdr.T = "C";
                        if (mdr.Type == "4") mdr.T = "L";
                        if (mdr.Type == "6") mdr.T = "BD";
                        if (mdr.Type == "3") mdr.T = "IC";
                        if (mdr.Type == "9") mdr.T = "TP";
                        viewModel.MapDesignators.Add(mdr);
                    }
                }
            }

            // The built-in table is used only when the file gave no rows, including when no file
            // exists.
            if (viewModel.MapDesignators.Count == 0)
            {
                viewModel.MapDesignators.Add(new MapDesignatorRow() { Designator = "BD", Type = "6", T = "BD"});
                viewModel.MapDesignators.Add(new MapDesignatorRow() { Designator = "C", Type = "2", T = "C" });
                viewModel.MapDesignators.Add(new MapDesignatorRow() { Designator = "D", Type = "0", T = "IC" });
                viewModel.MapDesignators.Add(new MapDesignatorRow() { Designator = "IC", Type = "0", T = "IC" });
                viewModel.MapDesignators.Add(new MapDesignatorRow() { Designator = "F", Type = "1", T = "R" });
                viewModel.MapDesignators.Add(new MapDesignatorRow() { Designator = "R", Type = "1", T = "R" });
                viewModel.MapDesignators.Add(new MapDesignatorRow() { Designator = "L", Type = "4", T = "L" });
                viewModel.MapDesignators.Add(new MapDesignatorRow() { Designator = "J", Type = "3", T = "IC" });
                viewModel.MapDesignators.Add(new MapDesignatorRow() { Designator = "L", Type = "4", T = "L" });
                viewModel.MapDesignators.Add(new MapDesignatorRow() { Designator = "U", Type = "0", T = "IC" });
                viewModel.MapDesignators.Add(new MapDesignatorRow() { Designator = "TP", Type = "9", T = "TP"});

            }


        }
        /// <summary>
        /// Rebuilds DefaultsDifferentialPairs from the [DIFF_PAIR_WILDCARDS] section, keeping each
        /// line's text after the first '=' untrimmed. Only the part before a second '=' is kept.
        /// </summary>
        public static void Load_DifferentialPairs(HyperLynxConnectorViewModel viewModel)
        {
            viewModel.DefaultsDifferentialPairs = new ObservableCollection<string>();

            string filenametoload = viewModel.settings_path;

            if (File.Exists(viewModel.bswini)) { filenametoload = viewModel.bswini; }

            if (File.Exists(filenametoload))
            {
                string[] bswlines = File.ReadAllLines(filenametoload);
                int k = 0;

                foreach (string s in bswlines)
                {
                    if (s == "[DIFF_PAIR_WILDCARDS]")
                    {
                        break;
                    }
                    k++;
                }
                for (int i = k + 1; i < bswlines.Length; i++)
                {
                    if (bswlines[i].Contains("[") && bswlines[i].Contains("]")) { break; }
                    string[] bswcfg = bswlines[i].Split('=');
                    if (bswcfg.Count() > 1)
                    {
                        if ((bswcfg[0].Trim() == "") || (bswcfg[1].Trim() == "")) { continue; }
                        viewModel.DefaultsDifferentialPairs.Add(bswcfg[1]);
                    }
                }
            }


        }

        /// <summary>
        /// Resets a component row's component choices for the given IBIS name. ComponentList is
        /// cleared and Component set to "". If IBISList has a row with that name, its file's
        /// component names fill the list behind a leading blank entry, and the first name is
        /// selected.
        /// </summary>
        public static void SetComponentCell(IDictionary<string, object> byName, string ibis, HyperLynxConnectorViewModel viewModel)
        {

            ObservableCollection<Component> Components = (ObservableCollection<Component>)byName["ComponentList"];
            Components.Clear();
            byName["Component"] = "";
            IBISRow ir = viewModel.IBISList.ToList().FirstOrDefault(x => x.Name == ibis);
            if (ir != null)
            {
                List<string> l = Get_ComponentsList_fromIBIS(ir.Path);
                if (l.Count > 0)
                {
                    byName["Component"] = l[0];
                }
                foreach (string s in l)
                {
                    if (Components.Count == 0) Components.Add(new Component() { Name = "" });
                    Components.Add(new Component() { Name = s });

                }



            }
        }
        /// <summary>
        /// Adds a "pos &lt;-&gt; neg" pair unless an existing pair's text contains either net name
        /// as a substring. For example, an existing "CLK_P &lt;-&gt; CLK_N" blocks a new pair using
        /// net "CLK".
        /// </summary>
        public static void CreateNewDiffPairFromNets(string pos_net, string neg_net, HyperLynxConnectorViewModel viewModel)
        {
            string l = pos_net + " <-> " + neg_net;
            foreach (string s in viewModel.DifferentialPairs)
            {
                if (s.Contains(pos_net) || (s.Contains(neg_net)))
                {
                    return;
                }
            }

            viewModel.DifferentialPairs.Add(l);
            // The lists are walked backwards so RemoveAt does not skip entries. Any unpaired net
            // whose name is a substring of the new pair's text is removed.
            for (int i = viewModel.PowerNetsWithoutPairs.Count - 1; i >= 0; i--)
            {
                if (l.Contains(viewModel.PowerNetsWithoutPairs[i])) viewModel.PowerNetsWithoutPairs.RemoveAt(i);
            }
            for (int i = viewModel.PowerNetsWithoutPairsFiltered.Count - 1; i >= 0; i--)
            {
                if (l.Contains(viewModel.PowerNetsWithoutPairsFiltered[i])) viewModel.PowerNetsWithoutPairsFiltered.RemoveAt(i);
            }
        }
    }
}
