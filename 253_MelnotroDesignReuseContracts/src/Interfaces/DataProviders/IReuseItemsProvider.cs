/*
 * Defines what a reuse item source must offer: its name, connection type and loaded flag, lists of
 * life cycle states, reuse items and folders, and commands that create, place, edit, move, delete
 * and download items. Loading runs through the Async methods, which return nothing and hand
 * results to a callback. The events announce a change to one item, a change to the item set, or
 * the end of loading. The Raise methods let a caller fire each of those three events through the
 * provider.
 */
using System;
using System.Collections.Generic;
using Melnotro.DesignReuse.Contracts.Callbacks;
using Melnotro.DesignReuse.Contracts.Enums;
using Melnotro.DesignReuse.Contracts.Events;
using Melnotro.DesignReuse.Contracts.Interfaces.Models;

namespace Melnotro.DesignReuse.Contracts.Interfaces.DataProviders
{
    /// <summary>
    ///     Provider for retrieving external data, and doing data actions like
    ///     Create snippet, Edit snippet, Place snippet... etc.
    /// </summary>
    public interface IReuseItemsProvider
    {
        event EventHandler<ReuseItemChangedEventArgs> ReuseItemChanged;
        event EventHandler<EventArgs> ReuseItemsChanged;
        event EventHandler<ReuseItemsLoadedEventArgs> ReuseItemsLoaded;

        #region IReuseDataProvider Properties

            /// <summary>
            /// Gets the name of the Provider.
            /// </summary>
            string Name { get; }

            ConnectionType ConnectionType { get; }

            List<ILifeCycleState> LifeCycleStates { get; }

            List<IReuseItem> ReuseItems { get; }

            List<IReuseItemsFolder> ReuseItemsFolders { get; }

            bool IsLoaded { get; }

        #endregion

        #region IReuseDataProvider Methods

        /// <summary>
        /// The result comes back through the callback rather than a return value, and the flag is
        /// passed on so the refresh can include hidden entities.
        /// </summary>
        void AsyncRefreshProviderData(bool showHiddenEntities,
                                      ReuseItemsProviderDataLoadedCallback callback);

        void AsyncLoadWhereUsedData(string itemGuid,
                                    WhereUsedDataLoadedCallback callback);

        void CancelRefreshProviderData();

        /// <summary>
        /// Both folder values are out parameters, so every implementation must set them before it
        /// returns, even when it returns false.
        /// </summary>
        bool GetDefaultFolder(string contentTypeGuid, out string folderGuid,
                              out string folderPath);

        /// <summary>
        /// The ref parameters go in holding the current folder and come back holding whatever the
        /// method leaves in them.
        /// </summary>
        bool ChooseFolder(ref string folderGuid, ref string folderPath);

        bool ConfigFolders();

        bool CreateSnippet(string name, string description,
                           string folderGuid, string folderPath);

        bool SaveSnippetToServer(string name, string description,
                                 string dataFullFileName);

        bool ChangeSnippetProperties(string name, string description,
                                     string dataFullFileName, string newTargetPath);

        bool CanPlaceSnippet(string dataFullFileName);

        /// <summary>
        /// CanPlaceSnippet takes the same file name and returns a bool, so a caller can check
        /// before placing.
        /// </summary>
        void PlaceSnippet(string dataFullFileName,
                          string vaultGuid, string itemRevisionGuid, bool placeAsBlock);

        bool CanPlaceReuseBlock();

        void PlaceReuseBlock(string itemGuid, string itemRevisionGuid, bool placeAsBlock,
                             string selectedItemGuid, string selectedItemRevisionGuid);

        bool CanPlaceManagedSheet();

        void PlaceManagedSheet(string itemGuid, string itemRevisionGuid);


        void EditReuseItem(string itemRevisionGuid);

        void RenameReuseItem(string itemRevisionGuid);

        bool MoveReuseItem(string itemGuid);

        void CloneReuseItem(string itemRevisionGuid);

        bool DeleteReuseItem(string itemGuid, string name);

        void OpenItemRevisionHistory(string itemGuid, string itemRevisionGuid);

        bool ChangeItemRevisionState(string itemRevisionGuid);

        void DownloadItemRevision(string itemRevisionGuid);


        bool EditItemPermissions(string itemGuid);

        bool EditItemProperties(string itemGuid);

        void AsyncLoadReuseItemsModels();


        void RaiseReuseItemChanged(ReuseItemChangedEventArgs itemChangedEventArgs);
        void RaiseReuseItemsChanged(EventArgs args);
        void RaiseReuseItemsLoaded();

        #endregion
    }
}
