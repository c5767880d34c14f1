/*
 * Base row view-model that exposes the designator, item id, comment and footprint of its current
 * PcbComponentModel, and derives an image status from two flags. The text properties read straight
 * from the model, so a Model change announces all four again. A change to ShowImage or IsMain
 * announces ImageStatus again.
 */
using Melnotro.Controls.Wpf;
using Melnotro.PCB.Dialogs.ReuseTopologyDialog.Models;

namespace Melnotro.PCB.Dialogs.ReuseTopologyDialog.ViewModels
{
    public class PcbComponentViewModel : NotifyPropertyChangedBase
    {
        private PcbComponentModel model;
        private bool isMain;
        private bool showImage;

        public PcbComponentViewModel(PcbComponentModel model)
        {
            // The model is stored without any notification; the text properties read it directly.
            this.model = model;
        }

        public string Designator => model.Designator;

        public string DesignItemId => model.DesignItemId;

        public string Comment => model.Comment;

        public string Footprint => model.Footprint;

        public bool IsMain
        {
            get => isMain;
            set => Set(ref isMain, value);
        }

        public bool ShowImage
        {
            get => showImage;
            set => Set(ref showImage, value);
        }

        /// <summary>
        /// Virtual so the target row can turn an assignment into a swap between rows.
        /// </summary>
        public virtual PcbComponentModel Model
        {
            get => model;
            set => Set(ref model, value);
        }

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == nameof(Model))
            {
                RaisePropertyChanged(nameof(Designator));
                RaisePropertyChanged(nameof(DesignItemId));
                RaisePropertyChanged(nameof(Comment));
                RaisePropertyChanged(nameof(Footprint));
            }

            if (propertyName is nameof(ShowImage) or nameof(IsMain))
            {
                RaisePropertyChanged(nameof(ImageStatus));
            }
        }

        /// <summary>
        /// ShowImage decides first: when it is false the result is Empty whatever IsMain holds.
        /// When ShowImage is true, IsMain picks Main or NonMain.
        /// </summary>
        public MainComponentStatus ImageStatus
        {
            get
            {
                if (!ShowImage)
                {
                    return MainComponentStatus.Empty;
                }

                if (!isMain)
                {
                    return MainComponentStatus.NonMain;
                }

                return MainComponentStatus.Main;
            }
        }
    }
}
