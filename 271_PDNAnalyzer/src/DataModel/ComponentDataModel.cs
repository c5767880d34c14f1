/*
 * Models one board component: identity and library fields, a parameter table, a location and its
 * pins. Pins are held twice, in insertion order in a list and grouped by net name in a
 * case-insensitive map. AddPin, RemovePin and PinsClear are the only methods here that change
 * either store, so the two views stay in step only when callers go through them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PDNAnalyzer.Contracts.DataModel;

namespace PDNAnalyzer.DataModel
{
    internal class ComponentDataModel : IComponentDataModel
    {
        private readonly List<IPinDataModel> pins = new List<IPinDataModel>();
        /// <summary>
        /// Parameter names are matched ignoring case with invariant culture, so "Tolerance" and
        /// "TOLERANCE" address one entry.
        /// </summary>
        private readonly Dictionary<string, string> parameters = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Buckets are List instances exposed through a read-only type, and AddPin and RemovePin
        /// cast them back to List to edit them.
        /// </summary>
        private readonly Dictionary<string, IReadOnlyList<IPinDataModel>> pinsMap = new Dictionary<string, IReadOnlyList<IPinDataModel>>(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// Defaults to a boxed LocationDataModel at (0, 0) until a constructor or SetLocation
        /// replaces it.
        /// </summary>
        private IPrimitiveLocationDataModel location = new LocationDataModel();

        public ComponentDataModel(string id, string designator, string description, string value)
        {
            Id = id;
            Designator = designator;
            Description = description;
            Value = value;
        }

        public ComponentDataModel(
            string id,
            string designator,
            string description,
            string value,
            IPrimitiveLocationDataModel location)
            : this(id, designator, description, value)
        {
            this.location = location;
        }

        public string Id { get; }

        public string SchUniqueId { get; set; }

        public IPrimitiveLocationDataModel Location => location;

        public string Designator { get; set; }

        public string Description { get; set; }

        public string DesignItemId { get; set; }

        public string VaultGuid { get; set; }

        public string ItemGuid { get; set; }

        public string RevisionGuid { get; set; }

        public string Value { get; set; }

        public string FootprintId { get; set; }

        public double Resistance { get; set; }

        public bool IsMissing { get; set; }

        public Dictionary<string, string> Parameters => parameters;

        IReadOnlyDictionary<string, string> IComponentDataModel.Parameters => parameters;

        IEnumerable<IDatasheetInfoDataModel> IComponentDataModel.Datasheets => Datasheets;

        public IList<IDatasheetInfoDataModel> Datasheets { get; set; }

        IEnumerable<IPinDataModel> IComponentDataModel.Pins => this.pins;

        public IReadOnlyList<IPinDataModel> Pins => pins;

        public IReadOnlyDictionary<string, IReadOnlyList<IPinDataModel>> PinsMap => pinsMap;

        public int Port { get; set; }

        public void AddPin(IPinDataModel pin)
        {
            // Pins with no net name share the empty-string bucket, so a null NetName never becomes
            // a dictionary key.
            var key = pin.NetName ?? string.Empty;
            if (!pinsMap.ContainsKey(key))
            {
                pinsMap.Add(key, (new List<IPinDataModel>()));
            }

            ((List<IPinDataModel>)pinsMap[key]).Add(pin);

            pins.Add(pin);
        }

        public void AddPinsRange(IEnumerable<IPinDataModel> pins)
        {
            foreach (var pin in pins)
            {
                AddPin(pin);
            }
        }

        public void RemovePin(IPinDataModel pin)
        {
            // The bucket is found from the pin's current NetName, so the name must not change
            // between AddPin and RemovePin, or the pin stays in its old bucket. A bucket that
            // becomes empty is left in the map.
            var key = pin.NetName ?? string.Empty;
            if (pinsMap.ContainsKey(key))
            {
                ((List<IPinDataModel>)pinsMap[key]).Remove(pin);
            }

            pins.Remove(pin);
        }

        public void PinsClear()
        {
            pinsMap.Clear();
            pins.Clear();
        }

        /// <summary>
        /// Distinct uses the default case-sensitive comparer, so "VCC" and "vcc" are both listed
        /// here, although PinsMap groups them under one key.
        /// </summary>
        public IEnumerable<string> ConnectedNets => pins.Where(x => !string.IsNullOrEmpty(x.NetName)).Select(x => x.NetName).Distinct();

        public void SetLocation(IPrimitiveLocationDataModel primLocation)
        {
            location = primLocation;
        }

        public override string ToString()
        {
            // For example, designator U1, DesignItemId X and three pins give "U1 X (3)".
            return $"{Designator} {DesignItemId} ({pins.Count})";
        }
    }
}
