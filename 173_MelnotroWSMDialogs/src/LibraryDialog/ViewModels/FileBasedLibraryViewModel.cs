/*
 * Describes the local file-based library choice in the same way as the database one. It has
 * resource texts, a Local location type and a feature list in which only the basic portable
 * library row is enabled. It offers four creatable items: integrated, schematic, PCB and pad-via
 * libraries.
 */
using Melnotro.Controls.Wpf;
using Melnotro.WSM.Dialogs.LibraryDialog.Enums;
using Melnotro.WSM.Dialogs.LibraryDialog.Services;
using Melnotro.WSM.Dialogs.Properties;
using Melnotro.WSM.Dialogs.LibraryDialog.Helpers;
using Melnotro.WSM.Dialogs.LibraryDialog.Interfaces;

namespace Melnotro.WSM.Dialogs.LibraryDialog.ViewModels
{
    public class FileBasedLibraryViewModel: BaseFileBasedLibraryViewModel
    {
        public override string Title => Resources.FileBasedLibrary_Title;
        public override string Name => Resources.FileBasedLibrary_Header;
        public override string Description => Resources.FileBasedLibrary_Description;
        /// <summary>
        /// The help link key differs from the database one. The base LearnMoreCommand opens
        /// whatever this returns.
        /// </summary>
        public override string LearnMore => CommonHelper.GetProductInfoUrl("WikiFileBasedLibrary", "");
        public override string F1HelpName => Resources.F1HelpName_FileBasedLibraries;
        public override LocationType LocationType => LocationType.Local;

        protected override void CreateLibraryFeatureList()
        {
            // Rows appear in this order. The second argument becomes each row's Enabled flag,
            // which is true here only for the first row.
            LibraryFeatureList.Add(new LibraryFeature(Resources.ServerFeatureText_BasicAndPortableLibrary, true));
            LibraryFeatureList.Add(new LibraryFeature(Resources.ServerFeatureText_ModelReuse,false));
            LibraryFeatureList.Add(new LibraryFeature(Resources.ServerFeatureText_CentralizedLibraryStorage, false));
            LibraryFeatureList.Add(new LibraryFeature(Resources.ServerFeatureText_LifecycleManagement, false));
            LibraryFeatureList.Add(new LibraryFeature(Resources.ServerFeatureText_VersionControlWithHistory, false));
            LibraryFeatureList.Add(new LibraryFeature(Resources.ServerFeatureText_WhereUsed, false));
            LibraryFeatureList.Add(new LibraryFeature(Resources.ServerFeatureText_ComponentTemplates, false));
            LibraryFeatureList.Add(new LibraryFeature(Resources.ServerFeatureText_SupplyChainIntelligence, false));
            LibraryFeatureList.Add(new LibraryFeature(Resources.ServerFeatureText_AdvancedParametricSearch, false));
            LibraryFeatureList.Add(new LibraryFeature(Resources.ServerFeatureText_A365_LibraryHealthDashboard, false));

            // Adds the same conditional dictionaries row as the database view model, giving ten or
            // eleven rows.
            if (ServerHelper.IsDictionariesSupportedAndAllowed())
            {
                LibraryFeatureList.Add(new LibraryFeature(Resources.ServerFeatureText_DictionariesForParameters, false));
            }
        }

        /// <summary>
        /// The integrated library comes first, so it becomes the initial selection. Each document
        /// kind string is passed on exactly as written here.
        /// </summary>
        protected override void CreateItems()
        {
            ItemsInternal = new ObservableCollectionEx<ILibraryItem>
            {
                new LibraryItem(Resources.Type_IntegratedLibrary, Resources.Type_IntegratedLibrary_Description, "INTEGRATEDLIBRARY", LibraryItemType.IntegratedLibrary),
                new LibraryItem(Resources.Type_SchematicLibrary, Resources.Type_SchematicLibrary_Description, "SCHLIB",LibraryItemType.SchematicLibrary),
                new LibraryItem(Resources.Type_PCBLibrary, Resources.Type_PCBLibrary_Description, "DefaultPcbLib", LibraryItemType.PCBLibrary),
                new LibraryItem(Resources.Type_PadViaLibrary, Resources.Type_PadViaLibrary_Description, "PVLIB", LibraryItemType.PadViaLibrary),
            };
        }
    }
}
