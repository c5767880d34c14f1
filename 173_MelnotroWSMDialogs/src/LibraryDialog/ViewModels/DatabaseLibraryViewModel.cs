/*
 * Describes the database library choice. Its titles and help link come from resources and its
 * location type is Database. It lists ten feature rows, with only the first three enabled, plus a
 * dictionaries row when ServerHelper allows it. It offers three creatable items: a database
 * library, an SVN database library and a database link file.
 */
using Melnotro.Controls.Wpf;
using Melnotro.WSM.Dialogs.LibraryDialog.Enums;
using Melnotro.WSM.Dialogs.LibraryDialog.Helpers;
using Melnotro.WSM.Dialogs.LibraryDialog.Interfaces;
using Melnotro.WSM.Dialogs.Properties;

namespace Melnotro.WSM.Dialogs.LibraryDialog.ViewModels
{
    public class DatabaseLibraryViewModel : BaseFileBasedLibraryViewModel
    {
        public override string Title => Resources.DatabaseLibrary_Title;
        public override string Name => Resources.DatabaseLibrary_Header;
        public override string Description => Resources.DatabaseLibrary_Description;
        /// <summary>
        /// Builds the help link from a product info key with an empty second argument.
        /// LearnMoreCommand in the base class navigates to it.
        /// </summary>
        public override string LearnMore => CommonHelper.GetProductInfoUrl("WikiDatabaseLibrary", "");
        public override string F1HelpName => Resources.F1HelpName_DatabasedLibraries;
        public override LocationType LocationType => LocationType.Database;


        protected override void CreateLibraryFeatureList()
        {
            LibraryFeatureList.Add(new LibraryFeature(Resources.ServerFeatureText_CentralizedLibraryStorage, true));
            LibraryFeatureList.Add(new LibraryFeature(Resources.ServerFeatureText_ModelReuse,true));
            LibraryFeatureList.Add(new LibraryFeature(Resources.ServerFeatureText_SecuredVersionControl, true));
            LibraryFeatureList.Add(new LibraryFeature(Resources.ServerFeatureText_LifecycleManagement, false));
            LibraryFeatureList.Add(new LibraryFeature(Resources.ServerFeatureText_HistoryWithComparisonOfVersions, false));
            LibraryFeatureList.Add(new LibraryFeature(Resources.ServerFeatureText_WhereUsed, false));
            LibraryFeatureList.Add(new LibraryFeature(Resources.ServerFeatureText_ComponentTemplates, false));
            LibraryFeatureList.Add(new LibraryFeature(Resources.ServerFeatureText_SupplyChainIntelligence, false));
            LibraryFeatureList.Add(new LibraryFeature(Resources.ServerFeatureText_AdvancedParametricSearch, false));
            LibraryFeatureList.Add(new LibraryFeature(Resources.ServerFeatureText_A365_LibraryHealthDashboard, false));

            // The dictionaries row is added only when the server helper reports support, so the
            // list has ten or eleven entries.
            if (ServerHelper.IsDictionariesSupportedAndAllowed())
            {
                LibraryFeatureList.Add(new LibraryFeature(Resources.ServerFeatureText_DictionariesForParameters, false));
            }
        }

        /// <summary>
        /// Each item pairs a display name and description with the document kind string sent on
        /// creation and the type used for matching. The database library comes first, so it is
        /// selected when Items is first read.
        /// </summary>
        protected override void CreateItems()
        {
            ItemsInternal = new ObservableCollectionEx<ILibraryItem>
            {
                new LibraryItem(Resources.Type_DatabaseLibrary,Resources.Type_DatabaseLibrary_Description, "DATABASELIB",LibraryItemType.DatabaseLibrary),
                new LibraryItem(Resources.Type_SVNDatabaseLibrary,Resources.Type_SVNDatabaseLibrary_Description, "SVNDATABASELIB", LibraryItemType.SVNDatabaseLibrary),
                new LibraryItem(Resources.Type_DatabaseLinkFile,Resources.Type_DatabaseLinkFile_Description, "DATABASELINK",LibraryItemType.DatabaseLinkFile),
            };
        }
    }
}
