/*
 * A base user control for a result display. Setting IsPassCriteria or EnableResult calls a virtual
 * hook, and each hook calls the virtual UpdateImage, which does nothing here. Subclasses redraw by
 * overriding UpdateImage or the hooks. The explicit IResultView members map Location, Width,
 * Height and Visible straight onto the Control properties, so a caller holding only the interface,
 * such as PinModelViewControl, moves and shows the real control.
 */
using PDNAnalyzer.Interfaces.View;
using System.Drawing;
using System.Windows.Forms;

namespace PDNAnalyzer.Implementation.View
{
    public partial class ResultViewControl : UserControl, IResultView
    {
        #region - [Public members] -
        public ResultViewControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Only stored here; nothing in this class reads it.
        /// </summary>
        public Control RefViewControl { get; set; }
        protected virtual void OnStatusChanged()
        {
            UpdateImage();
        }

        private bool isPassCriteria = false;
        public bool IsPassCriteria
        {
            get
            {
                return isPassCriteria;
            }
            set
            {
                // The field is assigned before the hook runs, so UpdateImage already sees the new
                // value.
                isPassCriteria = value;
                OnStatusChanged();
            }
        }


        protected virtual void OnEnabledResultChanged()
        {
            UpdateImage();
        }
        bool enableResult;
        public bool EnableResult
        {
            get
            {
                return enableResult;
            }
            set
            {
                enableResult = value;
                OnEnabledResultChanged();
            }
        }

        public virtual void UpdateImage()
        {
        }

        #region - IResultView -
        Point IResultView.Location
        {
            get
            {
                return this.Location;
            }
            set
            {
                this.Location = value;
            }
        }

        int IResultView.Width
        {
            get
            {
                return this.Width;
            }
            set
            {
                this.Width = value;
            }
        }

        int IResultView.Height
        {
            get
            {
                return this.Height;
            }
            set
            {
                this.Height = value;
            }
        }

        bool IResultView.Visible
        {
            get
            {
                return this.Visible;
            }
            set
            {
                this.Visible = value;
            }
        }
        #endregion
        #endregion
    }
}
