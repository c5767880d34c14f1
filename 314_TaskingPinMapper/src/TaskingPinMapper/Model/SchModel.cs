/*
 * Builds the wiring model for a schematic symbol. For each pin it decides a net name, a harness
 * and signal split, and a wire type; it then collects the harnesses and the unused-pin groups.
 * Symbolic names are registered first through AddSymbolicName. FillPins then prefers a connection
 * reported by the provider, falls back to symbolic names, and finally uses the wizard setting for
 * the pin's electrical type. The results are exposed as wire, harness and group lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EDP;
using SCH;
using TaskingPinMapper.Model.Config;
using TaskingPinMapper.Model.InputModel;
using TaskingPinMapper.TaskingAPI;
using static TaskingPinMapper.Source_Code.Common.SchConst;

namespace TaskingPinMapper.Model
{
    /// <summary>
    /// The Sch form model
    /// </summary>
    public class SchModel
    {
        /// <summary>
        /// FillPins reads this for every pin without a provider match and always at its end, so it
        /// must be set before FillPins is called with a non-null list.
        /// </summary>
        public WizardSettings Settings { get; set; }

        public static string Upper(string? value)
        {
            // Null and empty strings pass through unchanged.
            return string.IsNullOrEmpty(value) ? value : value.ToUpperInvariant();
        }

        private static string GetGroupName(string pinName)
        {
            // A name is trimmed only if it has exactly one underscore and a numeric tail: VDD_1
            // gives VDD, while VDD1 and A_B_1 stay as they are.
            var parts = pinName.Split('_');
            /// DVDD33_3? -> DVDD33
            if (parts.Length == 2 && int.TryParse(parts[1], out _))
            {
                return parts[0];
            }
            return pinName;
        }

        public List<WireItem> WireItems
        {
            get { return wireItems; }
        }

        public List<HarnessItem> HarnessItems
        {
            get
            {
                // Each access builds a new list from the dictionary, so every upper-case harness
                // name appears once; the HarnessItem objects themselves are shared.
                return harnessItems.Values.ToList();
            }
        }

        public List<GroupItem> GroupItems
        {
            get
            {
                return groupItems.Values.ToList();
            }
        }

        private string? GetSymbolicName(string pinName)
        {
            // Three keys are tried in turn, all upper-cased: the name as given, then the name with
            // dots turned into underscores, then the part of that before the first slash. E.g.
            // "gpio.7" tries GPIO.7, then GPIO_7.
            if (symbolicNames.Count < 1)
            {
                return null;
            }

            var pinKeyName = Upper(pinName);

            if (symbolicNames.ContainsKey(pinKeyName))
            {
                return symbolicNames[pinKeyName];
            }

            //Let me change GPIO.7 to GPIO_7 and check again.
            pinKeyName = pinKeyName.Replace('.', '_');
            if (symbolicNames.ContainsKey(pinKeyName))
            {
                return symbolicNames[pinKeyName];
            }

            //PF12/TMR1_ECLK/CMPT1_COUT -> PF12
            if (pinKeyName.Contains('/'))
            {
                pinKeyName = pinKeyName.Substring(0, pinKeyName.IndexOf('/'));
                if (symbolicNames.ContainsKey(pinKeyName))
                {
                    return symbolicNames[pinKeyName];
                }
                else
                {
                    return null;
                }
            }

            return null;
        }

        public void AddSymbolicName(string pinName, string symbolicName)
        {
            // Keys are upper-cased, so names that differ only in case overwrite each other and the
            // last value wins.
            symbolicNames[Upper(pinName)] = symbolicName;
        }

        public void FillPins(List<ISch_Pin> pins, PinMappingsManager pinMap)
        {
            if (pins == null)
            {
                return;
            }
            // Wire items are rebuilt on every call, but harness entries are not cleared, so a
            // second call appends to the existing harnesses.
            wireItems.Clear();
            foreach (var sch_Pin in pins)
            {
                var gPIO = sch_Pin.GetState_Name();

                var schName = sch_Pin.GetState_Designator();
                // The provider is looked up by designator, not by pin name. The first lookup
                // queries the peer process and caches every pin.
                var pinInfo = pinMap.TskProvider.GetPinConnection(schName);
                var electricalType = sch_Pin.GetState_Electrical();

                if (pinInfo != null)
                {
                    // A provider match takes priority over everything below. Its pin name is
                    // replaced by the schematic pin name, and the pin is always wired as a
                    // harness.
                    pinInfo.PinName = gPIO;
                    wireItems.Add(new WireItem()
                    {
                        Pin = pinInfo,
                        ElectricalType = electricalType,
                        WireType = WireTypes.Harness,
                    });
                    AddHarnessEntry(pinInfo);
                    continue;
                }

                string netName = gPIO;
                string cHarness = string.Empty;
                string cPort = string.Empty;
                WireTypes wType = WireTypes.Ignore;

                switch (electricalType)
                {
                    case TPinElectrical.eElectricInput:
                    case TPinElectrical.eElectricIO:
                        {
                            // Search symbolic name
                            string? symbolicName = GetSymbolicName(gPIO);
                            // Only input and IO pins use symbolic names. When one is found, the
                            // pin becomes a harness wire named after it.
                            if (!string.IsNullOrEmpty(symbolicName))
                            {                                
                                if (symbolicName.Contains('_'))
                                {
                                    // The name is split at the last underscore: "SPI0_MOSI" gives
                                    // harness SPI0 and port MOSI, and "A_B_C" gives harness A_B
                                    // and port C.
                                    cHarness = symbolicName.Substring(0, symbolicName.LastIndexOf('_'));
                                    cPort = symbolicName.Substring(cHarness.Length + 1);
                                }
                                // Cut off Portname
                                else if (symbolicName.StartsWith("GPIO", StringComparison.OrdinalIgnoreCase))
                                {
                                    // A name without an underscore loses a GPIO prefix: "GPIO7"
                                    // gives harness GPIO and port 7. Other names keep an empty
                                    // harness, so no harness entry is added later even though the
                                    // wire type is harness.
                                    cHarness = symbolicName.Substring(0, "GPIO".Length);
                                    cPort = symbolicName.Substring(cHarness.Length);
                                }

                                netName = symbolicName;                                
                                wType = WireTypes.Harness;
                                break;
                            }

                            switch (electricalType)
                            {
                                case TPinElectrical.eElectricInput:
                                    // Unresolved pins follow the wizard setting. With group ports
                                    // they share one net name, which ties them to the common group
                                    // added after the loop.
                                    netName = Settings.InputPinsWiteType == WireTypes.GroupPort ? "UNUSED_INPUT" : gPIO;
                                    wType = Settings.InputPinsWiteType;
                                    break;
                                case TPinElectrical.eElectricIO:
                                    netName = Settings.IoPinsWiteType == WireTypes.GroupPort ? "UNUSED_IO" : gPIO;
                                    wType = Settings.IoPinsWiteType;
                                    break;
                                default:
                                    break;
                            }

                            break;
                        }
                    default:
                        {           
                            // Power pins always become power ports named after their group name.
                            // All other types in this branch follow the special-function setting.
                            if (electricalType == TPinElectrical.eElectricPower)
                            {
                                // VDD_1 -> VDD, VDD1->VDD1                                
                                netName = GetGroupName(gPIO);
                                wType = WireTypes.PowerPort;
                            }
                            else
                            {
                                if (Settings.SpecialFuncPinsWiteType == WireTypes.GroupPort)
                                {
                                    netName = "UNUSED_SPECIAL";
                                }
                                wType = Settings.SpecialFuncPinsWiteType;
                            }
                            break;
                        }
                }

                // The new connection keeps the designator and the chosen names. Harness and signal
                // stay empty unless a symbolic name was split.
                pinInfo = new PinConnection()
                {
                    PinDesignator = schName,
                    PinName = gPIO,
                    NetName = netName,
                    HarnessName = cHarness,
                    HarnessSignal = cPort
                };

                wireItems.Add(new WireItem()
                {
                    Pin = pinInfo,
                    ElectricalType = electricalType,
                    WireType = wType,
                    PowerObjectStyle = TPowerObjectStyle.ePowerBar
                });

                // Only harness-typed pins are passed on, and AddHarnessEntry also skips pins with
                // no harness name.
                if (wType == WireTypes.Harness)
                {
                    AddHarnessEntry(pinInfo);
                }
            }

            // Groups are rebuilt from the settings after all pins are processed, so each enabled
            // group exists once, even if no pin used it.
            ClearGroups();

            if (Settings.InputPinsWiteType == WireTypes.GroupPort)
            {
                AddGroup("UNUSED_INPUT", TPinElectrical.eElectricInput);
            }
            if (Settings.IoPinsWiteType == WireTypes.GroupPort)
            {
                AddGroup("UNUSED_IO", TPinElectrical.eElectricIO);
            }
            if (Settings.SpecialFuncPinsWiteType == WireTypes.GroupPort)
            {
                AddGroup("UNUSED_SPECIAL", TPinElectrical.eElectricPassive);
            }
        }

        private void AddHarnessEntry(PinConnection pc)
        {
            if (!string.IsNullOrEmpty(pc.HarnessName))
            {
                // Harnesses are matched without regard to case by upper-casing the name; the first
                // entry creates the harness.
                var key = Upper(pc.HarnessName);
                if (!harnessItems.ContainsKey(key))
                {
                    var harness = new HarnessItem() { Name = key };
                    harnessItems.Add(key, harness);
                }
                harnessItems[key].Entries.Add(new HarnessEntryItem()
                {
                    NetName = pc.NetName,
                    SignalName = pc.HarnessSignal
                });
            }
        }

        private void ClearGroups()
        {
            groupItems.Clear();
        }

        public void AddGroup(string name, TPinElectrical electrical)
        {
            // A name that is already present is left unchanged, so the first electrical type given
            // for it is kept.
            if (!groupItems.ContainsKey(name))
            {
                var group = new GroupItem() { Name = name, Electrical = electrical };
                groupItems.Add(name, group);
            }
        }

        private readonly Dictionary<string, HarnessItem> harnessItems = new Dictionary<string, HarnessItem>();
        private readonly Dictionary<string, GroupItem> groupItems = new Dictionary<string, GroupItem>();
        List<WireItem> wireItems = new List<WireItem>();
        private Dictionary<string, string> symbolicNames = new Dictionary<string, string>();
    }

    /// <summary>
    /// One drawable pin: its connection data, how it is wired, and its electrical type.
    /// </summary>
    public class WireItem
    {
        public PinConnection Pin { get; set; }
        public WireTypes WireType { get; set; }
        public TPinElectrical ElectricalType { get; set; }

        // Net Port
        public TPowerObjectStyle PowerObjectStyle { get; set; }
        public TRotationBy90 Rotation { get; set; }
    }
}
