/*
 * Wraps one where-used record as a tree node for display. The constructor converts the release
 * date to local time and copies lifecycle details for component records. It builds a child node
 * for each child record, passing on the same command sender. The icon comes from a document kind
 * string chosen by content type. The navigate command sends the record's vault guid and revision
 * id through the command sender.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media;
using Melnotro.Controls.Wpf;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.UI.Utils;
using Melnotro.Infrastructure.Extensions;
using Melnotro.WhereUsed.Interfaces;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels
{
    public class WhereUsedItemViewModel : NotifyPropertyChangedBase
    {
        private readonly ICommandSender? commandSender;
        private readonly IWhereUsedData whereUsedData;

        public ObservableCollection<WhereUsedItemViewModel> ChildItems { get; } = new();

        /// <summary>
        /// Stays Transparent unless the record is component data, in which case the constructor
        /// replaces it with the converted lifecycle color.
        /// </summary>
        public Color LifeCycleStateColor { get; } = Colors.Transparent;

        public WhereUsedItemViewModel(ICommandSender? commandSender, IWhereUsedData data)
        {
            this.commandSender = commandSender;
            whereUsedData = data;
            // The date is converted once here; Date never reads the record again.
            Date = whereUsedData.ReleaseDate.ToLocalTime();

            NavigateCommand = new SimpleCommand(NavigateToRevisionCommand);

            if (whereUsedData is IWhereUsedComponentData componentData)
            {
                NeedToShowLifeCycleInfo = true;
                LifeCycleStateHrid = componentData.LifeCycleStateHrid;
                LifeCycleStateColor = componentData.LifeCycleStateColor.PcbColorToColor();
            }

            // The tree is built recursively, so its depth follows the child data.
            foreach (var child in whereUsedData.ChildData) ChildItems.Add(new WhereUsedItemViewModel(commandSender, child));
            
            ChildItemsSummary = whereUsedData.ChildDataSummary;
            // Children are shown only for items that are not soft-deleted and that have at least
            // one child.
            ShowChildItems = !IsItemSoftDeleted && ChildItems.Count > 0;
        }

        public string ChildItemsSummary { get; }

        public bool ShowChildItems { get; }

        /// <summary>
        /// Recomputed on every read. Returns null for content types without a document kind, which
        /// means no icon.
        /// </summary>
        public string IconPath
        {
            get
            {
                var docKind = GetDocumentKindString(ContentType);
                return !string.IsNullOrEmpty(docKind) 
                    ? DXP.GlobalVars.ImageService.GetIconPathFromDocumentKind(docKind, ImageSize.x16) 
                    : null;
            }
        }

        public bool IsItemSoftDeleted => whereUsedData.IsItemSoftDeleted;

        public string Name => whereUsedData.Name;

        public DateTime Date { get; }

        public int TimesUsed => whereUsedData.TimesUsed;

        public WhereUsedContentType ContentType => whereUsedData.ContentType;

        public ICommand NavigateCommand { get; }

        /// <summary>
        /// Read from the record; NavigateToRevisionCommand itself does not check it.
        /// </summary>
        public bool CanNavigate => whereUsedData.CanNavigateToRevision;

        public bool NeedToShowLifeCycleInfo { get; }

        public string? LifeCycleStateHrid { get; }

        /// <summary>
        /// Project, ReuseBlock and Sheet each map to a kind string. Component, TopAssembly and any
        /// other value map to the empty string.
        /// </summary>
        private string GetDocumentKindString(WhereUsedContentType contentType)
        {
            switch (contentType)
            {
                case WhereUsedContentType.Project:
                    return "PCBPROJECT";
                case WhereUsedContentType.ReuseBlock:
                    return "ReuseBlock";
                case WhereUsedContentType.Sheet:
                    return "SCH";
                case WhereUsedContentType.Component:
                case WhereUsedContentType.TopAssembly:
                default:
                    return string.Empty;
            }
        }

        private void NavigateToRevisionCommand()
        {
            var vaultGuid = whereUsedData.VaultGuid;
            var revisionHrid = whereUsedData.RevisionHrid;
            // With a null command sender, nothing is sent.
            commandSender?.NavigateToRevision(vaultGuid, revisionHrid);
        }
    }
}
