/*
 * Tree item for a part. Its caption is either an override, given at construction or through the
 * setter, or it is built from the part's designator, title and file name, with the hidden suffix
 * when the item is not visible. UpdateObjectState refreshes those three fields from the core part
 * model and skips any source that is not a part model.
 */
using Melnotro.Designer.MultiBoardAssembly.Contracts;
using MultiBoardAssembly.DocumentPanel.Contracts;
using MultiBoardAssembly.DocumentPanel.Models.MultiboardAssemblyTree;
using RT_MBA.DataModel;
using System.IO;

namespace MultiBoardAssembly.DocumentPanel.ViewModels.MultiboardAssemblyTree
{
    public class PartViewModelBase : AssemblyTreeItemViewModelBase
    {
        private string captionOverride;

        public PartViewModelBase(IAssemblyTreeViewModel parentTreeViewModel, IDataObject dataModel) :
            base(parentTreeViewModel, dataModel)
        {
        }

        public PartViewModelBase(IAssemblyTreeViewModel parentTreeViewModel, IDataObject dataModel,
            string captionOverride) : base(parentTreeViewModel, dataModel)
        {
            this.captionOverride = captionOverride;
        }

        public override string Caption
        {
            get
            {
                // An empty override counts as none, so setting Caption to "" or null brings back
                // the built caption.
                if (string.IsNullOrEmpty(this.captionOverride))
                {
                    var part = DataObject as IPartDataObject;

                    var caption = new System.Text.StringBuilder();

                    // Designator and title are used only when they are not blank. For example,
                    // "U1", "Controller" and "lib/ctrl.part" give "U1 – Controller (ctrl.part)".
                    if (!string.IsNullOrWhiteSpace(part?.Designator))
                    {
                        caption.Append(part.Designator);
                    }

                    if (!string.IsNullOrWhiteSpace(part?.Title))
                    {
                        if (caption.Length > 0)
                        {
                            caption.Append(" – ");
                        }

                        caption.Append(part.Title);
                    }

                    if (caption.Length > 0)
                    {
                        caption.AppendFormat(" ({0})", Path.GetFileName(part?.PartFileName));
                    }
                    else
                    {
                        // With neither designator nor title, the caption is the bare file name; a
                        // missing part or file name leaves it empty apart from the hidden suffix.
                        caption.Append(Path.GetFileName(part?.PartFileName));
                    }

                    // Reads the view model's own IsVisible, unlike PCBBaseViewModel, which reads
                    // DataObject.IsVisible.
                    if (!this.IsVisible)
                    {
                        caption.Append(HiddenItemSuffix);
                    }

                    return caption.ToString();
                }
                return this.captionOverride;
            }
            set
            {
                // Notifies only when the override actually changes.
                if (this.captionOverride != value)
                {
                    this.captionOverride = value;
                    OnPropertyChanged(nameof(Caption));
                }
            }
        }

        public override void UpdateObjectState(IMBA_CoreObjectDataModel source)
        {
            base.UpdateObjectState(source);

            var srcPart = source as IMBA_PartDataModel;
            if (srcPart == null)
                return;

            // After the part-model check above, this cast assumes the data object is a
            // PartDataObject.
            var part = DataObject as PartDataObject;

            part.Designator = srcPart.GetECOProperties().GetDesignator();
            part.Title = srcPart.GetTitle();
            part.PartFileName = srcPart.GetDocumentPath();
        }
    }
}
