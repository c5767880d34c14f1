/*
 * Lists every component of an integrated library as a MelnotroIntLibComponent with quantity 1. The
 * schematic library path is looked up once per call and shared by all of them for thumbnail
 * loading.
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
    internal class MelnotroIntLibDocumentEntity : MelnotroDocumentEntity
    {
        public MelnotroIntLibDocumentEntity(IDocument document, IIntegratedLibraryManager libManager) : base(document)
        {
            this.document = document;
            integratedLibraryManager = libManager;
        }

        private readonly IDocument document;
        private readonly IIntegratedLibraryManager integratedLibraryManager;

        protected override List<CADEntityInstance> GetItems()
        {
            // Resolved once before the loop and handed to each component; it can be null.
            var schLib = GetSchLibForIntLib();

            var count = integratedLibraryManager.GetComponentCount(document.DM_FullPath());

            var instances = new List<CADEntityInstance>();

            // Index i serves both for the name lookup and as the component index kept for later
            // parameter reads.
            for (var i = 0; i < count; i++)
            {
                var component = new MelnotroIntLibComponent(integratedLibraryManager.GetComponentName(document.DM_FullPath(), i),
                    i, integratedLibraryManager, document, schLib);
                var cadEntityInstance = new CADEntityInstance(component, 1f);
                instances.Add(cadEntityInstance);
            }

            return instances;
        }

        /// <summary>
        /// Returns the path of the first available library whose type is a schematic source
        /// library. It returns null when there is no such library or the manager throws, and a
        /// failure is only logged.
        /// </summary>
        private string GetSchLibForIntLib()
        {
            try
            {
                var libCount = integratedLibraryManager.AvailableLibraryCount();
                for (var i = 0; i < libCount; i++)
                {
                    var type = integratedLibraryManager.AvailableLibraryType(i);
                    if (type == TLibraryType.eLibSourceSchematicLibrary)
                    {
                        return integratedLibraryManager.AvailableLibraryPath(i);
                    }
                }
            }
            catch
            {
                SelsaRix.InternalLogger.Log.Info("MelnotroIntLibDocumentEntity.GetSchLibForIntLib(). Failed to get sch lib for int lib.");
            }

            return null;
        }
    }
}
