/*
 * Holds the auto-recognition settings: three switches that default to true and seven string lists
 * seeded with copies of the defaults in Consts.AutoRecognition. Each list lives in one private
 * List that is exposed twice. The interface sees it as a read-only IReadOnlyList, and the JSON
 * serializer fills it through a mutable IList. The explicit interface properties are marked
 * JsonIgnore, so only the IList form is written and read. Before deserialization the lists are
 * emptied, so loaded entries replace the defaults instead of being appended after them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.Helpers;

namespace PDNAnalyzer.DataModel
{
    class AutoRecognitionSettings : IAutoRecognitionSettings
    {
        /// <summary>
        /// Each list is created once in the constructor and never replaced. Both property views
        /// hand out this same instance, so edits made through the IList are visible to interface
        /// readers.
        /// </summary>
        private readonly List<string> netNameMasks;
        private readonly List<string> resistorDesignators;
        private readonly List<string> defaultConnectorsDesignators;
        private readonly List<string> capacitors;
        private readonly List<string> inductorsDesignators;
        private readonly List<string> customSeriesDesignators;
        private readonly List<string> vrmkeywords;

        public AutoRecognitionSettings()
        {
            UsePowerPort = true;
            UseSupplyNet = true;
            UseNetName = true;
            // ToList copies the defaults, so adding or clearing entries here leaves the shared
            // default collections unchanged.
            netNameMasks = Consts.AutoRecognition.NetNameMasks.ToList();
            resistorDesignators = Consts.AutoRecognition.ResistorDesignators.ToList();
            defaultConnectorsDesignators = Consts.AutoRecognition.DefaultConnectorsDesignators.ToList();
            capacitors = Consts.AutoRecognition.CapacitorsDesignators.ToList();
            inductorsDesignators = Consts.AutoRecognition.InductorsDesignators.ToList();
            customSeriesDesignators = Consts.AutoRecognition.CustomSeriesDesignators.ToList();
            vrmkeywords = Consts.AutoRecognition.VRMKeywords.ToList();
        }

        /// <summary>
        /// Runs after the constructor has seeded the defaults and before stored values are applied.
        /// A list missing from the file therefore ends up empty, not back at its defaults.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            netNameMasks.Clear();
            resistorDesignators.Clear();
            defaultConnectorsDesignators.Clear();
            capacitors.Clear();
            inductorsDesignators.Clear();
            customSeriesDesignators.Clear();
            vrmkeywords.Clear();
        }

        public bool UsePowerPort { get; internal set; }

        public bool UseSupplyNet { get; internal set; }

        public bool UseNetName { get; internal set; }

        [JsonIgnore]
        IReadOnlyList<string> IAutoRecognitionSettings.NetNameMasks => netNameMasks;

        /// <summary>
        /// Getter-only list: serialisers must add to the existing list, which is cleared of its
        /// defaults before entries from file are added.
        /// </summary>
        public IList<string> NetNameMasks => netNameMasks;

        [JsonIgnore]
        IReadOnlyList<string> IAutoRecognitionSettings.ResistorDesignators => resistorDesignators;

        public IList<string> ResistorDesignators => resistorDesignators;

        [JsonIgnore]
        IReadOnlyList<string> IAutoRecognitionSettings.DefaultConnectorsDesignators => defaultConnectorsDesignators;

        public IList<string> DefaultConnectorsDesignators => defaultConnectorsDesignators;

        [JsonIgnore]
        IReadOnlyList<string> IAutoRecognitionSettings.Capacitors => capacitors;

        public IList<string> Capacitors => capacitors;

        [JsonIgnore]
        IReadOnlyList<string> IAutoRecognitionSettings.InductorsDesignators => inductorsDesignators;

        public IList<string> InductorsDesignators => inductorsDesignators;

        [JsonIgnore]
        IReadOnlyList<string> IAutoRecognitionSettings.CustomSeriesDesignators => customSeriesDesignators;

        public IList<string> CustomSeriesDesignators => customSeriesDesignators;

        [JsonIgnore]
        IReadOnlyList<string> IAutoRecognitionSettings.VRMKeywords => vrmkeywords;

        public IList<string> VRMKeywords => vrmkeywords;
    }
}
