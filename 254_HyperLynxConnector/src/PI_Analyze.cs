/*
 * Builds power-integrity chains on the open PCB, starting at one component on a chosen power net
 * and following series parts until another IC-type part is reached. StartOneChain clears UsedNets
 * and calls PI_Analyze_Component, which fills the static ActiveNets map of qualifying nets (net
 * name, then refdes, then pads). It then groups the start component's pads by active net and walks
 * each group with the recursive GetNextPad. GetEndPads lists the other components on a net, and
 * GetStartPads finds the same component on a different active net, so each hop moves from one net
 * to the next. Branches that end on an IC-type part and include the selected power net are merged
 * into the Chain returned to the caller. ActiveNets and UsedNets are static and persist between
 * calls, so PI_Analyze_Component must run before any walk.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using HyperLynxConnector;
using HyperLynxConnector.Helpers;
using System.Collections.ObjectModel;
using System.Dynamic;

namespace HyperLynxConnector
{
    public static class PI_Analyze
    {
        /// <summary>
        /// Holds the nets already entered as a next hop during the current StartOneChain call; only
        /// the keys matter, and every value is null. It is shared by all start groups of one call,
        /// so a net walked from one start group is not walked again from another.
        /// </summary>
        private static Dictionary<string, Dictionary<string, List<RT_PCB.IPCB_Pad>>> UsedNets = new Dictionary<string, Dictionary<string, List<RT_PCB.IPCB_Pad>>>();
        /// <summary>
        /// Maps net name to refdes to pads, for the nets accepted by PI_Analyze_Component.
        /// GetEndPads, GetStartPads and StartOneChain read it; only PI_Analyze_Component replaces
        /// it.
        /// </summary>
        private static Dictionary<string, Dictionary<string, List<RT_PCB.IPCB_Pad>>> ActiveNets = new Dictionary<string, Dictionary<string, List<RT_PCB.IPCB_Pad>>>();
        private static Dictionary<string, List<PadsType>> ComponentListStartSeries = new Dictionary<string, List<PadsType>>();
        /// <summary>
        /// This is read in two ways: as a comma list through Split, and through string.Contains on
        /// this text. With Contains, any substring counts, so the types "I", "C" and "IC" all
        /// match.
        /// </summary>
        public static readonly string startEndSeries = "IC";

        /// <summary>
        /// Returns an empty Chain when the refdes or net is missing, no board is found, or the
        /// component is not on the board. Otherwise it returns the Chain that GetNextPad filled
        /// through its ref parameter.
        /// </summary>
        internal static HyperLynxConnectorViewModel.Chain StartOneChain(string RefDes, PowerNetRow NetName, ObservableCollection<PIRow> resistorvalues, HyperLynxConnectorViewModel viewModel)
        {
            HyperLynxConnectorViewModel.Chain Way = new HyperLynxConnectorViewModel.Chain();

            // Clears the set so that nets marked during an earlier call do not block hops in this
            // one.
            UsedNets = new Dictionary<string, Dictionary<string, List<RT_PCB.IPCB_Pad>>>();

            if (RefDes == null || NetName == null)
                return Way;

            if (string.IsNullOrEmpty(RefDes.ToString()) || string.IsNullOrEmpty(NetName.ToString()))
                return Way;

            RT_PCB.IPCB_Board _pcbBoard = DXPHelper.FindPCB(null, true);
            if (_pcbBoard == null) return Way;

            string IC = RefDes.ToString();
            // The net's name drives the ActiveNets build, while NetName.Net is stored below as
            // SelectedPowerNet and checked against the net objects of each branch.
            string Net = NetName.Name;
            RT_PCB.IPCB_Component comp = PCB.IPCB_BoardHelper.GetPcbComponentByRefDes(_pcbBoard, IC);

            if (comp == null)
                return Way;

            // This must run before the pad loop, because the loop keeps only those pads whose net
            // name is already a key of ActiveNets.
            PI_Analyze_Component(IC, Net, viewModel, _pcbBoard, resistorvalues);

            // Keyed by net name, so all pads of the start component on one active net form a
            // single starting group.
            var PadsType = new Dictionary<string, PadsType>();

            //Пины веревки
            var iterator = PCB.IPCB_GroupHelper.GroupIterator_Create(comp);
            PCB.IPCB_AbstractIteratorHelper.AddFilter_ObjectSet(iterator, new PCB.TObjectSet(RT_PCB.TObjectId.ePadObject));
            var padObject = PCB.IPCB_AbstractIteratorHelper.FirstPCBObject(iterator);
            while (padObject != null)
            {
                var pad = (RT_PCB.IPCB_Pad)padObject;
                // Pads with no net are skipped, since they cannot appear in ActiveNets.
                if (pad.GetState_Net() != null)
                {
                    if (ActiveNets.ContainsKey(pad.GetState_Net().GetState_Name()))
                    {
                        if (PadsType.ContainsKey(pad.GetState_Net().GetState_Name()))
                        {
                            PadsType[pad.GetState_Net().GetState_Name()].Pads.Add(pad);
                        }
                        else
                        {
                            PadsType.Add(pad.GetState_Net().GetState_Name(), new PadsType
                            {
                                RefDes = IC,
                                Pads = new List<RT_PCB.IPCB_Pad> { pad },
                                Type = Commands.GetComponentType(IC, viewModel),
                                Net = pad.GetState_Net()
                            });
                        }
                    }
                }

                padObject = PCB.IPCB_AbstractIteratorHelper.NextPCBObject(iterator);
            }
            PCB.IPCB_GroupHelper.GroupIterator_Destroy(comp, ref iterator);

            // Drops nets on which the start component is the only refdes in ActiveNets; GetEndPads
            // returns null in that case because it excludes the start refdes.
            for (int i = 0; i < PadsType.Count; i++)
            {
                var eps = GetEndPads(PadsType.ElementAt(i).Value, viewModel);
                if (eps == null || eps.Count == 0)
                    PadsType.Remove(PadsType.ElementAt(i).Key);
            }

            // Way is the accumulator: each branch below writes its finished path into it through
            // the ref parameter of GetNextPad.
            Way = new HyperLynxConnectorViewModel.Chain
            {
                SelectedStartIC = IC,
                SelectedPowerNet = NetName.Net,
                PIResistorsValues = resistorvalues,
                ParameterName = viewModel.PIParameterName
            };

            // The progress bar advances one step per starting net group.
            DXP.Utils.PercentInit("PI analyze process...", PadsType.Count);

            for (int i = 0; i < PadsType.Count; i++)
            {
                var start = PadsType.ElementAt(i).Value;

                // Each starting group gets its own working chain, seeded with the start component
                // as the first table row and its net as the only net. The end list starts empty.
                var chain = new HyperLynxConnectorViewModel.Chain()
                {
                    start = start,
                    end = new List<PadsType>(),
                    TableChain = new ObservableCollection<HyperLynxConnectorViewModel.ChainItem>()
                    {
                        new HyperLynxConnectorViewModel.ChainItem
                        {
                            // ResistanseEnabled is true when the type is an exact entry of
                            // enablesSeries and is not "R". For example, with enablesSeries "R,L",
                            // a type of "L" gives true and "R" gives false.
                            Type = Commands.GetComponentType(start.RefDes, viewModel),
                            RefDes = start.RefDes,
                            Nets = new List<RT_PCB.IPCB_Net> { start.Net },
                            Voltage = GetVoltage(Way.SelectedPowerNetName, viewModel),
                            Resistance = GetResistance(start.RefDes, viewModel),
                            Current = "",
                            Pads = start.Pads,
                            IC = IC,
                            ResistanseEnabled = viewModel.enablesSeries.Split(',').Contains(Commands.GetComponentType(start.RefDes, viewModel)) && !Commands.GetComponentType(start.RefDes, viewModel).Equals("R"),
                            RefNets = viewModel.RefNets,
                            RefNet = ""
                        }
                    },
                    Nets = new List<RT_PCB.IPCB_Net> { start.Net }
                };

                DXP.Utils.PercentUpdate();


                // The return value is not used; results arrive only through Way.
                GetNextPad(start, chain, viewModel, ref Way, IC, _pcbBoard, resistorvalues);

                // Iterates backwards so that removing a row does not shift the rows still to be
                // checked. A row is removed when its type is found in enablesSeries, does not pass
                // the "IC" substring test, and has fewer than two Pins. Note that the
                // enablesSeries test here is also a substring test on the whole comma text.
                for (int j = Way.TableChain.Count; j > 0; j--)
                {
                    var refA = Way.TableChain[j - 1];

                    if (viewModel.enablesSeries.Contains(refA.Type) && !startEndSeries.Contains(refA.Type))
                        if (refA.Pins.Count < 2)
                            Way.TableChain.Remove(refA);
                }

            }
            DXP.Utils.PercentFinish();

            return Way;
        }

        /// <summary>
        /// Looks up the component row by refdes through dynamic access. It returns null when there
        /// is no row or the type is not an exact enablesSeries entry. Otherwise it returns the
        /// trimmed Value, or "0ohms" when that text lacks "ohm".
        /// </summary>
        public static string GetResistance(string RefDes, HyperLynxConnectorViewModel viewModel)
        {
            dynamic component = viewModel.ComponentsRows.ToList().FirstOrDefault(component => ((dynamic)component).RefDes == RefDes);
            if (component != null)
            {
                string comp = ((string)component.Value).Trim();
                bool addElement = viewModel.enablesSeries.Split(',').Contains(Commands.GetComponentType(RefDes, viewModel));
                if (addElement)
                {
                    // The test is case-sensitive, so "10ohm" is returned as is, while "10k" and
                    // "10 Ohm" both become "0ohms".
                    if (!comp.Contains("ohm"))
                        return "0ohms";
                    if (comp != null && !string.IsNullOrEmpty(comp))
                        return comp;
                    return "0ohms";
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the voltage of the first power-net row whose Name equals v, or an empty string
        /// when no row matches.
        /// </summary>
        public static string GetVoltage(string v, HyperLynxConnectorViewModel viewModel)
        {
            foreach (var item in viewModel.PowerNetsWithVoltage)
            {
                if (item.Name.Equals(v))
                {
                    return item.Voltage;
                }
            }
            return "";
        }

        /// <summary>
        /// Joins the pad names with commas, so pads 1, 2 and 3 give "1,2,3"; a null or empty list
        /// gives "".
        /// </summary>
        public static string GetPadNames(List<RT_PCB.IPCB_Pad> pads)
        {
            string pi = "";
            if (pads != null)
            {
                foreach (var pad in pads)
                {
                    if (pi != "") pi += ",";
                    pi += pad.GetState_Name();
                }
            }
            return pi;
        }

        /// <summary>
        /// Returns the designator text of the pad's owning component, or null for a pad that
        /// belongs to no component.
        /// </summary>
        private static string GetRefDes(RT_PCB.IPCB_Pad pad)
        {
            if (pad.GetState_InComponent())
            {
                return pad.GetState_Component().GetState_Name().GetState_Text();
            }
            return null;
        }

        /// <summary>
        /// Exact entry match against the comma list: with series "R,L", a type of "L" is true, "RL"
        /// is false, and a null type is false.
        /// </summary>
        public static bool CheckComponentSeries(string refDes, string series, HyperLynxConnectorViewModel viewModel)
        {
            var f = series.Split(',');

            var RD = Commands.GetComponentType(refDes, viewModel);
            if (RD != null)
            {
                if (f.Contains(RD))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Finds the same component on some other active net and returns that net's full pad list
        /// for it. It returns the first match found, even when the component sits on several other
        /// nets, and null when it is on no other active net.
        /// </summary>
        private static PadsType GetStartPads(PadsType endPad, HyperLynxConnectorViewModel viewModel)
        {
            foreach (var net in ActiveNets)
            {
                // Skips the net the walk arrived on, so the hop always moves to a different net.
                if (net.Key == endPad.Net.GetState_Name())
                    continue;

                var dRD = net.Value;

                foreach (var listPads in dRD.Values)
                {
                    foreach (var pad in listPads)
                    {
                        if (GetRefDes(pad) == endPad.RefDes)
                        {
                            return new PadsType
                            {
                                RefDes = GetRefDes(pad),
                                Pads = listPads,
                                Type = Commands.GetComponentType(GetRefDes(pad), viewModel),
                                Net = pad.GetState_Net()
                            };
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns one entry per other component on the start group's net, keyed by refdes and
        /// carrying the start group's net object. It returns null instead of an empty dictionary
        /// when there are none.
        /// </summary>
        private static Dictionary<string, PadsType> GetEndPads(PadsType startPad, HyperLynxConnectorViewModel viewModel)
        {
            var pads = new Dictionary<string, PadsType>();

            if (startPad.Net != null && ActiveNets.TryGetValue(startPad.Net.GetState_Name(), out Dictionary<string, List<RT_PCB.IPCB_Pad>> padsForRefDes))
            {
                foreach (var refDesPads in padsForRefDes)
                {
                    var key = refDesPads.Key;
                    if (startPad.RefDes == refDesPads.Key)
                        continue;
                    if (!pads.ContainsKey(key))
                    {
                        pads.Add(key, new PadsType
                        {
                            RefDes = refDesPads.Key,
                            Pads = refDesPads.Value,
                            Type = Commands.GetComponentType(refDesPads.Key, viewModel),
                            Net = startPad.Net
                        });
                    }
                }
            }

            if (pads.Count == 0)
                return null;
            return pads;
        }

        /// <summary>
        /// Walks depth-first. For each other component on the current net it records the component
        /// and net in beforechain. An IC-type part ends the branch and may commit it into Way; any
        /// other part hops to its next unused active net and recurses. The same beforechain object
        /// is shared by sibling components and deeper calls, so rows build up along the whole walk.
        /// The method always returns null.
        /// </summary>
        private static HyperLynxConnectorViewModel.Chain GetNextPad(PadsType start, HyperLynxConnectorViewModel.Chain beforechain, HyperLynxConnectorViewModel viewModel, ref HyperLynxConnectorViewModel.Chain Way, string SelectedStartIC, RT_PCB.IPCB_Board _pcbBoard, ObservableCollection<PIRow> resistorvalues)
        {
            if (beforechain == null || start == null)
                return null;



            var endPads = GetEndPads(start, viewModel);
            if (endPads == null || endPads.Count == 0)
                return null;

            foreach (var endPad in endPads.Values)
            {
                string compType = Commands.GetComponentType(endPad.RefDes, viewModel);

                // Collects every net touched on this walk; this list is what decides below whether
                // the walk includes the selected power net.
                if (!beforechain.Nets.Contains(endPad.Net)) beforechain.Nets.Add(endPad.Net);

                if (!beforechain.RefDeses.Contains(endPad.RefDes))
                    beforechain.TableChain.Add(new HyperLynxConnectorViewModel.ChainItem
                    {
                        Type = compType,
                        RefDes = endPad.RefDes,
                        Nets = new List<RT_PCB.IPCB_Net>() { endPad.Net },
                        Voltage = GetVoltage(Way.SelectedPowerNetName, viewModel),
                        Resistance = GetResistance(endPad.RefDes, viewModel),
                        RefNets = viewModel.RefNets,
                        Current = "",
                        Pads = endPad.Pads,
                        IC = Way.SelectedStartIC,
                        ResistanseEnabled = viewModel.enablesSeries.Split(',').Contains(compType) && !compType.Equals("R")
                    });

                // This is a substring test against "IC"; see startEndSeries.
                if (startEndSeries.Contains(endPad.Type))
                {
                    // Commits only branches that include the selected power net and end on a
                    // component other than the start IC, so walks that return to the start are not
                    // committed.
                    if (beforechain.Nets.Contains(Way.SelectedPowerNet) && Way.SelectedStartIC != endPad.RefDes)
                    {
                        if (!beforechain.end.Contains(endPad)) beforechain.end.Add(endPad);
                        foreach (var net in beforechain.Nets)
                        {
                            Way.Nets.Add(net);
                        }
                        // Way.start is overwritten each time, so it ends up holding the start
                        // group of the last committed branch.
                        Way.start = beforechain.start;
                        foreach (var chainItem in beforechain.TableChain)
                        {
                            // A refdes seen for the first time is added to the table and recorded
                            // in RefDeses, so later branches can merge into it.
                            if (!Way.RefDeses.Contains(chainItem.RefDes))
                            {
                                Way.TableChain.Add(chainItem);
                                Way.RefDeses.Add(chainItem.RefDes);
                            }
                            else
                            {
                                // Rows in the "3 Sink IC(s)" group are added again unless some row
                                // already has the same Net, which allows one sink IC to appear
                                // once per distinct net.
                                if (chainItem.GroupType.Equals("3 Sink IC(s)"))
                                {
                                    bool succs = true;
                                    foreach (var refdes in Way.TableChain)
                                    {
                                        if (refdes.Net == chainItem.Net)
                                        {
                                            succs = false;
                                            break;
                                        }
                                    }
                                    if (succs)
                                        Way.TableChain.Add(chainItem);
                                }
                                else
                                {
                                    // For any other repeated refdes, the pads and nets are merged
                                    // into every existing row that has that refdes.
                                    for (int j = 0; j < Way.TableChain.Count; j++)
                                    {
                                        if (Way.TableChain[j].RefDes == chainItem.RefDes)
                                        {
                                            Way.TableChain[j].Pads.AddRange(chainItem.Pads);
                                            Way.TableChain[j].Nets.AddRange(chainItem.Nets);
                                            // A Union of a list with itself yields its distinct
                                            // elements, which removes the duplicates that AddRange
                                            // has just added.
                                            Way.TableChain[j].Pads = Way.TableChain[j].Pads.Union(Way.TableChain[j].Pads).ToList();
                                            Way.TableChain[j].Nets = Way.TableChain[j].Nets.Union(Way.TableChain[j].Nets).ToList();
                                        }
                                    }
                                }
                            }
                        }
                        foreach (var be in beforechain.end)
                            if (!Way.end.Contains(be))
                                Way.end.Add(be);
                    }
                }
                else
                {
                    // A part that does not end the walk is crossed: the walk continues from its
                    // pads on another active net.
                    var nextStartPad = GetStartPads(endPad, viewModel);
                    if (nextStartPad != null)
                    {
                        // Each net is entered at most once per StartOneChain call. The net is
                        // marked before the recursive call, which stops cycles and bounds the
                        // recursion depth by the number of active nets.
                        bool NetIsUsed = UsedNets.ContainsKey(nextStartPad.Net.GetState_Name());

                        if (!NetIsUsed)
                        {
                            UsedNets.Add(nextStartPad.Net.GetState_Name(), null);

                            bool add = true;
                            // When the component already has a row, its new pads and net are
                            // folded into that row instead of adding a second row. The loop has no
                            // break, so every row with that refdes is updated.
                            for (int j = 0; j < beforechain.TableChain.Count; j++)
                            {
                                if (beforechain.TableChain[j].RefDes == nextStartPad.RefDes)
                                {
                                    beforechain.TableChain[j].Pads.AddRange(nextStartPad.Pads);
                                    beforechain.TableChain[j].Nets.Add(nextStartPad.Net);
                                    add = false;
                                }
                            }
                            if (add)
                            {
                                beforechain.TableChain.Add(new HyperLynxConnectorViewModel.ChainItem
                                {
                                    Type = Commands.GetComponentType(nextStartPad.RefDes, viewModel),
                                    RefDes = nextStartPad.RefDes,
                                    Nets = new List<RT_PCB.IPCB_Net>() { nextStartPad.Net },
                                    Voltage = GetVoltage(Way.SelectedPowerNetName, viewModel),
                                    Resistance = GetResistance(nextStartPad.RefDes, viewModel),
                                    Current = "",
                                    Pads = nextStartPad.Pads,
                                    RefNets = viewModel.RefNets,
                                    IC = Way.SelectedStartIC,
                                    ResistanseEnabled = viewModel.enablesSeries.Split(',').Contains(Commands.GetComponentType(nextStartPad.RefDes, viewModel)) && !Commands.GetComponentType(nextStartPad.RefDes, viewModel).Equals("R")
                                });
                                beforechain.RefDeses.Add(nextStartPad.RefDes);
                            }

                            GetNextPad(nextStartPad, beforechain, viewModel, ref Way, SelectedStartIC, _pcbBoard, resistorvalues);
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Rebuilds ActiveNets. It first counts the board's nets to size the progress bar. Then,
        /// for each net that passes the voltage check, it sorts the component pads into two lists
        /// and stores the net when addNet accepts them.
        /// </summary>
        private static void PI_Analyze_Component(string IC, string Net, HyperLynxConnectorViewModel viewModel, RT_PCB.IPCB_Board _pcbBoard, ObservableCollection<PIRow> resistorvalues)
        {
            ActiveNets = new Dictionary<string, Dictionary<string, List<RT_PCB.IPCB_Pad>>>();

            //Прогресс бар
            int progressMax = 0;
            // The first pass only counts nets, so that PercentInit gets the right maximum.
            var boardIterator = PCB.IPCB_BoardHelper.BoardIterator_Create(_pcbBoard);
            PCB.IPCB_AbstractIteratorHelper.AddFilter_ObjectSet(boardIterator, new PCB.TObjectSet(RT_PCB.TObjectId.eNetObject));
            boardIterator.AddFilter_AllLayers();
            PCB.IPCB_BoardIteratorHelper.AddFilter_Method(boardIterator, RT_PCB.TIterationMethod.eProcessAll);
            var netObject = PCB.IPCB_AbstractIteratorHelper.FirstPCBObject(boardIterator);
            while (netObject != null)
            {
                progressMax++;
                netObject = PCB.IPCB_AbstractIteratorHelper.NextPCBObject(boardIterator);
            }
            PCB.IPCB_BoardHelper.BoardIterator_Destroy(_pcbBoard, ref boardIterator);

            var resValues = resistorvalues.ToList();
            var components = viewModel.ComponentsRows.ToList();
            var _netWithVoltage = viewModel.PowerNetsWithVoltage.ToList();

            // Caches component rows by refdes, including null for a refdes that has no row, so
            // each component is searched for in ComponentsRows only once.
            var rowsByRefDes = new Dictionary<string, dynamic>();

            DXP.Utils.PercentInit("PI Analyze Power Nets", progressMax);

            //Все сети веревка
            boardIterator = PCB.IPCB_BoardHelper.BoardIterator_Create(_pcbBoard);
            PCB.IPCB_AbstractIteratorHelper.AddFilter_ObjectSet(boardIterator, new PCB.TObjectSet(RT_PCB.TObjectId.eNetObject));
            boardIterator.AddFilter_AllLayers();
            PCB.IPCB_BoardIteratorHelper.AddFilter_Method(boardIterator, RT_PCB.TIterationMethod.eProcessAll);
            netObject = PCB.IPCB_AbstractIteratorHelper.FirstPCBObject(boardIterator);

            while (netObject != null)
            {
                var net = (RT_PCB.IPCB_Net)netObject;
                DXP.Utils.PercentUpdate();


                // A net passes when it is not a listed power net, when it is the selected net
                // itself, or when its voltage text matches the selected net's. For example, with
                // selected VCC at 3.3, VDD at 3.3 passes, VDD at 1.8 fails, and an unlisted SIG
                // passes.
                bool voltageCheck = PowerNetWithICValideVoltageCheck(net, viewModel, _netWithVoltage, Net);
                if (voltageCheck)
                {
                    // Despite their names, the first list gets accepted resistor pads and
                    // "IC"-type pads, and the second list gets the pads of other enablesSeries
                    // types.
                    var ps = new
                    {
                        enablesSeries_pads = new List<RT_PCB.IPCB_Pad>(),
                        startEndSeries_pads = new List<RT_PCB.IPCB_Pad>()
                    };

                    var iterator = PCB.IPCB_GroupHelper.GroupIterator_Create(net);
                    PCB.IPCB_AbstractIteratorHelper.AddFilter_ObjectSet(iterator, new PCB.TObjectSet(RT_PCB.TObjectId.ePadObject));
                    iterator.AddFilter_AllLayers();
                    var subObj = PCB.IPCB_AbstractIteratorHelper.FirstPCBObject(iterator);
                    while (subObj != null)
                    {
                        var pad = (RT_PCB.IPCB_Pad)subObj;
                        if (pad.GetState_InComponent())
                        {
                            string refdes = pad.GetState_Component().GetState_Name().GetState_Text();


                            if (!rowsByRefDes.TryGetValue(refdes, out var row))
                            {
                                row = components.FirstOrDefault(n => refdes == ((dynamic)n).RefDes);
                                rowsByRefDes.Add(refdes, row);
                            }

                            if (row != null)
                            {
                                // When "R" is enabled, a resistor pad is kept only if the
                                // resistor's Value equals the Name of a checked PIRow. For
                                // example, with R1 at "10ohm", the pad is kept when the "10ohm"
                                // row is checked and ignored when it is unchecked.
                                if (viewModel.enablesSeries.Split(',').ToList().Contains("R") && row.T.Equals("R"))
                                {
                                    if (!string.IsNullOrEmpty(row.Value))
                                    {
                                        var pirow = resValues.FirstOrDefault(x => x.Name.Equals(row.Value) && x.Checked);
                                        if (pirow != null)
                                        {
                                            ps.enablesSeries_pads.Add(pad);
                                        }
                                    }
                                }
                                else
                                {
                                    // Both tests here are exact list matches, since splitting "IC"
                                    // gives the single entry "IC". A type that appears in both
                                    // lists puts its pad into both.
                                    if (viewModel.enablesSeries.Split(',').ToList().Contains(row.T))
                                        ps.startEndSeries_pads.Add(pad);

                                    if (startEndSeries.Split(',').ToList().Contains(row.T))
                                        ps.enablesSeries_pads.Add(pad);
                                }
                            }
                        }

                        subObj = PCB.IPCB_AbstractIteratorHelper.NextPCBObject(iterator);
                    }
                    PCB.IPCB_GroupHelper.GroupIterator_Destroy(net, ref iterator);

                    // Pads of the net are stored only when addNet accepts the two lists. Pads from
                    // both lists go into the same net and refdes bucket, so a pad that is in both
                    // lists is stored twice.
                    if (addNet(ps.enablesSeries_pads, ps.startEndSeries_pads))
                    {
                        foreach (var pad in ps.enablesSeries_pads)
                        {
                            string refDes = pad.GetState_Component().GetState_Name().GetState_Text();
                            if (ActiveNets.ContainsKey(net.GetState_Name()))
                            {
                                if (ActiveNets[net.GetState_Name()].ContainsKey(refDes))
                                    ActiveNets[net.GetState_Name()][refDes].Add(pad);
                                else
                                    ActiveNets[net.GetState_Name()].Add(refDes, new List<RT_PCB.IPCB_Pad> { pad });
                            }
                            else
                            {
                                ActiveNets.Add(net.GetState_Name(), new Dictionary<string, List<RT_PCB.IPCB_Pad>> { { refDes, new List<RT_PCB.IPCB_Pad> { pad } } });
                            }
                        }

                        foreach (var pad in ps.startEndSeries_pads)
                        {
                            string refDes = pad.GetState_Component().GetState_Name().GetState_Text();
                            if (ActiveNets.ContainsKey(net.GetState_Name()))
                            {
                                if (ActiveNets[net.GetState_Name()].ContainsKey(refDes))
                                    ActiveNets[net.GetState_Name()][refDes].Add(pad);
                                else
                                    ActiveNets[net.GetState_Name()].Add(refDes, new List<RT_PCB.IPCB_Pad> { pad });
                            }
                            else
                            {
                                ActiveNets.Add(net.GetState_Name(), new Dictionary<string, List<RT_PCB.IPCB_Pad>> { { refDes, new List<RT_PCB.IPCB_Pad> { pad } } });
                            }
                        }
                    }
                }


                netObject = PCB.IPCB_AbstractIteratorHelper.NextPCBObject(boardIterator);
            }

            PCB.IPCB_BoardHelper.BoardIterator_Destroy(_pcbBoard, ref boardIterator);

            DXP.Utils.PercentFinish();

            // A local function that reads the captured IC refdes. It needs at least two pads in
            // total, and two pads of the same part are enough. When the first list is empty, the
            // net is kept only if the start IC owns a pad in the second list; for example, two C5
            // pads alone fail, while one C5 pad and one U1 pad pass when the start IC is U1.
            bool addNet(List<RT_PCB.IPCB_Pad> enablesSeries_pads, List<RT_PCB.IPCB_Pad> startEndSeries_pads)
            {
                if (enablesSeries_pads.Count + startEndSeries_pads.Count < 2) return false;
                else
                {
                    if (enablesSeries_pads.Count == 0)
                    {
                        bool find = false;
                        foreach (var pad in startEndSeries_pads)
                        {
                            var refDes = pad.GetState_Component().GetState_Name().GetState_Text();
                            if (refDes == IC)
                                find = true;
                        }
                        if (!find) return false;
                    }
                    return true;
                }
            };
        }

        /// <summary>
        /// Returns true when the net is not in the power list or is the selected net itself.
        /// Otherwise it compares the voltage text of the two nets exactly, so "3.3" and "3.30"
        /// differ. If either voltage is missing from viewModel.PowerNetsWithVoltage, the net fails.
        /// </summary>
        private static bool PowerNetWithICValideVoltageCheck(RT_PCB.IPCB_Net net, HyperLynxConnectorViewModel viewModel, List<PowerNetRow> _netWithVoltage, string Net)
        {
            var pr = _netWithVoltage.Find(n => (n.Name == net.GetState_Name()) && (net.GetState_Name() != Net));
            if (pr != null)
            {
                String vol1 = null, vol2 = null;
                foreach (var r in viewModel.PowerNetsWithVoltage)
                {
                    if (r.Name == Net)
                        vol1 = r.Voltage;
                    if (r.Name == pr.Name)
                        vol2 = r.Voltage;
                }
                if (vol1 != null && vol2 != null)
                    if (vol1.Equals(vol2))
                        return true;
                return false;
            }
            return true;
        }

    }
}
