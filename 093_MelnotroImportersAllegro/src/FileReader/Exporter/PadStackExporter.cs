/*
 * Writes the pad-stack view: for each pad stack in the board's linked list, a numbered set of
 * '!'-separated rows. The rows come in a fixed order: each design layer (with an extra
 * "internal_pad_def" row after the first), the standard mask layers, custom mask layers, the
 * adjacent layer "~ALV", and one drill row. Every row starts with the same five identity fields
 * from WritePadStackInfo and ends with the object id from FinishLine. A record counter is passed
 * by ref through all the helpers, so row numbers run on without a break inside one pad stack.
 */
using System.IO;
using Melnotro.Importers.Allegro.FileReader.BoardData;

namespace Melnotro.Importers.Allegro.FileReader.Exporter
{
    /// <summary>
    /// PadStackExporter
    /// </summary>
    public class PadStackExporter : BaseExporter
    {
        #region Construction/destruction

        /// <summary>initializes a new instance of the PadStackExporter class</summary>
        public PadStackExporter(Board board, string boardFileName = null)
            : base(board, ResourceAllegro.FileTitle_AllegroPadStackView, boardFileName)
        {
            // NOP
        }

        #endregion /Construction/destruction

        #region Protected methods

        /// <inheritdoc />
        protected override string[] ExporterParameters
        {
            get
            {
                return new[]
                {
                    "PAD_NAME", "REC_NUMBER", "LAYER", "FIXFLAG", "VIAFLAG", "PADSHAPE1", "PADWIDTH", "PADHGHT",
                    "PADXOFF", "PADYOFF", "PADFLASH", "PADSHAPENAME", "TRELSHAPE1", "TRELWIDTH", "TRELHGHT", "TRELXOFF",
                    "TRELYOFF", "TRELFLASH", "TRELSHAPENAME", "APADSHAPE1", "APADWIDTH", "APADHGHT", "APADXOFF",
                    "APADYOFF", "APADFLASH", "APADSHAPENAME", "OBJECT_ID"
                };
            }
        }

        #endregion /Protected methods
        #region Public methods

        /// <inheritdoc />
        public override void RunSpecific(StreamWriter writer)
        {
            // Board.PadStacks is the head of a chain linked through Next, not a collection, so it
            // is handed on whole to be walked.
            WritePadStacks(writer, Board.PadStacks);
        }

        #endregion /Public methods
        #region Private methods

        /// <summary>
        /// Ends a row with the pad stack's object id, a closing '!' and a newline. It then advances
        /// the shared record counter, so the next row of the same pad stack gets the next number.
        /// </summary>
        private static void FinishLine(StreamWriter writer, uint objectId, ref int recordNumber)
        {
            writer.Write(objectId);
            writer.Write('!');
            writer.WriteLine();
            recordNumber++;
        }

        /// <summary>
        /// Follows Next until null. A null head writes nothing.
        /// </summary>
        private void WritePadStacks(StreamWriter writer, PadStack padStacks)
        {
            for (var padStack = padStacks; padStack != null; padStack = padStack.Next)
            {
                WritePadStack(writer, padStack);
            }
        }

        /// <summary>
        /// Writes every row for one pad stack, in this order: design layers, standard masks, custom
        /// masks, the adjacent layer, then drill. Moving these calls changes the record numbers
        /// each row gets.
        /// </summary>
        private void WritePadStack(StreamWriter writer, PadStack padStack)
        {
            // Numbering starts again at 1 for each pad stack, and FinishLine moves it up by one
            // per row.
            var recordNumber = 1;
            var firstLayerWritten = false;
            for (var i = 0; i < Board.Layers.Count; i++)
            {
                var layer = Board.Layers[i];
                // Layers whose LayerId is 255 get no design row for any pad stack.
                if (layer.LayerId == 255)
                    continue;
                WriteDesignLayers(writer, padStack, layer, ref firstLayerWritten, ref recordNumber);
            }
            // Steps through the enum values from SolderMaskTop up to, but not including, Custom,
            // and skips the two coverlay values. Every other value in that range must have a case
            // in GetLayerTypeName, or that method throws NotImplementedException. Each standard
            // mask type gets a row even when the pad stack has no data for it.
            for (var layerType = MaskLayerType.SolderMaskTop; layerType < MaskLayerType.Custom; layerType++)
            {
                if (layerType == MaskLayerType.CoverlayTop || layerType == MaskLayerType.CoverlayBottom)
                    continue;
                WriteMaskLayers(writer, padStack, layerType, ref recordNumber);
            }
            // Custom masks come after the standard ones. The adjacent layer and the drill row
            // always close the pad stack, and WriteDrillInfo expects DrillInfo to be set.
            WriteCustomMaskLayers(writer, padStack, ref recordNumber);
            WriteMaskLayer(writer, padStack, padStack.AdjacentLayer, "~ALV", ref recordNumber);
            WriteDrillInfo(writer, padStack, padStack.DrillInfo, ref recordNumber);
        }

        /// <summary>
        /// Writes exactly one row for a board layer. A pad layer matches when its Id plus the pad
        /// stack's StartLayer equals the board LayerId; for example, StartLayer 2 and Id 0 match
        /// LayerId 2. Only the first match is used. With no match, a row with all three pad blocks
        /// null is written.
        /// </summary>
        private void WriteDesignLayers(StreamWriter writer, PadStack padStack, Layer layer, ref bool firstLayerWritten, ref int recordNumber)
        {
            for (var j = 0; j < padStack.DesignLayers.Count; j++)
            {
                var padLayer = padStack.DesignLayers[j];
                if (padLayer.Id + padStack.StartLayer != layer.LayerId)
                    continue;
                WriteDesignLayer(writer, padStack, padLayer.RegularPad, padLayer.ThermalPad, padLayer.AntiPad, layer.Name, ref firstLayerWritten, ref recordNumber);
                return;
            }
            WriteDesignLayer(writer, padStack, null, null, null, layer.Name, ref firstLayerWritten, ref recordNumber);
        }

        /// <summary>
        /// Writes one row for the given standard mask type from the first matching mask layer. With
        /// no match, it writes a row with a null pad block, which comes out as zeroes.
        /// </summary>
        private void WriteMaskLayers(StreamWriter writer, PadStack padStack, MaskLayerType layerType, ref int recordNumber)
        {
            var layerName = GetLayerTypeName(layerType);
            for (var j = 0; j < padStack.MaskLayers.Count; j++)
            {
                var maskLayer = padStack.MaskLayers[j];
                if (maskLayer.LayerType != layerType)
                    continue;
                WriteMaskLayer(writer, padStack, maskLayer.LayerInfo, layerName, ref recordNumber);
                return;
            }
            WriteMaskLayer(writer, padStack, null, layerName, ref recordNumber);
        }

        /// <summary>
        /// Writes one row per Custom mask layer, named "~" plus its Name. No rows are written when
        /// there are none.
        /// </summary>
        private void WriteCustomMaskLayers(StreamWriter writer, PadStack padStack, ref int recordNumber)
        {
            for (var j = 0; j < padStack.MaskLayers.Count; j++)
            {
                var maskLayer = padStack.MaskLayers[j];
                if (maskLayer.LayerType != MaskLayerType.Custom)
                    continue;
                WriteMaskLayer(writer, padStack, maskLayer.LayerInfo, $"~{maskLayer.Name}", ref recordNumber);
            }
        }

        /// <summary>
        /// A mask row fills only the first of the three pad blocks. When that block is null it is
        /// written as zeroes, and the other two blocks are always blank, so the row keeps the same
        /// field count as a design row.
        /// </summary>
        private void WriteMaskLayer(StreamWriter writer, PadStack padStack, PadLayerInfo layerInfo, string layerName, ref int recordNumber)
        {
            WritePadStackInfo(writer, padStack, layerName, recordNumber);
            WritePadStackLayer(writer, layerInfo, true, true);
            WritePadStackLayer(writer, null, false, true);
            WritePadStackLayer(writer, null, false, true);

            FinishLine(writer, padStack.ObjectId, ref recordNumber);
        }

        /// <summary>
        /// Writes the regular, thermal and anti pad blocks. A null block comes out as zero
        /// coordinates, not blank.
        /// </summary>
        private void WriteDesignLayer(StreamWriter writer, PadStack padStack, PadLayerInfo regularPad, PadLayerInfo thermalPad, PadLayerInfo antiPad, string layerName, ref bool firstLayerWritten, ref int recordNumber)
        {
            WritePadStackInfo(writer, padStack, layerName, recordNumber);
            WritePadStackLayer(writer, regularPad, true, false);
            WritePadStackLayer(writer, thermalPad, true, false);
            WritePadStackLayer(writer, antiPad, true, false);

            FinishLine(writer, padStack.ObjectId, ref recordNumber);
            // The "internal_pad_def" row is put right after the first design row written, so it
            // gets record number 2. It is built from InternalLayer, and a missing InternalLayer
            // gives zeroed blocks. The flag is already true on the nested call, so that call does
            // not recurse again.
            if (!firstLayerWritten)
            {
                firstLayerWritten = true;
                WriteDesignLayer(writer, padStack, padStack.InternalLayer?.RegularPad, padStack.InternalLayer?.ThermalPad, padStack.InternalLayer?.AntiPad, "internal_pad_def", ref firstLayerWritten, ref recordNumber);
            }
        }

        /// <summary>
        /// Writes the five leading fields (name, record number, layer name, fix flag, via flag),
        /// each followed by '!'.
        /// </summary>
        private void WritePadStackInfo(StreamWriter writer, PadStack padStack, string layerName, int recordNumber)
        {
            writer.Write("S!");
            writer.Write(padStack.Name);
            writer.Write('!');
            // Pads the record number to five digits with zeroes; for example, 3 becomes "00003".
            writer.Write(recordNumber.ToString("D5"));
            writer.Write('!');
            writer.Write(layerName);
            writer.Write('!');
            writer.Write(padStack.SuppressUnConnectedInternalPads ? "o" : "f");
            writer.Write('!');
            writer.Write(GetViaFlag(padStack));
            writer.Write('!');
        }

        private string GetViaFlag(PadStack padStack)
        {
            // Only via usage gets "v". All other usages leave the field empty.
            if (padStack.Usage == PadStackUsage.Via)
                return "v";
            return string.Empty;
        }

        /// <summary>
        /// Writes the same seven fields as a filled block. With outputZeroesWhenNull the four size
        /// and offset fields hold FormatCoord(0); otherwise all seven are empty.
        /// </summary>
        private void WriteEmptyPadStackLayer(StreamWriter writer,bool outputZeroesWhenNull)
        {
            if (!outputZeroesWhenNull)
            {
                writer.Write('!');           // Shape
                writer.Write('!');           // SIZE_WIDTH
                writer.Write('!');           // SIZE_HEIGHT
                writer.Write('!');           // OFFSET_X
                writer.Write('!');           // OFFSET_Y
                writer.Write('!');           // Custom Name
                writer.Write('!');           // Footprint Name
                return;
            }
            writer.Write('!');
            writer.Write(FormatCoord(0));
            writer.Write('!');
            writer.Write(FormatCoord(0));
            writer.Write('!');
            writer.Write(FormatCoord(0));
            writer.Write('!');
            writer.Write(FormatCoord(0));
            writer.Write('!');
            writer.Write('!');           // Custom Name
            writer.Write('!');           // Footprint Name
        }

        /// <summary>
        /// The flash symbol name goes in the custom-name field.
        /// </summary>
        private void WritePadStackLayerInner(StreamWriter writer,PadLayerInfo padLayerInfo, bool isMaskLayer)
        {
            writer.Write(GetGeometryName(padLayerInfo.FileGeometry));
            writer.Write('!');
            writer.Write(FormatCoord(padLayerInfo.Width));
            writer.Write('!');
            writer.Write(FormatCoord(padLayerInfo.Height));
            writer.Write('!');
            writer.Write(FormatCoord(padLayerInfo.OffsetX));
            writer.Write('!');
            writer.Write(FormatCoord(padLayerInfo.OffsetY));
            writer.Write('!');
            writer.Write(padLayerInfo.FlashSymbolName);
            writer.Write('!');
            // The footprint name is written only for mask layers or Symbol geometry; otherwise
            // null is written, which leaves the field empty. A null Footprint also leaves it
            // empty.
            writer.Write(isMaskLayer || padLayerInfo.Geometry == SymbolType.Symbol ? padLayerInfo.Footprint?.Name : null);
            writer.Write('!');
        }

        /// <summary>
        /// Sends a null block to the empty or zeroed form and any other block to the full field
        /// writer.
        /// </summary>
        private void WritePadStackLayer(StreamWriter writer,PadLayerInfo padLayerInfo, bool outputZeroesWhenNull, bool isMaskLayer)
        {
            if (padLayerInfo == null)
            {
                WriteEmptyPadStackLayer(writer, outputZeroesWhenNull);
                return;
            }

            WritePadStackLayerInner(writer, padLayerInfo, isMaskLayer);
        }

        /// <summary>
        /// The drill row reuses the common leading fields with layer name "~DRILL" and then writes
        /// drill fields instead of pad blocks.
        /// </summary>
        private void WriteDrillInfo(StreamWriter writer, PadStack padStack, PadDrillInfo drillInfo, ref int recordNumber)
        {
            WritePadStackInfo(writer, padStack, "~DRILL", recordNumber);
            writer.Write(FormatCoord(drillInfo.DrillSize));
            writer.Write('!');           //SIZE_DRILL_DIAMETER ,        sda,FLOAT,INCH,NODIM,chk-pos,blank,CHK: if FLOAT   then value > 0.
            writer.Write(FormatCoord(drillInfo.DrillFigureWidth));
            writer.Write('!');           //SIZE_WIDTH          ,        sdw,FLOAT,INCH,NODIM,chk-pos,blank,CHK: if FLOAT   then value > 0.
            writer.Write(FormatCoord(drillInfo.DrillFigureHeight));
            writer.Write('!');           //SIZE_HEIGHT         ,        sdh,FLOAT,INCH,NODIM,chk-pos,blank,CHK: if FLOAT   then value > 0.
            writer.Write(FormatCoord(drillInfo.DrillOffsetX));         
            writer.Write('!');           //OFFSET_X            ,        ox, FLOAT,INCH,NODIM,chk-pos,CHK: Default to 0 if missed.
            writer.Write(FormatCoord(drillInfo.DrillOffsetY));         
            writer.Write('!');           //OFFSET_Y      ,              oy, FLOAT,INCH,NODIM,chk-pos,CHK: Default to 0 if missed.
            writer.Write(GetGeometryName(drillInfo.DrillSymbol));       
            writer.Write('!');           //DRILL_SHAPE         ,        s,  STR,      C(25),Y,CHK-USC: VALUES: ANY.
            writer.Write(drillInfo.Plated ? "P" : "N");               
            writer.Write('!');           //Is via Plated ,                p, STR,       C(1), Y,
            writer.Write(drillInfo.DrillSymbolText);                   
            writer.Write('!');           //Character symbol    ,        c, STR,       C(1), Y,
            // Only exactly 0×0 or 1×1 counts as a single drill. It writes 'n' and five empty
            // fields, which matches the six fields of the multi-drill branch. Any other pair, for
            // example 2×3 or even 1×2, writes "y!rows!cols!cx!cy!n!".
            if ((drillInfo.DrillRows == 0 && drillInfo.DrillColumns == 0) || (drillInfo.DrillRows == 1 && drillInfo.DrillColumns == 1))
            {
                writer.Write('n');
                writer.Write('!');
                writer.Write('!');
                writer.Write('!');
                writer.Write('!');
                writer.Write('!');
                writer.Write('!');
            }
            else
            {
                writer.Write('y');            //MULTIDRILL          ,        m,  STR,       C(1), Y,
                writer.Write('!');
                writer.Write(drillInfo.DrillRows);
                writer.Write('!');           //DRILL_ROWS          ,        r,  INT,         ,Y,INT:      Not used if D_MULT = 'n'
                writer.Write(drillInfo.DrillColumns);
                writer.Write('!');           //DRILL_COLUMNS       ,        c,  INT,         ,Y,INT:      Not used if D_MULT = 'n'
                writer.Write(FormatCoord(drillInfo.ClearanceBetweenCols));
                writer.Write('!');           //DRILL_INTERNAL_CLEARANCE_X (COL),  cx, FLOAT,INCH, NODIM,chk-pos,CHK: Not used if D_MULTI='n'
                writer.Write(FormatCoord(drillInfo.ClearanceBetweenRows));               
                writer.Write('!');           //DRILL_INTERNAL_CLEARANCE_Y (ROW),cy, FLOAT,INCH, NODIM,chk-pos,CHK: Not used if D_MULTI='n'
                writer.Write('n');        //SAME_HOLES_FOR_LAYERS,        s,  STR,       C(1), Y,
                writer.Write('!');       
            }
            // The drill shape name is followed by two empty layer fields.
            writer.Write(GetDrillShapeName(drillInfo.DrillShape));         
            writer.Write('!');           //DESIGN_LAYER          |      l,  STR,       C(25),Y,CHK: Only used when Special_Shape:Hole is not defined .
            writer.Write('!');           //GRAPHIC_LAYER         |      g,  STR,       C(25),Y,CHK: Only used when Special_Shape:Hole is not defined .
            writer.Write(FormatCoord(drillInfo.TolerancePositive));
            writer.Write('!');           //TOLERANCE_POSITIVE    |      tp, FLOAT,INCH,NODIM,chk-pos,blank
            writer.Write(FormatCoord(drillInfo.ToleranceNegative));
            writer.Write('!');           //TOLERANCE_NEGATIVE    |      tn, FLOAT,INCH,NODIM,chk-pos,blank
            writer.Write('!');
            writer.Write('!');
            writer.Write('!');
            writer.Write('!');
            FinishLine(writer, padStack.ObjectId, ref recordNumber);
        }

        /// <summary>
        /// Maps each standard mask type to its fixed layer name. The Custom value and the coverlay
        /// values have no case and throw.
        /// </summary>
        private string GetLayerTypeName(MaskLayerType layerType)
        {
            switch (layerType)
            {
                case MaskLayerType.None:
                    return "";
                case MaskLayerType.SolderMaskTop:
                    return "~TSM";
                case MaskLayerType.SolderMaskBottom:
                    return "~BSM";
                case MaskLayerType.PasteMaskTop:
                    return "~TPM";
                case MaskLayerType.PasteMaskBottom:
                    return "~BPM";
                case MaskLayerType.FilmMaskTop:
                    return "~TFM";
                case MaskLayerType.FilmMaskBottom:
                    return "~BFM";
                default:
                    throw new System.NotImplementedException($"Unknown layer type {layerType}");
            }
        }
        /// <summary>
        /// Maps each drill shape to its text. Any value without a case throws
        /// NotImplementedException.
        /// </summary>
        private string GetDrillShapeName(DrillShape geometry)
        {
            switch (geometry)
            {
                case DrillShape.None:
                    return "NONE";
                case DrillShape.Circle:
                    return "CIRCLE_DRILL";
                case DrillShape.OvalSlot:
                    return "OVAL SLOT";
                case DrillShape.RectangularSlot:
                    return "RECTANGLE SLOT";
                default:
                    throw new System.NotImplementedException($"Unknown geometry {geometry}");
            }
        }
        #endregion /Private methods

    }
}
