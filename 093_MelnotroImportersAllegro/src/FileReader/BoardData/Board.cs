/*
 * Container the reader fills and the exporters read. Header values and the heads of several object
 * chains are fixed at construction. Nets and TextSizes start empty and can only be filled by
 * adding to the lists, because their setters are private.
 */
using System.Collections.Generic;

namespace Melnotro.Importers.Allegro.FileReader.BoardData
{
    /// <summary>
    /// Holds all parsed data.
    /// </summary>
    public class Board
    {
        public Board(
            int x1,
            int y1,
            int x2,
            int y2,
            int accuracy,
            Unit unit,
            Classes classes,
            Layers layers,
            GraphicSymbol drawOrigin,
            Footprint? footprints,
            PadStack? padStacks,
            Net? defaultNet,
            GraphObject? manufacturing,
            DrawObject? defaultDrawObject,
            Text? defaultText,
            GraphObject? cutoutObjects,
            Group? groups,
            GraphicSymbol? graphicSymbols)
        {
            X1 = x1;
            Y1 = y1;
            X2 = x2;
            Y2 = y2;
            Accuracy = accuracy;
            Unit = unit;
            Classes = classes;
            Layers = layers;
            DrawOrigin = drawOrigin;
            Footprints = footprints;
            PadStacks = padStacks;
            DefaultNet = defaultNet;
            Manufacturing = manufacturing;
            DefaultDrawObject = defaultDrawObject;
            DefaultText = defaultText;
            CutoutObjects = cutoutObjects;
            Groups = groups;
            GraphicSymbols = graphicSymbols;
            // Both lists start empty here and are populated through the list reference, so
            // indexing TextSizes before it is filled throws.
            Nets = new List<Net>();
            TextSizes = new List<TextSize>();
        }

        public int X1 { get; }

        public int Y1 { get; }

        public int X2 { get; }

        public int Y2 { get; }

        public int Accuracy { get; }

        public Unit Unit { get; }

        public Classes Classes { get; }

        public Layers Layers { get; }

        public GraphicSymbol DrawOrigin { get; }

        /// <summary>
        /// Head of a footprint chain that SymbolInstancesExporter walks through Next until it
        /// reaches null, so a null head writes no rows.
        /// </summary>
        public Footprint? Footprints { get; }

        public PadStack? PadStacks { get; }

        public Net? DefaultNet { get; }

        public GraphObject? Manufacturing { get; }

        public DrawObject? DefaultDrawObject { get; }

        public Text? DefaultText { get; }

        public GraphObject? CutoutObjects { get; }

        public Group? Groups { get; }

        public GraphicSymbol? GraphicSymbols { get; }

        public List<Net> Nets { get; private set; }

        /// <summary>
        /// Read one-based through Text.TextSizeIndex by the exporter: index 1 reads element 0.
        /// </summary>
        public List<TextSize> TextSizes { get; private set; }
    }
}
