/*
 * Holds the state that the connector's windows bind to: component rows, power nets and their
 * voltages, net rules, the layer stack, model folders, tool paths, and power chains traced through
 * the board. Most settable properties store a value and then raise a change notification by name,
 * so bound controls refresh. Several read-only properties are rebuilt on every read instead of
 * being stored: the filter criteria, the voltage and reference net lists, and the layer stack
 * total. Code that changes their inputs must therefore raise notifications for the derived names.
 * The nested Chain and ChainItem classes describe one path from a source IC through series parts
 * to sink ICs, and the row classes at the end supply the grids.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using System.ComponentModel;

using System.Reflection;
using Microsoft.Win32;
using DevExpress.Mvvm;
using System.Collections.ObjectModel;
using System.Linq;
using Melnotro.Sdk;
using PCB;
using PCB.Interfaces;
using Melnotro.SDK.Types.PCBEnum;
using EDP;
using DocumentFormat.OpenXml.Presentation;
using Microsoft.VisualBasic;
using System.Numerics;
using DevExpress.Utils.Drawing.Helpers;
using HyperLynxConnector.CustomClasses.MatchingRule;
using Melnotro.DataBase;
using HyperLynxConnector.CustomClasses;
using System.Dynamic;
using HyperLynxConnector.WPF;
using System.Windows;
using DevExpress.Xpf.Data;
using Melnotro.PCB;
using HyperLynxConnector.WPF.Brivovo;

namespace HyperLynxConnector
{
    /// <summary>
    /// Bindable view model. Tool paths and flags start as "not found" or disabled, and callers fill
    /// them in. Notifications are raised through the base class's RaisePropertyChanged, including
    /// those for derived properties that have no backing field.
    /// </summary>
    public class HyperLynxConnectorViewModel : HyperLynxConnectorViewModelBase
    {

        /// <summary>
        /// Rows are ExpandoObject instances, so their columns can be added at run time instead of
        /// being fixed by a class.
        /// </summary>
        public ObservableCollection<ExpandoObject> ComponentsRows { get; set; } = new ObservableCollection<ExpandoObject>();
        public ObservableCollection<string> ComponentParameters { get; set; } = new ObservableCollection<string>();
        public ObservableCollection<CheckboxData> ParameterCheckboxes { get; set; } = new ObservableCollection<CheckboxData>();
        public ObservableCollection<MapDesignatorRow> MapDesignators { get; set; } = new ObservableCollection<MapDesignatorRow>();
        public ObservableCollection<string> Mappings_list { get; set; } = new ObservableCollection<string>();

        /// <summary>
        /// Source list for PowerNetsWithVoltage and RefNets. A row counts as enabled only while its
        /// Voltage text is non-empty.
        /// </summary>
        public ObservableCollection<PowerNetRow> PowerNets { get; set; } = new ObservableCollection<PowerNetRow>();
        public ObservableCollection<NetRuleRow> PowerRules { get; set; } = new ObservableCollection<NetRuleRow>();
        public ObservableCollection<string> PowerNetsWithoutPairs { get; set; } = new ObservableCollection<string>();
        public ObservableCollection<string> PowerNetsWithoutPairsFiltered { get; set; } = new ObservableCollection<string>();
        /// <summary>
        /// Sums the layer thicknesses as display text and, as a side effect, converts each row
        /// whose ThicknessUnits differs from Unitstxt into the current unit in place. The
        /// conversion only happens when a binding reads this property, which is why the Unitstxt
        /// setter raises this name. For example, rows of 1.2 and 0.035 already in mils give "Total
        /// thickness: 1.235 mils".
        /// </summary>
        public string LayerStack_Thickness
        {
            get
            {
                double totalthickness = 0;
                string unitsstring = " mm";
                for (int i = 0; i < LayerStack.Count; i++)
                {
                    // The conversion goes through the board coordinate unit, and the result is
                    // rounded to 3 decimals. ThicknessUnits is then updated so the same row is not
                    // converted twice on the next read.
                    if (Unitstxt != LayerStack[i].ThicknessUnits)
                    {
                        if (Unitstxt == "MMs")
                        {
                            LayerStack[i].Thickness = Math.Round(Utils.CoordToMMs(Utils.MilsToCoord(LayerStack[i].Thickness)), 3);
                            LayerStack[i].ThicknessUnits = Unitstxt;
                        }
                        else
                        {
                            LayerStack[i].Thickness = Math.Round(Utils.CoordToMils(Utils.MMsToCoord(LayerStack[i].Thickness)), 3);
                            LayerStack[i].ThicknessUnits = Unitstxt;
                            unitsstring = " mils";
                        }
                    }
                    // Any Unitstxt other than the exact text "MMs" is treated as mils. For a
                    // non-empty stack, the suffix therefore follows Unitstxt even when no row
                    // needed conversion.
                    if(Unitstxt != "MMs") unitsstring = " mils";
                    totalthickness += LayerStack[i].Thickness;
                }
                return "Total thickness: " + Math.Round(totalthickness, 3).ToString() + unitsstring;
            }
        }
        public ObservableCollection<string> DifferentialPairs { get; set; } = new ObservableCollection<string>();
        public ObservableCollection<string> DefaultsDifferentialPairs { get; set; } = new ObservableCollection<string>();
        public ObservableCollection<LayerStackRow> LayerStack { get; set; } = new ObservableCollection<LayerStackRow>();
        /// <summary>
        /// Header text for the thickness column. It uses the same exact "MMs" comparison as
        /// LayerStack_Thickness, so the header and the values agree.
        /// </summary>
        public string Thickness_columnname
        {
            get {
                if (Unitstxt == "MMs")
                    return "Thickness, mm";
                else
                    return "Thickness, mils";
            }
        }

        /// <summary>
        /// Unit selector. Only "MMs" selects millimetres, and every other value behaves as mils.
        /// </summary>
        private string unitstxt = "Mils";
        public string Unitstxt
        {
            get { return unitstxt; }
            // Raising "LayerStack_Thickness" makes the view read it again, and that read performs
            // the in-place conversion. Raising "LayerStack" makes the grid re-read the rows,
            // because LayerStackRow does not notify on its own.
            set
            {
                unitstxt = value;
                RaisePropertyChanged("LayerStack");
                RaisePropertyChanged("Thickness_columnname");
                RaisePropertyChanged("LayerStack_Thickness");
            }
        }
        public ObservableCollection<IBISRow> IBISList { get; set; } = new ObservableCollection<IBISRow>();

        public ObservableCollection<IBISRow> IBISList2 { get; set; } = new ObservableCollection<IBISRow>();

        /// <summary>
        /// Starts with a single entry, a Models folder under the demo simulations folder next to
        /// the running assembly, with the flag set to false.
        /// </summary>
        public Dictionary<string, bool> ibis_folder_list { get; set;} = new Dictionary<string, bool>
        {
            { Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Calledex_demo", "HL_simulations", "Models"), false }
        };
        public ObservableCollection<IBISFolder> ibis_folder_list2{ get; set; } = new ObservableCollection<IBISFolder>();

        /// <summary>
        /// Backing stores for ICComponentList and PIResistorsValues. Replacing the whole collection
        /// through the public setters raises a notification, while editing items in place relies on
        /// ObservableCollection events.
        /// </summary>
        private ObservableCollection<PIRow> _iCComponentList { get; set; } = new ObservableCollection<PIRow>();
        private ObservableCollection<PIRow> _pIResistorsValues { get; set; } = new ObservableCollection<PIRow>();

        public ObservableCollection<PIRow> ICComponentList
        {
            get
            {
                return _iCComponentList;
            }
            set
            {
                _iCComponentList = value;
                RaisePropertyChanged("ICComponentList");
            }
        }

        public ObservableCollection<PIRow> PIResistorsValues
        {
            get
            {
                return _pIResistorsValues;
            }
            set
            {
                _pIResistorsValues = value;
                RaisePropertyChanged("PIResistorsValues");
            }
        }

        /// <summary>
        /// Builds a fresh list on each read, so edits to the returned collection never reach
        /// PowerNets. It starts with a placeholder row whose Net is null and whose Name is
        /// therefore "", which gives a "none" choice. Only rows with a non-empty Voltage are added
        /// after it.
        /// </summary>
        public ObservableCollection<PowerNetRow> PowerNetsWithVoltage
        {
            get
            {
                ObservableCollection<PowerNetRow> rows = new ObservableCollection<PowerNetRow>()
                {
                    new PowerNetRow(){ Net=null }
                };
                
                foreach (PowerNetRow row in PowerNets)
                {
                    if (row.Enable) rows.Add(row);
                }

                // Sorting by Name keeps the placeholder first, because its empty name sorts before
                // any non-empty name.
                return new ObservableCollection<PowerNetRow>(
                        rows.OrderBy<PowerNetRow, string>(i => i.Name).ToList()
                    );
            }
        }

        /// <summary>
        /// Reference net choices: the placeholder plus every enabled net whose voltage parses to
        /// zero or less. For example, "0" and "-5" are kept, while "3.3" and text that does not
        /// parse, such as "3.3V", are dropped.
        /// </summary>
        public ObservableCollection<PowerNetRow> RefNets
        {
            get
            {
                ObservableCollection<PowerNetRow> rows = new ObservableCollection<PowerNetRow>()
                {
                    new PowerNetRow(){ Net=null }
                };
                foreach (PowerNetRow row in PowerNetsWithVoltage)
                {
                    double voltage;
                    // The placeholder taken from PowerNetsWithVoltage has Voltage "", which fails
                    // TryParse. As a result, only the placeholder created above appears, not a
                    // second one.
                    if (double.TryParse(row.Voltage, out voltage))
                    {
                        if (voltage <= 0) rows.Add(row);
                    }
                }
                
                return new ObservableCollection<PowerNetRow>(
                        rows.OrderBy<PowerNetRow, string>(i => i.Name).ToList()
                    );
            }
        }

        /// <summary>
        /// Maps each net to pad lists grouped under a string key.
        /// </summary>
        public Dictionary<IPCB_Net, Dictionary<string, List<IPCB_Pad>>> PIPowerNets = new Dictionary<IPCB_Net, Dictionary<string, List<IPCB_Pad>>>();

        /// <summary>
        /// One row of a power chain table. Its role depends on RefDes, IC and Type, so RefDes and
        /// IC must be set before any role property is read, because RefDes.Equals is called on
        /// them.
        /// </summary>
        public class ChainItem
        {
            /// <summary>
            /// If RefDes equals IC, the row is the source. Otherwise a Type of "IC" makes it a
            /// sink, and anything else is a series part. The leading digit orders the three groups
            /// when they are sorted as text.
            /// </summary>
            public string GroupType
            {
                get
                {
                    if (RefDes.Equals(IC)) return "1 Source IC";
                    else if (Type.Equals("IC")) return "3 Sink IC(s)";
                    else return "2 Series Components";
                }
            }
            public string Type { get; set; }
            public string RefDes { get; set; }
            public string RefNet { get; set; }
            /// <summary>
            /// Comma-joined names of the checked pins only, in Pins order. For example, pins 1, 2
            /// and 3 with only 2 unchecked give "1,3".
            /// </summary>
            public string Pin
            { 
                get
                {
                    string ret = "";
                    if (Pins != null)
                    {
                        foreach (var pin in Pins)
                        {
                            if (pin.Checked)
                            {
                                if (!string.IsNullOrEmpty(ret)) ret += ",";
                                ret += pin.Name;
                            }
                        }
                    }
                    return ret;
                }
            }
            /// <summary>
            /// Comma-joined names of all pins, whether checked or not.
            /// </summary>
            public string PinNames
            {
                get
                {
                    string ret = "";
                    if (Pins != null)
                    {
                        foreach (var pin in Pins)
                        {
                            if (!string.IsNullOrEmpty(ret)) ret += ",";
                            ret += pin.Name;
                        }
                    }

                    return ret;
                }
            }
            private ObservableCollection<PIRow> _pins = null;
            /// <summary>
            /// Built lazily on the first read, with one checked row per pad in Pads. After that,
            /// later changes to Pads are not reflected. If Pads is still null at that first read,
            /// the list stays empty.
            /// </summary>
            public ObservableCollection<PIRow> Pins
            {
                get
                {
                    if (_pins == null)
                    {
                        _pins = new ObservableCollection<PIRow>();
                        if(Pads != null)
                        {
                            foreach (IPCB_Pad pad in Pads)
                            {
                                _pins.Add(new PIRow() { Name = pad.GetState_Name(), Checked = true });
                            }
                        }
                    }
                    return _pins;
                }
                // Assignments are ignored, so the list can only be changed through its items'
                // Checked flags.
                set
                {

                }
            }
            public ObservableCollection<PowerNetRow> RefNets { get; set; }
            public List<IPCB_Pad> RefNetPads { get; set; } = new List<IPCB_Pad>();
            /// <summary>
            /// Comma-joined names of every net in Nets, or "" when Nets is null.
            /// </summary>
            public string Net {
                get
                {
                    string ret = "";
                    if(Nets!= null)
                    {
                        foreach(var net in Nets)
                        {
                            if (!string.IsNullOrEmpty(ret)) ret += ",";
                            ret += net.GetState_Name();
                        }
                    }

                    return ret;
                }
            }
            /// <summary>
            /// Names of the distinct nets reached by the checked pins, in first-seen order. Each
            /// checked pin is matched to pads by name. For example, checked pins 1 and 2 that both
            /// sit on VCC give just "VCC".
            /// </summary>
            public string NetNames
            {
                get
                {
                    List<string> names = new List<string>();
                    foreach(var p in Pins)
                    {
                        if (p.Checked)
                        {
                            foreach (var pad in Pads)
                            {
                                if (p.Name.Equals(pad.GetState_Name()))
                                {
                                    if(!names.Contains(pad.GetState_Net().GetState_Name()))
                                    names.Add(pad.GetState_Net().GetState_Name());
                                }
                            }
                        }
                    }
                    string ret = "";
                    foreach (var name in names)
                    {
                        if (!string.IsNullOrEmpty(ret)) ret += ",";
                        ret += name;
                    }
                    return ret;
                }
            }
            public string Voltage { get; set; }
            public string Resistance { get; set; }
            public string Current { get; set; }
            public List<IPCB_Pad> Pads { get; set; }
            public List<IPCB_Net> Nets { get; set; }
            public bool ResistanseEnabled { get; set; }

            /// <summary>
            /// A current can be entered only for sink rows. Source rows return false first, even
            /// when their Type is "IC".
            /// </summary>
            public bool CurrentEnabled { 
                get
                {
                    if (RefDes.Equals(IC)) return false;
                    return Type == "IC";
                }
            }
            /// <summary>
            /// True only for the source row, the one whose RefDes equals IC.
            /// </summary>
            public bool ICEnabled
            {
                get
                {
                    return RefDes.Equals(IC);
                }
            }

            /// <summary>
            /// Pin selection is offered for every row except the source.
            /// </summary>
            public bool PinsEnabled
            {
                get
                {
                    return !RefDes.Equals(IC);
                }
            }

            public string IC { get; set; }
            public string ParameterValue { get; set; }
        }
        
        /// <summary>
        /// One traced power path. TableChain holds its rows, and the summary properties below read
        /// them on each access.
        /// </summary>
        public class Chain
        {
            public ObservableCollection<ChainItem> TableChain { get; set; } = new ObservableCollection<ChainItem>();
            public List<string> RefDeses = new List<string>();
            /// <summary>
            /// Reference net of the first source row, or "" when the chain has no source row.
            /// </summary>
            public string RefNet {
                get {
                    foreach (var c in TableChain)
                    {
                        if (c.GroupType.Equals("1 Source IC"))
                        {
                            return c.RefNet;
                        }
                    }
                    return "";
                }
            }
            public string SelectedStartIC { get; set; } = "";
            public IPCB_Net SelectedPowerNet { get; set; } = null;
            public string SelectedPowerNetName
            {
                get
                {
                    if (SelectedPowerNet != null) return SelectedPowerNet.GetState_Name();
                    return "";
                }
            }
            public List<IPCB_Net> Nets { get; set; } = new List<IPCB_Net>();
            /// <summary>
            /// Human-readable path, for example "U1:pads --(net)--&gt; R1:pads", built from
            /// TableChain in order. It stays "" until a start IC is selected and at least one row
            /// exists. Assignments are ignored.
            /// </summary>
            public string Text { 
                get
                {
                    string ret = "";
                    if(!string.IsNullOrEmpty(SelectedStartIC) && TableChain.Count >0)
                    {
                        foreach(ChainItem chi in TableChain)
                        {
                            if (ret == "")
                            {
                                ret += chi.RefDes + ":" + PI_Analyze.GetPadNames(chi.Pads);
                            }
                            else
                            {
                                // Each row after the first is joined with the net text of that
                                // row, so the arrow is labelled with the net leading into it.
                                ret += " --(" + chi.Net + ")--> " + chi.RefDes + ":" + PI_Analyze.GetPadNames(chi.Pads);
                            }
                        }
                    }

                    return ret;
                }
                set
                {

                }
            }
            /// <summary>
            /// Total current of the sink rows, returned as text in amperes. Values that are empty
            /// or do not parse are skipped.
            /// </summary>
            public string Current
            {
                get
                {
                    double c = 0;
                    foreach(var titem in TableChain)
                    {
                        if (titem.GroupType.Equals("3 Sink IC(s)"))
                        {
                            if (!string.IsNullOrEmpty(titem.Current))
                            {
                                double temp;
                                // Strips '.', then 'A', then 'm' from both ends, in that order.
                                // For example, "250mA" becomes "250m" and then "250", while "1.5A"
                                // becomes "1.5".
                                if(double.TryParse(titem.Current.Trim('.').Trim('A').Trim('m'), out temp))
                                {
                                    // A value containing 'm' is read as milliamps. For example,
                                    // "250mA" adds 0.25, and together with "1.5A" the total is
                                    // "1.75A".
                                    if (titem.Current.Contains('m')) temp = temp / 1000.0;
                                    c += temp;
                                }
                            }
                        }
                    }
                    return c.ToString() + "A";

                }
            }
            /// <summary>
            /// End points of the path: a single start and any number of ends, each holding a net, a
            /// reference designator and pads.
            /// </summary>
            public PadsType start { get; set; } = new PadsType();
            public List<PadsType> end { get; set; } = new List<PadsType>();

            public ObservableCollection<PIRow> PIResistorsValues { get; set; } = new ObservableCollection<PIRow>();
            public string ParameterName { get; set; } = "";
        }

        public string PIParameterName { get; set; }

        /// <summary>
        /// Chain currently shown. Assigning a new chain raises "Way" so every binding to its
        /// properties refreshes together.
        /// </summary>
        public Chain Way
        {
            get
            {
                return _way;
            }
            set
            {
                _way = value;
                RaisePropertyChanged("Way");
            }
        }

        public ObservableCollection<Chain> AllChains { get; set; } = new ObservableCollection<Chain>();

        /// <summary>
        /// Starts as an empty chain, so Way is never null before the first assignment.
        /// </summary>
        private Chain _way { get; set; } = new Chain();

        
        /// <summary>
        /// Tool and file locations. Each starts as "not found" or empty until it is set, and every
        /// assignment notifies the view.
        /// </summary>
        private string _bswexe = "not found";
        public string bswexe
        {
            get
            {
                return _bswexe;
            }
            set
            {
                _bswexe = value;
                RaisePropertyChanged("bswexe");
            }
        }

        private string _winibis = "not found";
        public string winibis
        {
            get
            {
                return _winibis;
            }
            set
            {
                _winibis = value;
                RaisePropertyChanged("winibis");
            }
        }

        private string _hypfile = "";
        public string hypfile
        {
            get
            {
                return _hypfile;
            }
            set
            {
                _hypfile = value;
                RaisePropertyChanged("hypfile");
            }
        }
        private string _bswini = "not found";
        public string bswini
        {
            get
            {
                return _bswini;
            }
            set
            {
                _bswini = value;
                RaisePropertyChanged("bswini");
            }
        }
        private string _settings_path = "";
        public string settings_path
        {
            get
            {
                return _settings_path;
            }
            set
            {
                _settings_path = value;
                RaisePropertyChanged("settings_path");
            }
        }
        /// <summary>
        /// Shows the notice modally unless the marker file already exists.
        /// </summary>
        internal void TrialMessage()
        {
            //check that file freeMessage.ini exists in defaultsettingspath
            if (File.Exists(default_freeMessage)) return;
            // ShowDialog blocks, so the checkbox is read only after the user has closed the
            // dialog.
            var f = new TrialMessage();
            f.ShowDialog();
            if (f.CheckboxAgain.IsChecked.Value)
            {
                // Creating the folder and then the marker file makes later calls return early. Any
                // failure is swallowed, which leaves no marker, so the notice appears again next
                // time.
                try
                {
                    string folder = System.IO.Path.GetDirectoryName(default_freeMessage);
                    if (System.IO.Directory.Exists(folder) == false) System.IO.Directory.CreateDirectory(folder);
                    System.IO.File.Create(default_freeMessage);
                }
                catch
                {

                }
            }
        }

        private string _hyperlynx_folder = @"C:\MentorGraphics";
        public string hyperlynx_folder
        {
            get
            {
                return _hyperlynx_folder;
            }
            set
            {
                _hyperlynx_folder = value;
                RaisePropertyChanged("hyperlynx_folder");
            }
        }
        /// <summary>
        /// Both settings files live directly in default_settingpath, which is shared by all users
        /// through the common documents folder.
        /// </summary>
        public string default_settingsini { 
            get 
            {
                return default_settingpath + "\\settings.ini";
            }
        }
        public string default_freeMessage
        {
            get
            {
                return default_settingpath + "\\freeMessage.ini";
            }
        }
        /// <summary>
        /// Starting values for new net rules. "OSC" is one of the three choices that NetRuleRow
        /// lists.
        /// </summary>
        public string default_stimulus = "OSC";
        public string default_delay = "NA";
        public double default_frequency = 500;
        public double default_dutycycle = 50;
        public double default_crosstalk = 150;

        /// <summary>
        /// Static, so it can be used before any instance exists. It is rebuilt from the environment
        /// on every read.
        /// </summary>
        public static string default_settingpath
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), "HyperLynxConnector");
            }
        }


        /// <summary>
        /// Static, so a value assigned through export_folder on any instance is shared by all
        /// instances.
        /// </summary>
        static string _export_folder = "HL_simulations";
        public string NameforHYP { get; set; } = "";
        public string ValueforHYP { get; set; } = "";
        private bool _setupenabled = false;
        private bool _launchEnabled = false;
        private string _setupbuttontext = "Setup Database";

        public string export_folder
        {
            get
            {
                return _export_folder;
            }
            set
            {
                _export_folder = value;
                RaisePropertyChanged("export_folder");
            }
        }

        public string export_folderPI
        {
            get
            {
                return _export_folder_PI;
            }
            set
            {
                _export_folder_PI = value;
                RaisePropertyChanged("export_folderPI");
            }
        }
        /// <summary>
        /// Static field initializers run in textual order, so _export_folder is already set here
        /// and this starts as "HL_simulations\PI". Setting export_folder later does not update it.
        /// </summary>
        static string _export_folder_PI = _export_folder + @"\PI";

        public string enablesSeries
        {
            get
            {
                return _enablesSeries;
            }
            set
            {
                _enablesSeries = value;
                RaisePropertyChanged("enablesSeries");
            }
        }
        /// <summary>
        /// Comma-separated list that is exposed and edited as plain text.
        /// </summary>
        private string _enablesSeries = "L,BD,R";



        public bool SetupEnabled
        {
            get
            {
                return _setupenabled;
            }
            set
            {
                _setupenabled = value;
                RaisePropertyChanged("SetupEnabled");
            }
        }

        public bool LaunchEnabled
        {
            get
            {
                return _launchEnabled;
            }
            set
            {
                _launchEnabled = value;
                RaisePropertyChanged("LaunchEnabled");
            }
        }

        /// <summary>
        /// Returns the setup and launch controls to their starting state. Each assignment raises
        /// its own notification.
        /// </summary>
        internal void ResetModel()
        {
            SetupButtonText = "Setup Database";
            SetupEnabled = false;
            LaunchEnabled = false;
        }

        public string SetupButtonText
        {
            get
            {
                return _setupbuttontext;
            }
            set
            {
                _setupbuttontext = value;
                RaisePropertyChanged("SetupButtonText");
            }
        }

        /// <summary>
        /// Each filter text setter also raises the name of its derived FilterExpression property,
        /// because that expression has no setter of its own that would notify.
        /// </summary>
        private string _filterComponentsText = "";
        public string FilterComponentsText
        {
            get { return _filterComponentsText; }
            set {
                _filterComponentsText = value;
                RaisePropertyChanged("FilterComponentsText");
                RaisePropertyChanged("FilterExpressionComponents");
            }
        }
        private string _filterPIComponentsICText = "";
        public string FilterPIComponentsICText
        {
            get { return _filterPIComponentsICText; }
            set
            {
                _filterPIComponentsICText = value;
                RaisePropertyChanged("FilterPIComponentsICText");
                RaisePropertyChanged("FilterExpressionPIComponentsIC");
            }
        }

        private string _filterPINEtsText = "";
        public string FilterPINEtsText
        {
            get { return _filterPINEtsText; }
            set
            {
                _filterPINEtsText = value;
                RaisePropertyChanged("FilterPINEtsText");
                RaisePropertyChanged("FilterExpressionPINets");
            }
        }

        private string _filterPIResistorValueText = "";
        public string FilterPIResistorValueText
        {
            get { return _filterPIResistorValueText; }
            set
            {
                _filterPIResistorValueText = value;
                RaisePropertyChanged("FilterPIResistorValueText");
                RaisePropertyChanged("FilterExpressionPIResistorValue");
            }
        }

        private bool _assignenable = false;
        public bool Assignenable
        {
            get
            {
                return _assignenable;
            }
            set
            {
                _assignenable = value;
                RaisePropertyChanged("Assignenable");
            }
        }

        private string _filterNetsText = "";
        public string FilterNetsText
        {
            get { return _filterNetsText; }
            set {
                _filterNetsText = value;
                RaisePropertyChanged("FilterNetsText");
                RaisePropertyChanged("FilterExpressionNets");
            }
        }
        
        private string _filterNetRulesText = "";
        public string FilterNetRulesText
        {
            get { return _filterNetRulesText; }
            set
            {
                _filterNetRulesText = value;
                RaisePropertyChanged("FilterNetRulesText");
                RaisePropertyChanged("FilterExpressionRules");
            }
        }
        private string _filterIBISText = "";
        public string FilterIBISText
        {
            get { return _filterIBISText; }
            set
            {
                _filterIBISText = value;
                RaisePropertyChanged("FilterIBISText");
                RaisePropertyChanged("FilterExpressionIBIS");
            }
        }
        
        private string _filterDifferentialPairsText = "";
        public string FilterDifferentialPairsText
        {
            get { return _filterDifferentialPairsText; }
            set
            {
                _filterDifferentialPairsText = value;
                RaisePropertyChanged("FilterDifferentialPairsText");
                RaisePropertyChanged("FilterExpressionDifferentialPairsText");
            }
        }
        private string _filterLayersText = "";
        public string FilterLayersText
        {
            get { return _filterLayersText; }
            set
            {
                _filterLayersText = value;
                RaisePropertyChanged("FilterLayersText");
                RaisePropertyChanged("FilterExpressionLayers");
            }
        }

        /// <summary>
        /// Turns the search text into a LIKE criterion. Literal '%' is escaped as "[%]", and '*'
        /// becomes a wildcard. For example, "U*1" gives "[RefDes] LIKE '%U%1%'". Empty text yields
        /// "", which means no filter.
        /// </summary>
        public string FilterExpressionComponents
        {
            get {
                {
                    if (string.IsNullOrEmpty(FilterComponentsText))
                        return "";
                    else
                        return "[RefDes] LIKE '%" + FilterComponentsText.Replace("%", "[%]").Replace("*", "%") + "%'"; }
            }
            // The setter is empty, so a two-way binding can write to it without changing anything.
            set { }
        }
        /// <summary>
        /// Unlike the components filter, empty text here gives "[Name] LIKE '%%'", which matches
        /// every name. The remaining expressions follow the same pattern.
        /// </summary>
        public string FilterExpressionNets
        {
            get {
                return "[Name] LIKE '%" + FilterNetsText.Replace("%", "[%]").Replace("*", "%") + "%'";
            }
            set { }
        }
        public string FilterExpressionRules
        {
            get
            {
                return "[NetClass] LIKE '%" + FilterNetRulesText.Replace("%", "[%]").Replace("*", "%") + "%'";
            }
            set { }
        }

        public string FilterExpressionIBIS
        {
            get
            {
                return "[Name] LIKE '%" + FilterIBISText.Replace("%", "[%]").Replace("*", "%") + "%'";
            }
            set { }
        }
        public string FilterExpressionDifferentialPairsText
        {
            get
            {
                return "[Name] LIKE '%" + FilterDifferentialPairsText.Replace("%", "[%]").Replace("*", "%") + "%'";
            }
            set { }
        }

        public string FilterExpressionLayers
        {
            get
            {
                return "[Name] LIKE '%" + FilterLayersText.Replace("%", "[%]").Replace("*", "%") + "%'";
            }
            set { }
        }

        public string FilterExpressionPIComponentsIC
        {
            get
            {
                return "[Name] LIKE '%" + FilterPIComponentsICText.Replace("%", "[%]").Replace("*", "%") + "%'";
            }
            set { }
        }

        public string FilterExpressionPINets
        {
            get
            {
                return "[Name] LIKE '%" + FilterPINEtsText.Replace("%", "[%]").Replace("*", "%") + "%'";
            }
            set { }
        }

        public string FilterExpressionPIResistorValue
        {
            get
            {
                return "[Name] LIKE '%" + FilterPIResistorValueText.Replace("%", "[%]").Replace("*", "%") + "%'";
            }
            set { }
        }

        public string CurrentPCB { get; internal set; }
        public string CurrentPRJPCB { get; internal set; }
        public bool Enable { get; internal set; }

        public Dictionary<string, string> ResistanceValues { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// Lets other code raise a change notification for any property name, for example after
        /// editing rows in place.
        /// </summary>
        internal void ViewModelRaisePropertyChanged(string v)
        {
            RaisePropertyChanged(v);
        }
    }

    /// <summary>
    /// Grid row for one power net. Name, length and pin count are read live from Net, and they fall
    /// back to "" or 0 when Net is null.
    /// </summary>
    public class PowerNetRow
    {
        public string Name
        {
            get
            {
                if (Net != null) 
                    return Net.GetState_Name();
                else
                    return "";
            }
        }
        public IPCB_Net Net { get; set; }       
        public override string ToString()
        {
            return Name;
        }
        /// <summary>
        /// Enabled means Voltage is non-empty. Setting false clears the voltage, while setting true
        /// does nothing, so a net is enabled only by entering a voltage.
        /// </summary>
        public bool Enable {
            get
            {
                return (!string.IsNullOrEmpty(Voltage));
            }
            set
            {
                if (!value) Voltage = "";
            }
        }
        public string Voltage { get; set; } = "";
        /// <summary>
        /// Routed length converted from board coordinates to millimetres.
        /// </summary>
        public double Lenght
        {
            get
            {
                if (Net != null)
                    return Utils.CoordToMMs(Net.GetState_RoutedLength());
                else
                    return 0;
            }
        }
        public int Pins
        {
            get
            {
                if (Net != null)
                    return Net.GetState_PinCount();
                else
                    return 0;
            }
        }

    }

    /// <summary>
    /// Simulation settings for one net class. Each setter raises its own notification so grid cells
    /// refresh.
    /// </summary>
    public class NetRuleRow : HyperLynxConnectorViewModelBase
    {
        public string NetClass { get; set; }
        private string _initialdelay;
        /// <summary>
        /// Shows "NA" when nothing is set.
        /// </summary>
        public string InitialDelay
        {
            get => String.IsNullOrEmpty(_initialdelay) ? "NA" : _initialdelay;
            set
            {
                float intValue;
                // Text that parses as a float is stored in re-formatted form, so "1.50" becomes
                // "1.5". Any other text, such as "NA", is stored unchanged.
                if (float.TryParse(value, out intValue)) _initialdelay = intValue.ToString();
                else _initialdelay = value;
                RaisePropertyChanged("InitialDelay");
            }
        }

        /// <summary>
        /// The three stimulus choices offered for each row.
        /// </summary>
        public ObservableCollection<string> StimulLiComponentParametersst { get; set; } = new ObservableCollection<string>() { "OSC", "PRBS", "EDGES" };
        private string _stimulus;
        public string Stimulus
        {
            get => _stimulus;
            set
            {
                _stimulus = value;
                RaisePropertyChanged("Stimulus");
            }
        }
        private double _frequence;
        public double Frequence
        {
            get => _frequence;
            set
            {
                _frequence = value;
                RaisePropertyChanged("Frequence");
            }
        }
        /// <summary>
        /// Values above 100 are stored as 100. Only the upper bound is clamped.
        /// </summary>
        private double _dutycycle;
        public double DutyCycle
        {
            get => _dutycycle;
            set
            {
                _dutycycle = value;
                if (value > 100) _dutycycle = 100;
                RaisePropertyChanged("DutyCycle");
            }
        }
        private double _crosstalk;
        public double Crosstalk
        {
            get => _crosstalk;
            set
            {
                _crosstalk = value;
                RaisePropertyChanged("Crosstalk");
            }
        }

    }

    /// <summary>
    /// One layer of the stack. It has no change notification, so the view model re-raises
    /// "LayerStack" after changing rows.
    /// </summary>
    public class LayerStackRow
    {
        public int Number { get; set; }
        public string LayerName { get; set; }
        public string Type { get; set; }

        public string Usage { get; set; }
        public double Thickness { get; set; }
        /// <summary>
        /// Unit of Thickness, compared against Unitstxt by LayerStack_Thickness to decide whether
        /// the row needs converting.
        /// </summary>
        public string ThicknessUnits { get; set; }
        public string Z0 { get; set; }
        public double Er { get; set; }
        public double LossTangent { get; set; }

        /// <summary>
        /// Built on each read from Type: "Dielectric" allows Substrate, "Metal" allows Plane and
        /// Signal, and any other type gives an empty list.
        /// </summary>
        public ObservableCollection<string> UsageTypes { get
            {
                ObservableCollection<string> l = new ObservableCollection<string>();
                if (Type == "Dielectric") l.Add("Substrate");
                if (Type == "Metal")
                {
                    l.Add("Plane");
                    l.Add("Signal");
                }
                return l;
            } 
        }
    }

    /// <summary>
    /// A named parameter with a checkbox that notifies the view when it is toggled.
    /// </summary>
    public class CheckboxData : HyperLynxConnectorViewModelBase
    {
        public int Id { get; set; }
        public string Parameter { get; set; }
        private bool _checked;
        public bool Checked
        {
            get => _checked;
            set
            {
                _checked = value;
                RaisePropertyChanged("Checked");
            }
        }
    }

    public class MapDesignatorRow 
    {
        public string Designator { get; set; }
        public string Type { get; set; }
        public string T { get; set; }
    }
    public class IBISRow
    {
        public string Name { get; set; }
        public string Path { get; set; }
        public override string ToString()
        {
            return Name;
        }
    }
    /// <summary>
    /// Node of a folder tree. Name is read from Content, so Content must be set before Name is
    /// read. New nodes start checked at level 0.
    /// </summary>
    public class IBISFolder
    {
        public string Name
        {
            get
            {
                return Content.Name;
            }
        }
        public WPF.SettingsPanel.DirectoryItem Content { get; set; }
        public bool Checked { get; set; } = true;
        public int Level { get; set; } = 0;
        public ObservableCollection<IBISFolder> SubFolders { get; set; } = new ObservableCollection<IBISFolder>();
    }
    /// <summary>
    /// A named value with a checkbox. ChainItem.Pins creates these rows already checked, and the
    /// Pin and NetNames properties read the flag.
    /// </summary>
    public class PIRow
        : HyperLynxConnectorViewModelBase
    {
        public string Name { get; set; }
        public float Value { get; set; }

        public override string ToString()
        {
            return Name;
        }

        private bool _checked = false;
        public bool Checked 
        {
            get => _checked;
            set
            {
                _checked = value;
                RaisePropertyChanged("Checked");
            }

        }
    }

    /// <summary>
    /// Plain holder for a net, a reference designator, its pads and a type. The lists and strings
    /// start out empty rather than null.
    /// </summary>
    public class PadsType
    {
        public IPCB_Net Net;
        public string RefDes = "";
        public List<IPCB_Pad> Pads = new List<IPCB_Pad>();
        public string Type = "";
    }

    /// <summary>
    /// Named item whose ToString returns its name, so list controls can show it directly.
    /// </summary>
    public class Component
    {
        public string Name { get; set; }
        public override string ToString()
        {
            return Name;
        }
    }
}
