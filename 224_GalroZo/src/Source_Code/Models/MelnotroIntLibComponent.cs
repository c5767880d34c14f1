/*
 * Represents one component of an integrated library as a leaf part, identified by the library path
 * and design item id. Parameters are read through the integrated library manager using the
 * component's index in that library. The thumbnail is loaded from the schematic library path
 * passed in by the owning document entity.
 */
using EDP;
using GalroZo.Source_Code.Adapters;
using SelsaRix.Serializer.Model;
using SCH;
using System.Collections.Generic;
using RT_Workspace;
using RT_IntegratedLibrary;

namespace GalroZo.Source_Code.Models
{
    internal class MelnotroIntLibComponent : AbstractMelnotroEntity
    {
        private readonly IDocument library;
        private readonly IIntegratedLibraryManager libManager;
        private readonly string designItemId;
        /// <summary>
        /// Position of the component within the integrated library, and it is used for every
        /// parameter lookup. It must match the index under which the manager listed the component.
        /// </summary>
        private readonly int componentIndex;
        private readonly string schLib;

        public override CADEntityType Type => CADEntityType.Part;

        public MelnotroIntLibComponent(string designItemId, int componentIndex, IIntegratedLibraryManager libManager, IDocument library, string schLib)
        {
            this.designItemId = designItemId;
            this.componentIndex = componentIndex;
            this.libManager = libManager;
            this.library = library;
            this.schLib = schLib;
        }

        /// <summary>
        /// Library path and design item id joined with a backslash. FilePath reuses this value.
        /// </summary>
        protected override string GetSourceId() => library.DM_FullPath() + @"\" + designItemId;

        protected override string GetName() => designItemId;

        protected override string GetFilePath() => SourceId;

        protected override CADFileReference GetThumbnail()
        {
            var schComponent = SCH.GlobalVars.SchServer.LoadComponentFromLibrary(designItemId, schLib);
            // Null when the schematic server cannot load the component from the given library.
            return schComponent != null ? new MelnotroSchDocThumbnailAdapter(schComponent) : null;
        }

        protected override List<CADEntityInstance> GetItems() => null;

        protected override List<CADProperty> GetProperties()
        {
            // Name and value are fetched with the same parameter index i, so each property pairs
            // matching entries.
            var parameterCount = libManager.GetParameterCount(library.DM_FullPath(), componentIndex);
            var cadProperties = new List<CADProperty>(parameterCount);
            for (var i = 0; i < parameterCount; i++)
            {
                var name = libManager.GetParameterName(library.DM_FullPath(), componentIndex, i);
                var value = libManager.GetParameterValue(library.DM_FullPath(), componentIndex, i);

                cadProperties.Add(new CADProperty(name, name, value));
            }
            return cadProperties;
        }
    }
}
