/*
 * Compares two PCB documents, or two object lists, and builds a tree of differences from per-kind
 * comparers. A public compare entry point takes each board, records the first board's origin in
 * the shared context, and gathers substack, layer, pad and component differences under one "Board"
 * difference. Each section goes through CompareObjects, which pairs the objects from both sides
 * with a matcher and asks the comparer registered for that object kind to compare each pair.
 * Comparers are created on the first kind lookup, skipping kinds the options ignore. String
 * options set the length unit, the parameter-check switch and the properties, layer kinds and
 * objects to ignore.
 */
using TeldeZa.Contracts;
using TeldeZa.Contracts.Differences;
using TeldeZa.Contracts.Implementation;
using TeldeZa.Helpers;
using TeldeZa.Contracts.Matching;
using TeldeZa.PcbObjectModel.Context;
using RT_Comparison.Interfaces;
using System.Runtime.InteropServices;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TeldeZa.PcbObjectModel.Comparison
{
    internal class Comparer : ComparerBase, ICMP_ObjectModelComparer, IValueConvertersProvider
    {
        /// <summary>
        /// Stored in the shared context rather than here, so every comparer built with that context
        /// sees the same unit.
        /// </summary>
        public LengthUnit LengthUnit { get => context.LengthUnit; set => context.LengthUnit = value; }
        public bool SkipComponentParametersCheck { get; set; }

        #region Registering Comparers

        /// <summary>
        /// Runs on the first lookup while the dictionary is empty; it clears the dictionary first
        /// so a repeated call cannot hit the duplicate-kind exception.
        /// </summary>
        private void RegisterComparers()
        {
            registredComparers.Clear();
            RegisterComparer(new SubstackComparer<ICMP_SubStack>(this, context, true));
            RegisterComparer(new LayerComparer<ICMP_PhysicalLayer>(this, context, true));
            RegisterComparer(new PadComparer<ICMP_Pad>(this, context, true));
            RegisterComparer(new ComponentComparer<ICMP_Component>(this, context, true));
            // Must follow the registrations, since it only reaches comparers already in the
            // dictionary, and it takes the ignore lists in effect at this moment.
            SetPropertiesToIgnore();
        }

        private void SetPropertiesToIgnore()
        {
            // Only kinds that have an entry in PropertiesToIgnore are touched; the other comparers
            // keep their own settings.
            foreach (var kv in registredComparers)
            {
                if (PropertiesToIgnore.TryGetValue(kv.Key, out var properties))
                {
                    kv.Value.SetPropertiesToIgnore(properties);
                }
            }
        }
        
        /// <summary>
        /// Returns false when the kind is ignored by the options, true when the comparer was added,
        /// and throws if a comparer for the kind is already present.
        /// </summary>
        private bool RegisterComparer(IObjectComparer comparer)
        {
            // The kind is asked for with no object, so each comparer must report its kind without
            // needing an instance.
            var objKind = comparer.GetKind(null);
            // skip ignored kinds
            if (IsObjectKindIgnored(objKind))
            {
                return false;
            }
            if (registredComparers.ContainsKey(objKind))
            {
                throw new Exception("Comparer for object kind \"" + objKind + "\" already registred");
            }
            registredComparers.Add(objKind, comparer);
            return true;
        }

        #endregion

        private PcbObjectModelContext context = new PcbObjectModelContext();
        private Dictionary<string, IObjectComparer> registredComparers = new Dictionary<string, IObjectComparer>();
        private HashSet<TCMP_LayerKind> layerKindsToIgnore = new HashSet<TCMP_LayerKind>();
        /// <summary>
        /// Maps each name accepted by the IgnoreLayerKinds option to the layer kinds it stands for;
        /// "Dielectric" alone covers four kinds.
        /// </summary>
        private Dictionary<string, List<TCMP_LayerKind>> layerKindNames = new Dictionary<string, List<TCMP_LayerKind>>()
        {
            {"Pastemask", new List<TCMP_LayerKind>(){ TCMP_LayerKind.PasteMask} },
            {"Soldermask", new List<TCMP_LayerKind>(){ TCMP_LayerKind.SolderMask} },
            {"Silkscreen", new List<TCMP_LayerKind>(){ TCMP_LayerKind.SilkScreen} },
            {"Dielectric", new List<TCMP_LayerKind>(){ TCMP_LayerKind.Core, TCMP_LayerKind.Prepreg,
                TCMP_LayerKind.InnerDielectric, TCMP_LayerKind.Cover } },
            {"Copper", new List<TCMP_LayerKind>(){ TCMP_LayerKind.Conductive} }
        };

        public IObjectComparer GetComparerByObjectKind(string objectKind)
        {
            // Lazy registration lets options such as ignored objects be set before any comparer is
            // built.
            if (registredComparers.Count == 0)
            {
                RegisterComparers();
            }
            if (registredComparers.TryGetValue(objectKind, out var comparer))
            {
                return comparer;
            }
            // Callers get null for a kind that has no registered comparer, including ignored
            // kinds.
            return null;
        }

        public Contracts.Differences.ObjectDifference Compare(ICMP_Primitive obj1, ICMP_Primitive obj2)
        {
            // The kind comes from obj1, or from obj2 when obj1 is null, so a removed or added
            // object still finds its comparer. If both are null the kind is null and the
            // dictionary lookup throws ArgumentNullException.
            var objKind = obj1?.GetObjectKind() ?? obj2?.GetObjectKind();
            return GetComparerByObjectKind(objKind)?.Compare(obj1, obj2);
        }

        public Contracts.Differences.CollectionPropertyDifference CompareObjects<TObj>(IEnumerable<TObj> objList1, IEnumerable<TObj> objList2,
            string name = null) where TObj : class, ICMP_Object
        {
            // With both lists empty there is no element to take a kind from, so the section is
            // left out and null is returned.
            if (!objList1.Any() && !objList2.Any())
            {
                return null;
            }
            // The kind of every element is taken from the first element of whichever list has one,
            // so both lists are expected to hold a single kind.
            var objKind = (objList1.Any() ? objList1 : objList2).First().GetObjectKind();
            var comparer = GetComparerByObjectKind(objKind);
            if (comparer == null)
            {
                return null;
            }
            // The matcher uses the comparer's matching methods to pair objects across the two
            // lists.
            var matcher = new ObjectListsMatcher<TObj>(comparer.MatchingMethodsProvider);
            var match = matcher.Match(objList1, objList2);
            var propertyDiff = new CollectionPropertyDifference(name ?? objKind);
            foreach (var pair in match)
            {
                // A pair in which one side is null stands for an object present in only one list;
                // a null result means no difference and is not added.
                var diff = comparer.Compare(pair.Obj1, pair.Obj2);
                if (diff != null)
                {
                    propertyDiff.AddItem(diff);
                }
            }
            // Returned even when no pair produced a difference, so callers get an empty collection
            // rather than null in that case.
            return propertyDiff;
        }

        public CollectionPropertyDifference CompareSubstacks(ICMP_Board board1, ICMP_Board board2, IPcbObjectModelContext context)
        {
            var substacks1 = Helper.GetAllSubstacks(board1.GetLayerStack()).ToList();
            var substacks2 = Helper.GetAllSubstacks(board2.GetLayerStack()).ToList();
            return CompareObjects(substacks1, substacks2, "Substacks");
        }
        
        public CollectionPropertyDifference CompareLayers(ICMP_Board board1, ICMP_Board board2, IPcbObjectModelContext context)
        {
            // Physical layers whose kind was named in the IgnoreLayerKinds option are dropped from
            // both boards before matching.
            bool filter(ICMP_PhysicalLayer l) => !layerKindsToIgnore.Contains(l.GetLayerKind());
            var layers1 = Helper.GetAllPhysicalLayers(board1.GetLayerStack(), filter).ToList();
            var layers2 = Helper.GetAllPhysicalLayers(board2.GetLayerStack(), filter).ToList();
            return CompareObjects(layers1, layers2, "Layers");
        }
        
        public CollectionPropertyDifference CompareComponents(ICMP_Board board1, ICMP_Board board2, IPcbObjectModelContext context)
        {
            var components1 = Helper.GetBoardObjects(board1, "Component").ToList();
            var components2 = Helper.GetBoardObjects(board2, "Component").ToList();
            return CompareObjects(components1, components2, "Components");
        }
        
        public CollectionPropertyDifference ComparePads(ICMP_Board board1, ICMP_Board board2, IPcbObjectModelContext context)
        {
            var pads1 = Helper.GetBoardObjects(board1, "Pad").ToList();
            var pads2 = Helper.GetBoardObjects(board2, "Pad").ToList();
            return CompareObjects(pads1, pads2, "Pads");
        }

        #region ICMP_ObjectModelComparer implementation

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_DocumentChanges Compare([MarshalAs(UnmanagedType.Interface)] ICMP_Document argDocument1,
            [MarshalAs(UnmanagedType.Interface)] ICMP_Document argDocument2)
        {
            // A document that is not a PCB document, or has no board, gives null here and leads to
            // the exception below.
            var board1 = (argDocument1 as ICMP_PCBDocument)?.GetBoard();
            var board2 = (argDocument2 as ICMP_PCBDocument)?.GetBoard();
            if (board1 == null || board2 == null)
            {
                throw new ArgumentNullException("You should pass PCB object model documents to this compare function");
            }
            // The origin comes from the first board only and is stored in the context before any
            // comparison that reads it.
            context.OriginX = board1.GetOrigin().X;
            context.OriginY = board1.GetOrigin().Y;
            var documentChanges = new DocumentChanges(argDocument1.GetSourcePath(), argDocument2.GetSourcePath(), "PCB Object Model Document", null, null);
            var boardDifference = new Contracts.Differences.ObjectDifference("Board", null, argDocument1.GetSourcePath(), null, "Board");
            // Sections are added in the order substacks, layers, pads, components, and a section
            // that returned null is left out.
            boardDifference.PropertyDifferences.AddIfNotNull(CompareSubstacks(board1, board2, context));
            boardDifference.PropertyDifferences.AddIfNotNull(CompareLayers(board1, board2, context));
            boardDifference.PropertyDifferences.AddIfNotNull(ComparePads(board1, board2, context));
            boardDifference.PropertyDifferences.AddIfNotNull(CompareComponents(board1, board2, context));
            documentChanges.SetDifferences(boardDifference);
            return documentChanges;
        }

        /// <summary>
        /// No value converters are offered for any type.
        /// </summary>
        public IValueConverter<T> GetConverter<T>() => null;

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_ObjectDifference CompareObjects([In, MarshalAs(UnmanagedType.Interface)]
            ICMP_ObjectList argObjectList1, [In, MarshalAs(UnmanagedType.Interface)] ICMP_ObjectList argObjectList2)
        {
            if (argObjectList1 == null || argObjectList2 == null)
            {
                throw new ArgumentNullException("Object lists cannot be null");
            }
            // The difference is named "Comparison result", since object lists have no board to
            // name it after.
            var boardDifference = new Contracts.Differences.ObjectDifference("Comparison result");
            // Both lists are wrapped as enumerables; the collection is named after the object kind
            // of the first element because no name is passed.
            boardDifference.PropertyDifferences.AddIfNotNull(CompareObjects(Helper.AsEnumerable(argObjectList1), Helper.AsEnumerable(argObjectList2)));
            return boardDifference;
        }

        #endregion

        #region Options

        private const string OptionLengthUnit = "LengthUnit";
        private const string OptionSkipComponentParametersCheck = "SkipComponentParametersCheck";
        private const string OptionIgnoreProperties = "IgnoreProperties";
        private const string OptionIgnoreLayerKinds = "IgnoreLayerKinds";
        private const string OptionIgnoreObjects = "IgnoreObjects";

        /// <summary>
        /// A name is reported as soon as any one of its kinds is ignored, so ignoring only Core
        /// would still print "Dielectric".
        /// </summary>
        private string GetLayerKindsToIgnoreString()
        {
            var names = new HashSet<string>();
            foreach (var pair in layerKindNames)
            {
                foreach (var kind in pair.Value)
                {
                    if (layerKindsToIgnore.Contains(kind))
                    {
                        names.Add(pair.Key);
                        break;
                    }
                }
            }
            // Names come out in the dictionary's enumeration order, for example "Soldermask,
            // Copper" after setting "copper, soldermask".
            return string.Join(", ", names);
        }

        private bool ParseLayerKindsToIgnoreString(string value)
        {
            // The previous setting is cleared before parsing, so a failed parse leaves no layer
            // kinds ignored.
            layerKindsToIgnore.Clear();
            // An empty or null value means ignore no layer kinds and counts as success.
            if (string.IsNullOrEmpty(value))
            {
                return true;
            }
            // Entries are trimmed and lowercased so the match is case-insensitive, e.g. "
            // SilkScreen , copper" becomes "silkscreen" and "copper".
            string[] names = value.Split(',')
                .Select(s => s.Trim().ToLowerInvariant())
                .ToArray();
            foreach (var pair in layerKindNames)
            {
                if (names.Contains(pair.Key.ToLowerInvariant()))
                {
                    layerKindsToIgnore.AddRange(pair.Value);
                }
            }
            // Unknown names are skipped; the call succeeds only if at least one known name
            // matched, so "foo" returns false with the set empty.
            return layerKindsToIgnore.Count > 0;
        }

        protected override string GetOptionInternal(string optionName)
        {
            switch (optionName)
            {
                case OptionLengthUnit:
                    return LengthUnit.ToString();
                case OptionSkipComponentParametersCheck:
                    return SkipComponentParametersCheck.ToString();
                case OptionIgnoreProperties:
                    return DiffHelper.GetPropertiesString(PropertiesToIgnore);
                case OptionIgnoreLayerKinds:
                    return GetLayerKindsToIgnoreString();
                case OptionIgnoreObjects:
                    return DiffHelper.GetObjectsString(ObjectsToIgnore);
            }
            // Unknown option names give null.
            return null;
        }

        protected override List<string> GetSupportedOptionNamesInternal()
        {
            return new List<string>() { OptionLengthUnit, OptionSkipComponentParametersCheck, OptionIgnoreProperties,
                OptionIgnoreLayerKinds, OptionIgnoreObjects };
        }

        protected override List<string> GetSupportedOptionValuesInternal()
        {
            // Entries line up by position with the option names returned above.
            return new List<string>() {
                $"{LengthUnit.Mils}|{LengthUnit.Millimeters}",
                $"{false}|{true}",
                $"Comma separated Object.Option names",
                $"Comma separated layer kind names (supported: " + string.Join(", ", layerKindNames.Keys) + ")",
                $"Comma separated Object names"
            };
        }

        /// <summary>
        /// Returns false for an unknown option name and for a value that does not parse, in which
        /// case the current value is kept for the length unit and the skip switch.
        /// </summary>
        protected override bool SetOptionInternal(string optionName, string value)
        {
            var result = false;
            switch (optionName)
            {
                case OptionLengthUnit:
                    if (Enum.TryParse<LengthUnit>(value, out var lengthUnit))
                    {
                        LengthUnit = lengthUnit;
                        result = true;
                    }
                    break;
                case OptionSkipComponentParametersCheck:
                    if (bool.TryParse(value, out var skipComponentParametersChecks))
                    {
                        SkipComponentParametersCheck = skipComponentParametersChecks;
                        result = true;
                    }
                    break;
                case OptionIgnoreProperties:
                    result = DiffHelper.ParsePropertiesString(PropertiesToIgnore, value);
                    break;
                case OptionIgnoreLayerKinds:
                    result = ParseLayerKindsToIgnoreString(value);
                    break;
                case OptionIgnoreObjects:
                    result = DiffHelper.ParseObjectsString(ObjectsToIgnore, value);
                    break;
            }
            return result;
        }

        #endregion
    }
}
