/*
 * Represents one design item of a database library table as a leaf part, identified by file name,
 * table and item id. Its properties are parsed from a pipe-delimited parameter string returned by
 * the library. Its thumbnail is loaded from the schematic server only when requested.
 */
using EDP;
using GalroZo.Source_Code.Adapters;
using SelsaRix.ConfigurationStore.Models;
using SelsaRix.Serializer.Model;
using SCH;
using System;
using System.Collections.Generic;
using RT_Workspace;
using RT_IntegratedLibrary;

namespace GalroZo.Source_Code.Models
{
    internal class MelnotroDbLibComponentEntity : AbstractMelnotroEntity
    {
        private readonly IDocument document;
        private readonly IDatabaseLibDocument dbLib;
        private readonly string designItemId;
        private readonly string tableName;

        public override CADEntityType Type => CADEntityType.Part;

        public MelnotroDbLibComponentEntity(string designItemId, IDatabaseLibDocument dbLib, IDocument document, string tableName)
        {
            this.designItemId = designItemId;
            this.dbLib = dbLib;
            this.document = document;
            this.tableName = tableName;
        }

        /// <summary>
        /// Joins file name, table and item id with backslashes: Parts.DbLib, table Caps and item
        /// C100 give Parts.DbLib\Caps\C100. FilePath reuses this value.
        /// </summary>
        protected override string GetSourceId() => document.DM_FileName() + @"\" + tableName + @"\" + designItemId;

        protected override string GetName() => designItemId;

        protected override string GetFilePath() => SourceId;

        protected override CADFileReference GetThumbnail()
        {
            var schComponent = SCH.GlobalVars.SchServer.LoadComponentFromDatabaseLibrary(document.DM_FullPath(), tableName, designItemId);
            // Null when the server cannot load the component from the database library.
            return schComponent != null ? new MelnotroSchDocThumbnailAdapter(schComponent) : null;
        }

        protected override List<CADEntityInstance> GetItems() => null;

        protected override List<CADProperty> GetProperties()
        {
            var cadProperties = new List<CADProperty>();
            // The parameter lookup takes a table index, so the table name is resolved to one
            // first.
            var tableIndex = dbLib.GetTableIndex(tableName);
            var parameters = dbLib.GetParametersForComponent(tableIndex, designItemId);
            var nameValuePairs = GetPropertiesHelper(parameters);
            foreach (var pair in nameValuePairs)
            {
                cadProperties.Add(new CADProperty(pair.Name, pair.Name, pair.Value));
            }

            return cadProperties;
        }

        /// <summary>
        /// Splits the string on '|' and each segment on '='. A key containing ParameterName sets
        /// the pending name. A key containing ParameterValue sets the value and records the pair,
        /// so a pair is recorded only when a value segment arrives. For example,
        /// ParameterName=Tol|ParameterValue=5% gives Tol = 5%. A segment without exactly one '='
        /// gives an empty string, and keys matching neither are ignored.
        /// </summary>
        private List<NameValuePair<string>> GetPropertiesHelper(string parameters)
        {
            var listParameters = parameters.Split('|');

            var result = new List<NameValuePair<string>>();
            var pair = new NameValuePair<string>();

            foreach (var property in listParameters)
            {
                var tempPair = property.Split('=');
                if (tempPair[0].Contains("ParameterName"))
                {
                    pair.Name = tempPair.Length == 2 ? tempPair[1] : string.Empty;
                }
                else if (tempPair[0].Contains("ParameterValue"))
                {
                    pair.Value = tempPair.Length == 2 ? tempPair[1] : string.Empty;
                    result.Add(pair);
                }
            }

            return result;
        }
    }
}
