/*
 * Treats a workspace document as an assembly whose items are its components, each wrapped as a
 * MelnotroComponentEntity with quantity 1. It has no thumbnail and no properties, and the database
 * and integrated library document entities derive from it.
 */
using EDP;
using GalroZo.Source_Code.Adapters;
using SelsaRix.Serializer.Model;
using System.Collections.Generic;
using RT_Workspace;

namespace GalroZo.Source_Code.Models
{
    internal class MelnotroDocumentEntity : AbstractMelnotroEntity
    {
        public override CADEntityType Type => CADEntityType.Assembly;

        private IDocument _document;

        public MelnotroDocumentEntity(IDocument document)
        {
            _document = document;
        }

        protected override string GetSourceId() => _document.DM_DocumentID();

        protected override string GetName() => _document.DM_FileName();

        protected override string GetFilePath() => _document.DM_FullPath();

        protected override CADFileReference GetThumbnail() => null;

        protected override List<CADEntityInstance> GetItems()
        {
            var instances = new List<CADEntityInstance>();

            // The document is compiled before its components are counted and read. Components are
            // not merged here, so repeats give separate instances.
            _document.DM_Compile();
            var componentCount = _document.DM_ComponentCount();
            for (var i = 0; i < componentCount; i++)
            {
                var component = new MelnotroComponentEntity(_document.DM_Components(i));
                var cadEntityInstance = new CADEntityInstance(component, 1f);
                instances.Add(cadEntityInstance);
            }

            return instances;
        }

        protected override List<CADProperty> GetProperties() => new List<CADProperty>();
    }
}
