using System.Collections.Generic;
using Melnotro.Designer.Mechatronic.Contracts.Design.Changes;
using Melnotro.Designer.Mechatronic.Contracts.Issues;
using Melnotro.Designer.Mechatronic.Contracts.Settings.Caching;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// Service that extracts Mls BOM from project limited to supplied variant.
    /// </summary>
    public interface IBoardDesignService : IApplicationSpecific
    {
        /// <summary>
        /// progressData is optional, so callers that show no progress may pass null.
        /// </summary>
        IDesignData GetDesignData(DesignDataConfiguration configuration, ServerSettingsLazyCache serverSettingsCache , UiProgressData progressData = null);

        IDesignData GetDesignDataForProject(ProjectData project, ServerSettingsLazyCache serverSettingsCache, UiProgressData progressData = null);

        /// <summary>
        /// For context configuration: Source of design data (Sch/Pcb board, Sandbox project, etc.) 
        /// For design data: target collection inside document where board models should be placed
        /// For changes: select active option to resolve changes conflicts
        /// </summary>
        void ApplyChangesToBoard(object configuration, IDesignData boardData, System.Collections.Generic.IList<DesignChangeItemsViewModel> changes, ServerSettingsLazyCache serverSettingsCache, bool isSubAssembly, UiProgressData progressData = null, bool freshPull = false);

        void ApplyChangesToProject(ProjectData project, IDesignData boardData, System.Collections.Generic.IList<DesignChangeItemsViewModel> changes, ServerSettingsLazyCache serverSettingsCache, UiProgressData progressData = null);

        /// <summary>
        /// Returns the subset of 3D models that need uploading; Upload3DModels works on the same
        /// design data.
        /// </summary>
        IEnumerable<Board3dBodyModelData> Get3DModelsToUpload(IDesignData designData);
        void Upload3DModels(IDesignData designData);

        /// <summary>
        /// Results are written into the three caller-supplied lists, not returned; the lists must
        /// not be null.
        /// </summary>
        bool IsDesignValid(object configuration, IDesignData design, List<IssueDescriptor> errors, List<IssueDescriptor> warnings, List<IssueDescriptor> notifications);

        /// <summary>
        /// Try to load CCID attribute for list of components provided.
        /// </summary>
        /// <param name="ccids">List of IDs (CCIDs).</param>
        /// <param name="ccidParameterName">Parameter name in library</param>
        /// <returns></returns>
        IDictionary<string, IList<BoardComponentInfo>> GetComponentInfosByCCIDs(IEnumerable<string> ccids, string ccidParameterName);


        /// <summary>
        /// Component count above which a pull is treated differently; the exact behaviour is left
        /// to the implementation.
        /// </summary>
        int SafePullComponentsAmountTreshold { get; }
        void CleanUpBoardPrimitives(ProjectData project);
    }
}
