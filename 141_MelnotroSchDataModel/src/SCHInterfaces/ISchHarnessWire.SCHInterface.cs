using System.Linq;
using RT_ComponentSearch;
using RT_Workspace;

namespace SCHInterfaces
{
    /// <summary>
    /// Engine-side contract of a harness wire, covering colours, colour names, connected-object ids
    /// and the library link.
    /// </summary>
    public interface ISchHarnessWire : ISchParametrizedWire, IWire, ISchHarnessDesignatorAndCommentOwner
    {
        /// <summary>
        /// Retrieves secondary color of harness wire.
        /// </summary>
        uint GetState_SecondaryColor();

        /// <summary>
        /// Retrieves tertiary color of harness wire.
        /// </summary>
        uint GetState_TertiaryColor();

        /// <summary>
        /// Retrieves border color of harness wire.
        /// </summary>
        uint GetState_BorderColor();

        /// <summary>
        /// Retrieves UniqueId of object connected to end of the left end vertex.
        /// </summary>
        string GetState_EndVertex1ConnectedObjectUniqueId();

        /// <summary>
        /// Returns true if there is any object connected to left end vertex.
        /// </summary>
        bool GetState_IsEndVertex1ConnectedToAnyObject();

        /// <summary>
        /// Retrieves UniqueId of object connected to end of the right end vertex.
        /// </summary>
        string GetState_EndVertex2ConnectedObjectUniqueId();

        /// <summary>
        /// Returns true if there is any object connected to right end vertex.
        /// </summary>
        bool GetState_IsEndVertex2ConnectedToAnyObject();

        /// <summary>
        /// Retrieves UniqueId of connected inline splice at requested index.
        /// </summary>
        /// <param name="index">index of inline splice</param>
        string GetState_ConnectedInlineSpliceUniqueId(int index);

        /// <summary>
        /// Retrieves count of UniqueIds of connected inline splices.
        /// </summary>
        int GetState_ConnectedInlineSplicesUniqueIdsCount();

        /// <summary>
        /// Returns true if there is at least one connected inline splice.
        /// </summary>
        bool GetState_IsConnectedToAnyInlineSplice();

        /// <summary>
        /// Retrieves UniqueId of connected wire label at requested index.
        /// </summary>
        /// <param name="index">index of wire label</param>
        string GetState_ConnectedWireLabelUniqueId(int index);

        /// <summary>
        /// Retrieves count of UniqueIds of connected wire labels.
        /// </summary>
        int GetState_ConnectedWireLabelsUniqueIdsCount();

        /// <summary>
        /// Returns true if there is at least one connected wire label.
        /// </summary>
        bool GetState_IsConnectedToAnyWireLabel();

        /// <summary>
        /// Retrieves UniqueId of connected shield at requested index.
        /// </summary>
        /// <param name="index">index of shield</param>
        string GetState_ConnectedShieldUniqueId(int index);

        /// <summary>
        /// Retrieves count of UniqueIds of connected shields.
        /// </summary>
        int GetState_ConnectedShieldsUniqueIdsCount();

        /// <summary>
        /// Returns true if there is at least one connected shield.
        /// </summary>
        bool GetState_IsConnectedToAnyShield();

        /// <summary>
        /// Retrieves UniqueId of connected twist at requested index.
        /// </summary>
        /// <param name="index">index of twist</param>
        string GetState_ConnectedTwistUniqueId(int index);

        /// <summary>
        /// Retrieves count of UniqueIds of connected twist.
        /// </summary>
        int GetState_ConnectedTwistsUniqueIdsCount();

        /// <summary>
        /// Returns true if there is at least one connected twist.
        /// </summary>
        bool GetState_IsConnectedToAnyTwist();

        /// <summary>
        /// Retrieves UniqueId of connected cable at requested index.
        /// </summary>
        /// <param name="index">index of cable</param>
        string GetState_ConnectedCableUniqueId(int index);

        /// <summary>
        /// Retrieves count of UniqueIds of connected cables.
        /// </summary>
        int GetState_ConnectedCablesUniqueIdsCount();
        
        /// <summary>
        /// Returns true if there is at least one connected cables.
        /// </summary>
        bool GetState_IsConnectedToAnyCable();

        /// <summary>
        /// Sets secondary color of harness wire.
        /// </summary>
        /// <param name="color">new color</param>
        void SetState_SecondaryColor(uint color);

        /// <summary>
        /// Sets tertiary color of harness wire.
        /// </summary>
        /// <param name="color">new color</param>
        void SetState_TertiaryColor(uint color);

        /// <summary>
        /// Sets border color of harness wire.
        /// </summary>
        /// <param name="color">new color</param>
        void SetState_BorderColor(uint color);

        /// <summary>
        /// Retrieves primary color name of harness wire.
        /// </summary>
        string GetState_PrimaryColorName();

        /// <summary>
        /// Retrieves secondary color name of harness wire.
        /// </summary>
        string GetState_SecondaryColorName();

        /// <summary>
        /// Retrieves tertiary color name of harness wire.
        /// </summary>
        string GetState_TertiaryColorName();

        /// <summary>
        /// Retrieves border color name of harness wire.
        /// </summary>
        string GetState_BorderColorName();

        /// <summary>
        /// Sets primary color name of harness wire.
        /// If this name is not used by any parameter, a new parameter is created.
        /// </summary>
        /// <param name="colorName">new color name</param>
        void SetState_PrimaryColorName(string colorName);

        /// <summary>
        /// Sets secondary color name of harness wire.
        /// If this name is not used by any parameter, a new parameter is created.
        /// </summary>
        /// <param name="colorName">new color name</param>
        void SetState_SecondaryColorName(string colorName);

        /// <summary>
        /// Sets tertiary color name of harness wire.
        /// If this name is not used by any parameter, a new parameter is created.
        /// </summary>
        /// <param name="colorName">new color name</param>
        void SetState_TertiaryColorName(string colorName);

        /// <summary>
        /// Sets border color name of harness wire.
        /// If this name is not used by any parameter, a new parameter is created.
        /// </summary>
        /// <param name="colorName">new color name</param>
        void SetState_BorderColorName(string colorName);

        /// <summary>
        /// Sets harness component kind.
        /// </summary>
        /// <param name="value">new component kind</param>
        void SetState_ComponentKind(TComponentKind value);

        /// <summary>
        /// Retrieves harness component kind.
        /// </summary>
        /// <returns>harness component kind</returns>
        TComponentKind GetState_ComponentKind();
        
        /// <summary>
        /// Sets source library vault GUID.
        /// </summary>
        /// <param name="value">new vault GUID</param>
        void SetState_VaultGUID(string value);

        /// <summary>
        /// Sets source library item GUID.
        /// </summary>
        /// <param name="value">new item GUID</param>
        void SetState_ItemGUID(string value);

        /// <summary>
        /// Sets source library revision GUID.
        /// </summary>
        /// <param name="value">new revision GUID</param>
        void SetState_RevisionGUID(string value);

        /// <summary>
        /// Sets design item id of source library component.
        /// </summary>
        /// <param name="value">new design item id</param>
        void SetState_DesignItemId(string value);

        /// <summary>
        /// Sets source library file name.
        /// </summary>
        /// <param name="value">new source library file name</param>
        void SetState_SourceLibraryName(string value);

        /// <summary>
        /// Sets source library path.
        /// </summary>
        /// <param name="value">new source library path</param>
        void SetState_LibraryPath(string value);

        /// <summary>
        /// Sets whether library name should be used as source library file name.
        /// </summary>
        /// <param name="value">if true, library name is used as source library file name for this object</param>
        void SetState_UseLibraryName(bool value);

        /// <summary>
        /// Retrievers true if library name is used as source library file name for this object
        /// </summary>
        /// <returns>true if library name is used as source library file name, false otherwise</returns>
        bool GetState_UseLibraryName();
        
        /// <summary>
        /// Retrieves source library vault GUID.
        /// </summary>
        string GetState_VaultGUID();
        
        /// <summary>
        /// Retrieves source library item GUID.
        /// </summary>
        string GetState_ItemGUID();
        
        /// <summary>
        /// Retrieves source library revision GUID.
        /// </summary>
        string GetState_RevisionGUID();
        
        /// <summary>
        /// Retrieves design item id of source library component.
        /// </summary>
        string GetState_DesignItemId();
        
        /// <summary>
        /// Retrieves source library file name.
        /// </summary>
        string GetState_SourceLibraryName();
        
        /// <summary>
        /// Retrieves source library path.
        /// </summary>
        string GetState_LibraryPath();

        /// <summary>
        /// Checks link between this component and library.
        /// </summary>
        void ValidateLink();

        /// <summary>
        /// Applies the chosen component.
        /// </summary>
        /// <param name="destComponent">The destination component.</param>
        void ApplyChosenComponent(TComponentSearchResult destComponent);

        /// <inheritdoc cref="SchematicConnectedComponent.ShowInVaultExplorer"/>
        void ShowInVaultExplorer();

        /// <summary>
        /// Prepares component for update from library.
        /// </summary>
        void UpdatePart_PreProcess();

        /// <summary>
        /// Finalize component update from library.
        /// </summary>
        void UpdatePart_PostProcess();
    }
}
