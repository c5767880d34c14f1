/*
 * Lists every design item of one database library table as a part instance with quantity 1. All of
 * the parts share this document, library and table.
 */
using EDP;
using GalroZo.Source_Code.Adapters;
using SelsaRix.Serializer.Model;
using System.Collections.Generic;
using RT_Workspace;
using RT_IntegratedLibrary;

namespace GalroZo.Source_Code.Models
{
    internal class MelnotroDbLibDocumentEntity : MelnotroDocumentEntity
    {
        public MelnotroDbLibDocumentEntity(IDocument document, IDatabaseLibDocument dbLib, string tableName) : base(document)
        {
            this.document = document;
            this.dbLib = dbLib;
            this.tableName = tableName;
        }

        /// <summary>
        /// These references are kept here because the base class holds its document privately.
        /// </summary>
        private readonly IDocument document;
        private readonly IDatabaseLibDocument dbLib;
        private readonly string tableName;

        protected override List<CADEntityInstance> GetItems()
        {
            var instances = new List<CADEntityInstance>();

            var propertiesExtractor = new PropertiesExtractor();
            // Keys come from PropertiesExtractor for the given table. Each key becomes one
            // MelnotroDbLibComponentEntity.
            var componentsKeys = propertiesExtractor.GetDbAllComponentsKeys(document, tableName);
            foreach (var designItemId in componentsKeys)
            {
                var cadEntityInstance = new CADEntityInstance(new MelnotroDbLibComponentEntity(designItemId, dbLib, document, tableName), 1f);
                instances.Add(cadEntityInstance);
            }

            return instances;
        }
    }
}
