using Plugins.FolderAspects.FlexibleBrowseItems.Wpf.Models;
using DXP;
using System;
using System.ComponentModel;

namespace Plugins.FolderAspects.FlexibleBrowseItems.Wpf.ViewModels
{
    /// <summary>
    /// Declares a grid item. Used in the grid and in the item/source panel.
    /// </summary>
    public interface IGridItem
    {
        /// <summary>
        /// The generated GUID of folder item.
        /// </summary>
        string GUID { get; }

        /// <summary>
        /// The image path for the grid item image.
        /// </summary>
        string ImagePath { get; }

        /// <summary>
        /// The (HRID) based comment as filled in the
        /// ECAD or MCAD CAD System. Only provided via EDP.
        /// </summary>
        string Comment { get; }

        /// <summary>
        /// The component state color. 
        /// </summary>
        string StateHtmlColor { get; }

        /// <summary>
        /// Contains the server's item state as text.
        /// </summary>
        string State { get; }

        /// <summary>
        /// Contains the component type as of standards by the IPC.
        /// </summary>
        string ComponentType { get; }

        /// <summary>
        /// Formats and returns the item's release date.
        /// </summary>
        string ReleaseDateText { get; }

        /// <summary>
        /// Item's release notes.
        /// </summary>
        string ReleaseNotes { get; }

        /// <summary>
        /// Item's description.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// The folder GUID of the item.
        /// </summary>
        string FolderGUID { get; }

        /// <summary>
        /// The folder name of the item.
        /// </summary>
        string Folder { get; }

        /// <summary>
        /// The content type GUID of the item.
        /// </summary>
        string ContentTypeGUID { get; }

        /// <summary>
        /// The content type name of the item.
        /// </summary>
        string ContentType { get; }

        /// <summary>
        /// The HRID of a kit item.
        /// </summary>
        string ItemHRID { get; }

        /// <summary>
        /// The GUID of a kit item.
        /// </summary>
        string ItemGUID { get; }

        /// <summary>
        /// The name of a kit item.
        /// </summary>
        string ItemName { get; }

        /// <summary>
        /// The item's HRID
        /// </summary>
        string HRID { get; }

        /// <summary>
        /// The item's release date.
        /// </summary>
        DateTime? ReleaseDate { get; }

        /// <summary>
        /// Used to differenciate the gird items in the item/source panel.
        /// </summary>
        bool IsLastRow { get; }
    }
}
