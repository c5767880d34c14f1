/*
 * Holds one layer's print settings on a page. These are its identity, type and names, a
 * PageLayerPrimitiveState for each kind of free and component primitive and for designators,
 * comments, polygons, dimensions and coordinates, and optional drill layer references and flags.
 * Page.Clone calls Clone here for every entry of its Layers list, so what Clone copies decides
 * what a cloned page keeps.
 */
namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Models.PagesAndLayers;

using System;
using Basic;

public class PageLayer : ICloneable
{
    public TV7_Layer LayerId { get; set; }
    public PageLayerType LayerType { get; set; }
    public string Name { get; set; }

    /// <summary>
    /// States for primitives not owned by a component; each has a ComponentPrimitives counterpart
    /// with the same suffix below.
    /// </summary>
    public PageLayerPrimitiveState FreePrimitivesArcs { get; set; }
    public PageLayerPrimitiveState FreePrimitivesFills { get; set; }
    public PageLayerPrimitiveState FreePrimitivesStrings { get; set; }
    public PageLayerPrimitiveState FreePrimitivesPads { get; set; }
    public PageLayerPrimitiveState FreePrimitivesRegions { get; set; }
    public PageLayerPrimitiveState FreePrimitivesVias { get; set; }
    public PageLayerPrimitiveState FreePrimitivesTracks { get; set; }

    public PageLayerPrimitiveState ComponentPrimitivesArcs { get; set; }
    public PageLayerPrimitiveState ComponentPrimitivesFills { get; set; }
    public PageLayerPrimitiveState ComponentPrimitivesStrings { get; set; }
    public PageLayerPrimitiveState ComponentPrimitivesPads { get; set; }
    public PageLayerPrimitiveState ComponentPrimitivesRegions { get; set; }
    public PageLayerPrimitiveState ComponentPrimitivesVias { get; set; }
    public PageLayerPrimitiveState ComponentPrimitivesTracks { get; set; }

    public PageLayerPrimitiveState Designator { get; set; }
    public PageLayerPrimitiveState Comments { get; set; }

    public PageLayerPrimitiveState Polygons { get; set; }

    public PageLayerPrimitiveState Dimensions { get; set; }

    public PageLayerPrimitiveState Coordinates { get; set; }

    /// <summary>
    /// Stored apart from DrillLayerFirst and DrillLayerLast; nothing here keeps them in step, so
    /// setting either drill layer leaves this flag unchanged.
    /// </summary>
    public bool IsDrillLayersAvailable { get; set; }

    /// <summary>
    /// Layer references shared with every copy made by Clone, so a change made to a drill layer
    /// through one page layer shows through its copies too.
    /// </summary>
    public Layer DrillLayerFirst { get; set; }
    public Layer DrillLayerLast { get; set; }

    public string ShortName { get; set; }
    public bool IsEmpty { get; set; }
    public bool IsCustomLayerPair { get; set; }

    /// <summary>
    /// Creates a copy of the pages layer.
    /// Note: The drill layers are not duplicated.
    /// </summary>
    public object Clone()
    {
        // Shallow copy that lists each property by hand. A property added to the class but not to
        // this initializer comes back at its default in every clone, and so in every cloned Page.
        return new PageLayer
        {
            LayerId = LayerId,
            LayerType = LayerType,
            Name = Name,
            FreePrimitivesArcs = FreePrimitivesArcs,
            FreePrimitivesFills = FreePrimitivesFills,
            FreePrimitivesStrings = FreePrimitivesStrings,
            FreePrimitivesPads = FreePrimitivesPads,
            FreePrimitivesRegions = FreePrimitivesRegions,
            FreePrimitivesVias = FreePrimitivesVias,
            FreePrimitivesTracks = FreePrimitivesTracks,

            ComponentPrimitivesArcs = ComponentPrimitivesArcs,
            ComponentPrimitivesFills = ComponentPrimitivesFills,
            ComponentPrimitivesStrings = ComponentPrimitivesStrings,
            ComponentPrimitivesPads = ComponentPrimitivesPads,
            ComponentPrimitivesRegions = ComponentPrimitivesRegions,
            ComponentPrimitivesVias = ComponentPrimitivesVias,
            ComponentPrimitivesTracks = ComponentPrimitivesTracks,

            Designator = Designator,
            Comments = Comments,
            Polygons = Polygons,
            Dimensions = Dimensions,
            Coordinates = Coordinates,

            IsDrillLayersAvailable = IsDrillLayersAvailable,
            DrillLayerFirst = DrillLayerFirst,
            DrillLayerLast = DrillLayerLast,

            ShortName = ShortName,
            IsEmpty = IsEmpty,
            IsCustomLayerPair = IsCustomLayerPair
        };
    }
}
