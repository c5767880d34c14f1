/*
 * Reports that an alternate item could not be added for a part in a project variant. The
 * description combines the original part's descriptor, the variant's description and a detail
 * sentence. That sentence is chosen by the state of the variation's alternate library link. The
 * original part supplies the document path and is the single affected object, and its designator
 * is the OrderByValue value.
 */
using System.Collections.Generic;
using System.IO;
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Data.Project;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Layer2Base.Validation;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.Validation;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Others
{
    public class AlternateItemFail : SchViolation
    {
        private readonly AlternatePartInfo alternatePartInfo;

        public AlternateItemFail(RT_Workspace.TErrorKind errorKind, AlternatePartInfo alternatePartInfo)
            : base(errorKind)
        {
            this.alternatePartInfo = alternatePartInfo;
        }

        /// <summary>
        /// Picks one of three messages. A missing link, or a link with a non-empty VaultGuid, gives
        /// the plain not-found text; when there is no link, the part's name is used as the item id.
        /// Otherwise, a non-empty library path that exists on disk gives the not-found-in-library
        /// text. Any remaining case reports the library as unavailable, and this includes a null
        /// SourceLibraryName, which falls back to an empty string.
        /// </summary>
        private string GetViolationDetail()
        {
            Data.Project.Project.AlternateLibraryLink alternateLibraryLink = alternatePartInfo.Variation.AlternateLibraryLink;
            string designItemId = alternateLibraryLink?.DesignItemId ??
                                  alternatePartInfo.Part.GetName();
            string libraryPath = alternateLibraryLink?.SourceLibraryName ??
                                 string.Empty;

            if (alternateLibraryLink == null || alternateLibraryLink.VaultGuid.Length != 0)
            {
                return $"Item \"{designItemId}\" not found. Try to select another alternate item from available libraries";
            }

            if (libraryPath.Length != 0 && File.Exists(libraryPath))
            {
                return $"Item \"{designItemId}\" not found in library \"{libraryPath}\". Try to select another " +
                       $"alternate item from available libraries";
            }

            return $"Library \"{libraryPath}\" is not available. Please add missed library to project or try " +
                   "to select another alternate item from available libraries";
        }

        public override string Description()
        {
            string componentDescriptor = ObjectsDescriptorsUtils.GetComponentDescriptor(alternatePartInfo.OriginalPartInfo);
            return$"Fail to add alternate item for \"{componentDescriptor}\" in variant " +
                   $"\"{alternatePartInfo.ProjectVariant.Description}\". {GetViolationDetail()}";
        }

        public override string DocumentPath()
        {
            return alternatePartInfo.OriginalPartInfo.Part.GetSchematicFilePath();
        }

        public override IEnumerable<ICoreObject> AffectedObjects
        {
            get
            {
                yield return alternatePartInfo.OriginalPartInfo.Part;
            }
        }

        protected override string OrderByValue => alternatePartInfo.OriginalPartInfo.Part.Designator;
    }
}
