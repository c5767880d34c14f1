/*
 * Models an imported board: its layer maps, nets, at most one design-rules document, and lookups
 * of footprints, pads and padstacks. Each Find method asks the Project once per name and keeps the
 * answer in a per-board dictionary. A null answer is kept too, so a name that was not found is not
 * looked up again. GetUsedLayers first collects layers from the root container. It then replaces
 * each footprint layer with the board layers the layer maps assign to it, and logs a warning when
 * none match. Setting DesignRules also adds the rules document's log section to this board's
 * report.
 */
namespace CRLib.PCB
{
    using System.Collections.Generic;
    using System.Linq;
    using SDKImporter.Common;
    using SDKImporter.Zuken;
    using SDKImporter.Zuken.CR5000;

    internal class PCBBoard : PCBDocument
    {
        /// <summary>
        /// Each map translates footprint layers to board layers; GetUsedLayers tries every map in
        /// turn.
        /// </summary>
        private CRLayerMapList layerMaps = new CRLayerMapList();

        private PCBNetList nets = new PCBNetList();

        private PCBDesignRulesDocument designRules;

        /// <summary>
        /// The three caches below store whatever the Project returned, including null, keyed by
        /// name; a null name makes the dictionary lookup throw ArgumentNullException.
        /// </summary>
        private Dictionary<string, PCBFootprintPadstack> footprintPadstackCache =
            new Dictionary<string, PCBFootprintPadstack>();
        private Dictionary<string, PCBFootprintPad> footprintPadsCache = 
            new Dictionary<string, PCBFootprintPad>();
        private Dictionary<string, PCBFootprint> footprintCache = new Dictionary<string, PCBFootprint>();

        /// <summary>
        /// Total count of conductive layers in board
        /// </summary>
        public int? NumberOfConductorLayer { get; set; }

        /// <summary>
        /// [OPTIONAL]
        /// </summary>
        public string PadstackGroup { get; set; }
            
        public CRLayerMapList LayerMaps => layerMaps;

        /// <summary>
        /// [OPTIONAL]
        /// ON - (Drill information) is available
        /// </summary>
        public bool? OutComponentValid { get; set; }

        /// <summary>
        /// [OPTIONAL]
        /// </summary>
        public bool? IsPanel { get; set; }

        public PCBNetList Nets => nets;

        /// <summary>
        /// [OPTIONAL]
        /// </summary>
        public PCBDesignRulesDocument DesignRules
        {
            get => designRules;
            set
            {
                // Design rules can be assigned once only; any second assignment throws, even with
                // the same object.
                if (designRules != null)
                    throw new ImporterException("Design rules already defined.");
                designRules = value;
                // Adding the rules document's section makes its log messages part of this board's
                // report.
                LogReport.AddSection(designRules.LogSection);
            }

        }

        public PCBBoard(Project project, string srcFileName, RT_Importer.ILogReportOption reportOptions)
            : base(project, srcFileName, reportOptions)
        {
        }

        public override bool CanImport() => true;

        public PCBBoardLayer FindBoardLayerByFullName(string fullName)
        {
            // Returns null when no layer has that name; a layer of another type makes the cast
            // throw InvalidCastException.
            var ret = FindLayerByFullName(fullName);
            if (ret != null)
                return (PCBBoardLayer)ret;
            return null;
        }

        public PCBBoardLayer GetBoardLayerByFullName(string fullName)
        {
            // GetLayerByFullName throws ZukenException for an unknown name, so this throws instead
            // of returning null.
            return (PCBBoardLayer)GetLayerByFullName(fullName);
        }

        public PCBFootprintPadstack FindFootprintPadstack(string name)
        {
            if(!footprintPadstackCache.TryGetValue(
                name, out PCBFootprintPadstack footprintPadstack))
            {
                // The Project lookup's extra out value is discarded; only the padstack itself is
                // cached.
                footprintPadstack = Project.FindFootprintPadstack(
                    name, this, out _);
                footprintPadstackCache.Add(name, footprintPadstack);
            }
            return footprintPadstack;
        }
        
        public IEnumerable<PCBFootprintPadstack> GetUsedFootprintPadstacks()
        {
            // Keyed by padstack name, so a padstack placed many times is returned once; a later
            // placement with the same name overwrites the earlier entry.
            Dictionary<string, PCBFootprintPadstack> used_footprintPadstacks = 
                new Dictionary<string, PCBFootprintPadstack>();
            
            foreach (var primitive in Container.Primitives.OfType<PCBBoardPadstack>()){
                if (primitive.FootprintPadstack == null){ 
                    continue;
                }
                // Only placements on a system layer of type PADSTACK count; placements with no
                // resolved footprint padstack were skipped above.
                if(primitive.Layer is PCBSystemLayer systemLayer && systemLayer.LayerType == SystemLayerType.PADSTACK){
                    used_footprintPadstacks[primitive.FootprintPadstack.Name] = primitive.FootprintPadstack;
                }
            }
            
            return used_footprintPadstacks.Values;
        }

        public PCBFootprintPad FindFootprintPad(string name){
            if(!footprintPadsCache.TryGetValue(
                name, out PCBFootprintPad footprintPad))
            {
                footprintPad = Project.FindFootprintPad(
                    name, this);
                footprintPadsCache.Add(name, footprintPad);
            }
            return footprintPad;
        }

        public PCBFootprint FindFootprint(string name)
        {
            if(!footprintCache.TryGetValue(
                name, out PCBFootprint footprint))
            {
                footprint = Project.FindFootprint(
                    name, this);
                footprintCache.Add(name, footprint);
            }
            return footprint;
        }
        
        public override void GetUsedLayers(HashSet<PCBLayer> layers){
            base.GetUsedLayers(layers);
            
            // The footprint layers are copied to a list first because the loop adds to and removes
            // from the set; changing a HashSet while enumerating it throws
            // InvalidOperationException.
            var footprintLayers = layers.OfType<PCBFootprintLayer>().ToList();
            foreach(var footprintLayer in footprintLayers){
                var boardLayers = new HashSet<PCBLayer>();
                
                // A footprint layer may map to several board layers. For example, two maps that
                // each give a different board layer add both of them.
                foreach(var layerMap in LayerMaps){
                    var boardLayer = layerMap.BoardLayerByFootLayer(footprintLayer);
                    if(boardLayer != null){
                        boardLayers.Add(boardLayer);
                    }
                }
                
                if(boardLayers.Any()){
                    layers.UnionWith(boardLayers);
                } else {
                    LogWarning(string.Format("Cannot found in mapping any board layer for correspondence footprint layer: {0}.", footprintLayer));
                }
                // The footprint layer is removed whether or not it was mapped, so no footprint
                // layer is left in the result.
                layers.Remove(footprintLayer);
            }
        }
    }
} // namespace CRLib.PCB
