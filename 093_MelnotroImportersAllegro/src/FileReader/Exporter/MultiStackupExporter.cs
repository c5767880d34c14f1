/*
 * Writes one layer-stackup row for each board layer, with the columns set by the ValuesForFields
 * table, which maps each field name to a function of a Layer. The table's keys become
 * ExporterParameters and its values are called in the same order by RunSpecific. The column names
 * and the row values line up because a dictionary lists its Keys and Values in matching order. The
 * stackup name and type columns are the same fixed strings for every layer.
 */
using System.IO;
using System.Linq;
using System.Collections.Generic;
using Melnotro.Importers.Allegro.FileReader.BoardData;

namespace Melnotro.Importers.Allegro.FileReader.Exporter
{
    /// <summary>
    /// MultiStackupExporter
    /// </summary>
    public class MultiStackupExporter : BaseExporter
    {

        #region Private members

        /// <summary>ValuesForFields</summary>
        private static readonly Dictionary<string, System.Func<Layer, string>> ValuesForFields = new Dictionary<string, System.Func<Layer, string>>
        {
            ["LAYER_SORT"] = GetLayerSortName,
            ["LAYER_STACKUP_NAME"] = (Layer _) => "PRIMARY",
            ["LAYER_STACKUP_TYPE"] = (Layer _) => "RIGID",
            ["LAYER_SUBCLASS"] = (Layer layer) => layer.Name,
            ["LAYER_CONDUCTOR"] = GetConductiveAsYesNo,
            ["LAYER_MATERIAL"] = (Layer layer) => layer.MaterialName,
            ["LAYER_THICKNESS"] = GetMilSuffixedThickness,
            ["LAYER_FUNCTION_TYPE"] = (Layer layer) => layer.LayerType.ToString().ToUpper(),
            ["OBJECT_ID"] = (Layer layer) => layer.LayerId.ToString()
        };

        #endregion /Private members

        #region Construction/destruction
        /// <summary>initializes a new instance of the MultiStackupExporter class</summary>
        public MultiStackupExporter(Board board, string boardFileName = null)
            : base(board, ResourceAllegro.FileTitle_AllegroMultiStackupView, boardFileName)
        {
            // NOP
        }
        #endregion /Construction/destruction

        #region Protected methods
        /// <inheritdoc />
        protected override string[] ExporterParameters { get; } = ValuesForFields.Keys.ToArray();
        #endregion /Protected methods
        #region Public methods
        /// <inheritdoc />
        public override void RunSpecific(StreamWriter writer)
        {
            // Each row is "S!", then the field values joined by '!', then a closing '!'. For
            // values a, b and c this gives "S!a!b!c!". An empty Board.Layers writes no rows.
            foreach (var layer in Board.Layers)
                writer.WriteLine($"S!{string.Join("!", ValuesForFields.Values.Select(f => f(layer)))}!");
        }
        #endregion /Public methods

    }
}
