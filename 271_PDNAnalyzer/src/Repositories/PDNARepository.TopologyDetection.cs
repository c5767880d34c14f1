/*
 * Sorts board components and nets into the roles used for power-delivery auto-recognition. The
 * component detectors each filter a given list by pin nets, designator patterns, a type parameter,
 * description keywords or pin names. AddTypedComponents files each result under a DeviceType and
 * can also drop those components from the list still to classify. For nets, GetNetClassesToNetMap
 * and GetAvailableSchNets read the PCB board and schematic documents into lookup maps.
 * TryDetectPowerNets passes each net through IdentifyPowerNet, which sets IsDcNet, and then
 * IdentifyPowerNetVoltage, which sets NominalVoltage. Both steps read the board and
 * isStartupDetection fields, and isStartupDetection turns on the UseSupplyNet, UsePowerPort and
 * UseNetName checks whatever their settings.
 */
using PCB;
using EDP;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.Contracts.Services;
using PDNAnalyzer.DataModel;
using PDNAnalyzer.UI.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace PDNAnalyzer.Repositories
{
    public partial class PDNARepository : IPDNARepository, IDisposable, ISimulationLogger
    {
        /// <summary>
        /// Finds series elements that join exactly two distinct nets, at least one of them already
        /// known as ground, and grows the ground set across them. groundNetsSequence records, for
        /// each net reached this way, the ground net it was reached from, so a pin on a net with no
        /// entry yet maps to that ground net. The ground net itself also maps to itself when it has
        /// no entry. Example: R1 on GND and GND_A with an empty sequence gives GND→GND and
        /// GND_A→GND.
        /// </summary>
        private IList<IComponentDataModel> TryIdentifyDirectConnectedSeriesElementsToGnd(IAutoRecognitionSettings settings,
            IList<IComponentDataModel> componentsToRecognize, HashSet<string> groundNets, Dictionary<string, string> groundNetsSequence)
        {
            // The ground set passed here is the one from before this call, so one call extends
            // ground by only one element; a chain of two resistors needs two calls.
            var detectedComponents = TryDetectSeriesElements(settings, componentsToRecognize, groundNets, true);

            var addedNets = new List<string>();

            foreach (var item in detectedComponents)
            {
                // The first pin whose net is already ground is the anchor that every other new net
                // of this component is mapped to.
                var knownGroundNetPin = item.Pins.FirstOrDefault(x => groundNets.Contains(x.NetName));

                if (knownGroundNetPin != null)
                {
                    foreach (var pin in item.Pins.Where(p => !groundNetsSequence.ContainsKey(p.NetName)))
                    {
                        if (!groundNetsSequence.ContainsKey(pin.NetName))
                            groundNetsSequence.Add(pin.NetName, knownGroundNetPin.NetName);

                        addedNets.Add(pin.NetName);
                    }
                }
            }

            // Nets are added only after every component has been processed. The HashSet ignores
            // nets that appear more than once in addedNets.
            addedNets.ForEach(x => groundNets.Add(x));

            return detectedComponents;
        }

        /// <summary>
        /// Keeps components with exactly two pins whose designator matches the pattern built from
        /// the resistor designator setting. The match ignores case and any whitespace written in
        /// the pattern.
        /// </summary>
        private IList<IComponentDataModel> TryDetectResistors(IPDNADocument document, IList<IComponentDataModel> components)
        {
            var result = new List<IComponentDataModel>();
            string pattern = GetSearchExpression(document.AutoRecognitionSettings.ResistorDesignators);

            foreach (var component in components)
            {
                // This counts pins, not distinct nets, so a two-pin part with both pins on one net
                // still qualifies.
                if (component.Pins.Count() == 2 && Regex.IsMatch(component.Designator, pattern,
                       RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace))
                {
                    result.Add(component);
                }
            }

            return result;
        }

        /// <summary>
        /// A case-insensitive substring test against each common ground bus name, so any net whose
        /// name merely contains one of those names counts as ground.
        /// </summary>
        private bool IsGroundNet(string netName)
        {
            foreach (var groundNet in Consts.CommonGroundBusNames)
            {
                if (netName.IndexOf(groundNet, StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Keeps components whose type parameter equals the SMPS type key, ignoring case.
        /// Components without that parameter are skipped.
        /// </summary>
        private IList<IComponentDataModel> TryDetectSMPSVRM(IList<IComponentDataModel> vrmComponents, HashSet<string> groundNets)
        {
            var result = new List<IComponentDataModel>();

            foreach (var component in vrmComponents)
            {
                if (component.Parameters.ContainsKey(ComponentTypeKey) && string.Equals(component.Parameters[ComponentTypeKey], SmpsComponentTypeKey, 
                    StringComparison.InvariantCultureIgnoreCase))
                {
                    result.Add(component);
                }
            }

            return result;
        }

        /// <summary>
        /// A component counts as a sense VRM when its type parameter equals the sense key. Failing
        /// that, it also counts when any named pin contains one of the feedback pin-name fragments,
        /// compared case-insensitively.
        /// </summary>
        private IList<IComponentDataModel> TryDetectSenseVRM(IPDNADocument document, IList<IComponentDataModel> vrmComponents)
        {
            var result = new List<IComponentDataModel>();

            foreach (var component in vrmComponents)
            {
                if (component.Parameters.ContainsKey(ComponentTypeKey) && string.Equals(component.Parameters[ComponentTypeKey], SenseComponentTypeKey, 
                    StringComparison.InvariantCultureIgnoreCase))
                {
                    result.Add(component);
                }
                else
                {
                    foreach (var pinName in FeedbackPinNames)
                    {
                        // Pins with null or empty names are filtered out before IndexOf so they
                        // cannot throw.
                        if (component.Pins.Where(p=>!string.IsNullOrEmpty(p.Name)).Any(p => p.Name.IndexOf(pinName, StringComparison.OrdinalIgnoreCase) >= 0))
                        {
                            result.Add(component);
                            // Stops after the first matching fragment so a component is added at
                            // most once.
                            break;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Merges source into the bucket for deviceType. A new bucket stores the source list object
        /// itself, so a later AddRange on that bucket also grows the caller's list.
        /// </summary>
        private void AddTypedComponents(Dictionary<DeviceType, IList<IComponentDataModel>> target, 
            IList<IComponentDataModel> source, DeviceType deviceType, IList<IComponentDataModel> allComponents = null)
        {
            if (target.ContainsKey(deviceType))
            {
                target[deviceType].AddRange(source);
            }
            else
            {
                target.Add(deviceType, source);
            }

            // When allComponents is given, the filed components are removed from it, so that list
            // keeps only those not yet given a type. Remove drops only the first occurrence of
            // each component.
            if (allComponents != null)
            {
                foreach (var component in source)
                {
                    allComponents.Remove(component);
                }
            }
        }

        /// <summary>
        /// Keeps components whose type parameter equals the VRM type key, ignoring case.
        /// </summary>
        private IList<IComponentDataModel> TryDetectLinearVRM(IEnumerable<IComponentDataModel> vrmComponents, HashSet<string> powerNExtendedNets)
        {
            var result = new List<IComponentDataModel>();

            foreach (var component in vrmComponents)
            {
                if (component.Parameters.ContainsKey(ComponentTypeKey) && string.Equals(component.Parameters[ComponentTypeKey], VrmComponentTypeKey,
                    StringComparison.InvariantCultureIgnoreCase))
                {
                    result.Add(component);
                }
            }

            return result;
        }

        /// <summary>
        /// A power component becomes a VRM candidate by the first of three tests that passes. The
        /// first is pins on at least two distinct nets from the power set, such as one pin on 5V
        /// and one on 3V3. The second is a VRM keyword in its description. The third is a pin count
        /// strictly between 2 and VrmPinsCount.
        /// </summary>
        private IList<IComponentDataModel> TryDetectVrmComponents(IPDNADocument document, IList<IComponentDataModel> powerComponents, HashSet<string> powerNExtendedNets)
        {
            var result = new List<IComponentDataModel>();
            var projectDic = new Dictionary<string, HashSet<string>>();

            foreach (var component in powerComponents)
            {
                // Distinct here uses the default ordinal comparer, so two names differing only in
                // case count as two nets.
                if (component.Pins.Where(x => powerNExtendedNets.Contains(x.NetName)).ToList().Select(x => x.NetName).Distinct().Count() >= 2)
                {
                    result.Add(component);
                }
                else if (ContainsSpecificComponentDescription(document, component))
                {
                    result.Add(component);
                }
                else if(component.Pins.Count() > 2 && component.Pins.Count() < VrmPinsCount)
                {
                    result.Add(component);
                }
                else if (!string.IsNullOrEmpty(component.VaultGuid) && !string.IsNullOrEmpty(component.ItemGuid))
                {
                    if (!projectDic.ContainsKey(component.VaultGuid))
                    {
                        projectDic.Add(component.VaultGuid, new HashSet<string>());
                    }
                    projectDic[component.VaultGuid].Add(component.ItemGuid);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns true when the description contains any configured VRM keyword, ignoring case. It
        /// returns false for an empty or null description or an empty keyword list.
        /// </summary>
        private bool ContainsSpecificComponentDescription(IPDNADocument document, IComponentDataModel component)
        {
            foreach (var keyWord in document.AutoRecognitionSettings.VRMKeywords)
            {
                if (!string.IsNullOrEmpty(component.Description) && component.Description.IndexOf(keyWord, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Picks source components either by their type parameter or by a designator that matches
        /// the connector designator pattern from the settings.
        /// </summary>
        private IList<IComponentDataModel> TryDetectSourceComponent(IAutoRecognitionSettings settings, IList<IComponentDataModel> powerComponents)
        {
            var result = new List<IComponentDataModel>();
            var projectDic = new Dictionary<string, HashSet<string>>();
            string searchPattern = GetSearchExpression(settings.DefaultConnectorsDesignators);
            foreach (var component in powerComponents)
            {
                // Because && binds tighter than ||, the pattern match alone is enough; the
                // parameter test is (has key && equals source key).
                if (component.Parameters.ContainsKey(ComponentTypeKey) && string.Equals(component.Parameters[ComponentTypeKey], SourceComponentTypeKey,
                    StringComparison.CurrentCultureIgnoreCase) || Regex.IsMatch(component.Designator, searchPattern,
                    RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace))
                {
                    result.Add(component);
                }
                else if(!string.IsNullOrEmpty(component.VaultGuid) && !string.IsNullOrEmpty(component.ItemGuid))
                {
                    if (!projectDic.ContainsKey(component.VaultGuid))
                    {
                        projectDic.Add(component.VaultGuid, new HashSet<string>());
                    }
                    projectDic[component.VaultGuid].Add(component.ItemGuid);
                }
            }

            return result;
        }

        /// <summary>
        /// Keeps components with at least one pin on a power or extended power net and at least one
        /// pin on a ground net. Both can be the same pin only if a net is in both sets.
        /// </summary>
        private IList<IComponentDataModel> TryDetectPowerComponents(IList<IComponentDataModel> componentsToRecognize,
            HashSet<string> powerNExtendedNets, HashSet<string> groundNets)
        {
            var result = new List<IComponentDataModel>();

            foreach (var component in componentsToRecognize)
            {
                if (component.Pins.Any(p=>powerNExtendedNets.Contains(p.NetName)))
                {
                    if (component.Pins.Any(p => groundNets.Contains(p.NetName)))
                    {
                        result.Add(component);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Keeps components whose designator matches the custom series pattern and that touch at
        /// least one net in nets. With directConnection the component must join exactly two
        /// distinct nets; otherwise it needs two or more.
        /// </summary>
        private IList<IComponentDataModel> TryDetectSeriesElements(IAutoRecognitionSettings settings,
            IList<IComponentDataModel> components, HashSet<string> nets, bool directConnection = false)
        {
            var result = new List<IComponentDataModel>();

            // A null expression is replaced here because Regex.IsMatch throws on a null pattern.
            string searchPattern = GetSearchExpression(settings.CustomSeriesDesignators) ?? "";

            foreach (var component in components)
            {
                // Nets are compared ignoring case. Pins on A, a and B therefore count as 2 nets,
                // and such a part passes the directConnection test.
                var pinsCount = component.Pins.Select(x => x.NetName).Distinct(StringComparer.InvariantCultureIgnoreCase).ToList().Count;
                if ((directConnection ? pinsCount == 2 : pinsCount >= 2) && Regex.IsMatch(component.Designator, searchPattern,
                    RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace))
                {
                    if (component.Pins.Any(p => nets.Contains(p.NetName)))
                    {
                        result.Add(component);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Creates one parameter value converter factory and reuses it for every net. Entries of
        /// AvailableNets that are not NetDataModel are skipped.
        /// </summary>
        private void TryDetectPowerNets(IPDNADocument document, Dictionary<string, RT_Workspace.INet> schNetsMap,
            Dictionary<string, HashSet<string>> netClassesMap, Dictionary<string, HashSet<string>> globalNetMap)
        {
            var factory = EDP.Utils.CreateEDMS_ParameterValueConvertorFactory();

            foreach (var net in document.AvailableNets.OfType<NetDataModel>())
            {
                // IdentifyPowerNet runs first and may already set NominalVoltage from the net
                // name. In that case IdentifyPowerNetVoltage keeps that value unless a PCB rule or
                // a positive schematic voltage comes first.
                IdentifyPowerNet(document, net, schNetsMap, factory, globalNetMap);
                IdentifyPowerNetVoltage(document,net, schNetsMap, netClassesMap, factory, globalNetMap);
            }
        }

        private void IdentifyPowerNetVoltage(IPDNADocument document, NetDataModel net, Dictionary<string, RT_Workspace.INet> schNetsMap,
            Dictionary<string, HashSet<string>> netClassesMap, Rt_EDMS.IParameterValueConvertorFactory factory, 
            Dictionary<string, HashSet<string>> globalNetMap)
        {
            double voltage;

            // The sources are tried in fixed precedence: a PCB supply-net rule first, then the
            // schematic supply-net parameter, then any voltage already set, and last the net name.
            // The first overwrites an existing NominalVoltage, the second only when it yields a
            // positive voltage, while name parsing only runs when no positive voltage is present.
            if (TryIdentifyByPcbNetTopology(net, netClassesMap, out voltage))
            {
                net.NominalVoltage = voltage;

                return;
            }

            // This path only confirms that the schematic marks the net as a supply net. The
            // voltage passed out stays 0, so a matched net falls through to the checks below.
            if (TryIdentifyBySchNetTopologyImpl(document.AutoRecognitionSettings, net, schNetsMap, out var schNet, out voltage) && voltage > 0)
            {
                net.NominalVoltage = voltage;

                return;
            }

            if (net.NominalVoltage > 0)
            {
                return;
            }

            // Name parsing runs only during startup detection or when UseNetName is on.
            if (isStartupDetection || document.AutoRecognitionSettings.UseNetName)
            {
                if (TryParseNetName(document,net.Name, factory, out voltage))
                {
                    net.NominalVoltage = voltage;
                }
                else if(globalNetMap.ContainsKey(net.Name))
                {
                    foreach (var subName in globalNetMap[net.Name])
                    {
                        if (TryParseNetName(document,subName, factory, out voltage))
                        {
                            net.NominalVoltage = voltage;

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collects every supply-net rule on the board and returns the voltage of the first rule
        /// whose scope covers the net. The rules are taken in ascending Priority order, so the
        /// lowest Priority value wins. Example: priority 1 scoped to InNet('VCC') at 3.3 and
        /// priority 2 scoped to All at 5 give VCC 3.3 and every other net 5.
        /// </summary>
        private bool TryIdentifyByPcbNetTopology(NetDataModel net, Dictionary<string, HashSet<string>> netClassesMap, out double voltage)
        {
            voltage = 0;

            var boardIterator = board.BoardIterator_Create();
            var supplyNets = new List<IPCB_RuleSupplyNets>();

            // The iterator is destroyed in finally so it is released even if reading a rule
            // throws.
            try
            {
                boardIterator.AddFilter_ObjectSet(new TObjectSet(TObjectId.eRuleObject));
                boardIterator.AddFilter_LayerSet(PCBConstant.V6AllLayersSet);

                boardIterator.AddFilter_Method(TIterationMethod.eProcessAll);

                var rule = boardIterator.FirstPCBObject();

                while (rule != null)
                {
                    // Skips non-rule objects and rules of other kinds. The iterator advances
                    // before continue so the loop cannot spin on the same object.
                    if (!(rule is IPCB_Rule item) || item.GetState_RuleKind() != TRuleKind.eRule_SupplyNets)
                    {
                        rule = boardIterator.NextPCBObject();

                        continue;
                    }

                    supplyNets.Add((IPCB_RuleSupplyNets)item);

                    rule = boardIterator.NextPCBObject();
                }
            }
            finally
            {
                board.BoardIterator_Destroy(ref boardIterator);
            }

            // OrderBy is stable, so rules with equal Priority keep the order the board iterator
            // returned them in.
            var orderedScopesPatterns = supplyNets.OrderBy(x => x.Priority());

            foreach (var scopePattern in orderedScopesPatterns)
            {
                var expression = scopePattern.GetState_Scope1Expression();

                bool isClass = false;
                var scopeName = GetScopeFromRuleExpression(expression, out isClass);

                // A scope equal to AllKey matches every net, regardless of isClass.
                if (scopeName.Equals(AllKey, StringComparison.CurrentCultureIgnoreCase))
                {
                    voltage = scopePattern.GetState_Voltage();

                    return true;
                }

                if (isClass)
                {
                    // Class scopes are resolved through netClassesMap, so a class missing from the
                    // map never matches.
                    if (netClassesMap.ContainsKey(scopeName) && netClassesMap[scopeName].Contains(net.Name))
                    {
                        voltage = scopePattern.GetState_Voltage();

                        return true;
                    }
                }
                else
                {
                    // A plain net scope matches the net name ignoring case under the current
                    // culture.
                    if (string.Equals(net.Name, scopeName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        voltage = scopePattern.GetState_Voltage();

                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Maps each PCB net class name to its member net names. Classes of other member kinds are
        /// ignored, and classes sharing a name are merged into one set.
        /// </summary>
        private Dictionary<string, HashSet<string>> GetNetClassesToNetMap(IPDNADocument document)
        {
            var result = new Dictionary<string, HashSet<string>>();

            var boardIterator = board.BoardIterator_Create();

            try
            {
                boardIterator.AddFilter_ObjectSet(new TObjectSet(TObjectId.eClassObject));
                boardIterator.AddFilter_AllLayers();

                var objClass = boardIterator.FirstPCBObject();

                while (objClass != null)
                {
                    if (objClass is IPCB_ObjectClass2 item)
                    {
                        var name = item.GetState_Name();
                        if (item.GetState_MemberKind() == TClassMemberKind.eClassMemberKind_Net)
                        {
                            if (!result.ContainsKey(name))
                            {
                                result.Add(name, new HashSet<string>());
                            }

                            var membersCount = item.GetState_MembersCount();

                            for (int i = 0; i < membersCount; i++)
                            {
                                result[name].Add(item.GetState_MemberName(i));
                            }

                            // This is an ordinal, case-sensitive comparison. The class named
                            // AllNetsKey also receives every net in the document, so it covers
                            // nets even when the board stores no members for it.
                            if (string.Equals(name, AllNetsKey))
                            {
                                foreach (var netName in document.AvailableNets.Select(x=>x.Name))
                                {
                                    result[name].Add(netName);
                                }
                            }
                        }
                    }

                    objClass = boardIterator.NextPCBObject();
                }
            }
            finally
            {
                board.BoardIterator_Destroy(ref boardIterator);
            }

            return result;
        }

        /// <summary>
        /// Converts input expression to a output value.
        /// </summary>
        private string GetScopeFromRuleExpression(string expression, out bool isClass)
        {
            // The four replacements drop whitespace just inside and just outside the ('...')
            // wrapper. For example, InNet ( 'VCC' ) becomes InNet('VCC').
            isClass = false;
            var reg1 = Regex.Replace(expression, @"\(\s+\'", "(\'");
            var reg2 = Regex.Replace(reg1, @"\'\s+\)", "\')");
            var reg3 = Regex.Replace(reg2, @"\s+\(\'", "(\'");
            var reg4 = Regex.Replace(reg3, @"\'\)\s+", "\')");

            // The class test ignores case and matches InNetClass anywhere in the expression.
            if (reg4.IndexOf("InNetClass",StringComparison.CurrentCultureIgnoreCase) >= 0)
            {
                isClass = true;
            }

            // Strips the InNetClass( and InNet(' prefixes and the ') suffix, which are matched
            // case-sensitively. InNet('VCC') yields VCC.
            return Regex.Replace(Regex.Replace(Regex.Replace(reg4, @"InNetClass\(", string.Empty), @"InNet\(\'", string.Empty), @"\'\)", string.Empty);
        }

        /// <summary>
        /// Builds a case-insensitive map from schematic net name to net across the given documents,
        /// keeping the first document's net when names repeat. For each kept net it also records,
        /// in globalNamesMap, the local name under its flattened-project global name when the two
        /// names differ.
        /// </summary>
        private Dictionary<string, RT_Workspace.INet> GetAvailableSchNets(RT_Workspace.IProject project, IEnumerable<RT_Workspace.IDocument> schDocuments, 
            Dictionary<string, HashSet<string>> globalNamesMap)
        {
            var result = new Dictionary<string, RT_Workspace.INet>(StringComparer.InvariantCultureIgnoreCase);
            // With no project there is no flattened document, so the ?. call below yields null and
            // no global names are recorded.
            var flattenedDocument = project != null ? project.DM_DocumentFlattened() : null;

            foreach (var schDocument in schDocuments)
            {
                var netsCount = schDocument.DM_NetCount();

                for (int i = 0; i < netsCount; i++)
                {
                    var net = schDocument.DM_Nets(i);
                    var netName = net.DM_NetName();

                    // A name seen again in a later document is ignored, including its lines.
                    if (!result.ContainsKey(netName))
                    {
                        result.Add(netName, net);

                        var linesCount = net.DM_LineCount();

                        for (int j = 0; j < linesCount; j++)
                        {
                            var line = net.DM_Lines(j);
                            var lineHandle = line.DM_SchHandle();

                            // Lines without a schematic handle cannot be looked up in the
                            // flattened document and are skipped.
                            if (!string.IsNullOrEmpty(lineHandle))
                            {
                                var netPrototype = flattenedDocument?.DM_GetNetProperties(lineHandle);

                                if (netPrototype != null)
                                {
                                    var globalName = netPrototype.GetGlobalName();
                                    if (!string.IsNullOrEmpty(globalName) && !string.Equals(globalName, netName, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        if (!globalNamesMap.ContainsKey(globalName))
                                        {
                                            globalNamesMap.Add(globalName, new HashSet<string>(StringComparer.InvariantCultureIgnoreCase));
                                        }

                                        globalNamesMap[globalName].Add(netName);
                                    }

                                    // Only the first line that resolves to net properties is used,
                                    // whether or not its global name was recorded.
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        ///  Defines the set of DC power nets.
        /// </summary>
        private void IdentifyPowerNet(IPDNADocument document, NetDataModel net, Dictionary<string, RT_Workspace.INet> schNetsMap, Rt_EDMS.IParameterValueConvertorFactory factory,
            Dictionary<string, HashSet<string>> globalNamesMap)
        {
            // The checks run from the schematic to the name, and the first hit sets IsDcNet and
            // returns. When nothing matches, IsDcNet is left as it was, not reset to false.
            if (TryIdentifyBySchNetTopology(document.AutoRecognitionSettings, net, schNetsMap))
            {
                net.IsDcNet = true;

                return;
            }

            if (TryIdentifyByCommonVoltageName(net.Name))
            {
                net.IsDcNet = true;

                return;
            }

            if (isStartupDetection || document.AutoRecognitionSettings.UseNetName)
            {
                // A name that parses also supplies NominalVoltage, which IdentifyPowerNetVoltage
                // later keeps unless a PCB rule or a positive schematic voltage applies.
                if (TryParseNetName(document,net.Name, factory, out var voltage))
                {
                    net.IsDcNet = true;
                    net.NominalVoltage = voltage;

                    return;
                }
                else
                {
                    // Falls back to the local names recorded under this net's global name,
                    // stopping at the first that parses.
                    if (globalNamesMap.ContainsKey(net.Name))
                    {
                        foreach (var subName in globalNamesMap[net.Name])
                        {
                            if (TryParseNetName(document, subName, factory, out voltage))
                            {
                                net.IsDcNet = true;
                                net.NominalVoltage = voltage;

                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A case-insensitive substring test against each common voltage bus name.
        /// </summary>
        private bool TryIdentifyByCommonVoltageName(string netName)
        {
            foreach (var netNamePart in Consts.CommonVoltageBusNames)
            {
                if (netName.IndexOf(netNamePart, StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true when the schematic net's parameter named Rule, ignoring case, contains
        /// SupplyNetRuleName. The voltage output is always 0 here.
        /// </summary>
        private bool TryIdentifyBySchNetTopologyImpl(IAutoRecognitionSettings settings, NetDataModel net, Dictionary<string, RT_Workspace.INet> schNetsMap, out RT_Workspace.INet schNet, out double voltage)
        {
            voltage = 0;
            schNet = null;
            if (schNetsMap.ContainsKey(net.Name))
            {
                // schNet is set only when this gate passes, so callers that read schNet see null
                // otherwise.
                if (isStartupDetection || settings.UseSupplyNet)
                {
                    schNet = schNetsMap[net.Name];
                    var paramsCount = schNet.DM_ParameterCount();

                    for (int j = 0; j < paramsCount; j++)
                    {
                        var parameter = schNet.DM_Parameters(j);
                        if (string.Equals(parameter.DM_Name(), "Rule", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // The ?. together with == true treats a null parameter value as no
                            // match instead of throwing.
                            if (parameter.DM_Value()?.Contains(SupplyNetRuleName) == true)
                            {
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// A net counts as supply when its schematic Rule parameter marks it so, or when it carries
        /// at least one power object.
        /// </summary>
        private bool TryIdentifyBySchNetTopology(IAutoRecognitionSettings settings, NetDataModel net, Dictionary<string, RT_Workspace.INet> schNetsMap)
        {
            if (TryIdentifyBySchNetTopologyImpl(settings, net, schNetsMap, out var schNet, out double voltage))
            {
                return true;
            }

            // schNet is non-null only when the supply-net lookup ran, so the power-port check also
            // needs startup detection or UseSupplyNet, as well as UsePowerPort.
            if (schNet != null)
            {
                if (isStartupDetection || settings.UsePowerPort)
                {
                    if (schNet.DM_PowerObjectCount() > 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
