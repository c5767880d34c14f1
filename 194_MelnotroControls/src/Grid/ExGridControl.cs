/*
 * Grid control whose default view is a custom ExGridView with always-visible column filter
 * buttons, plus a one-pixel border painted over the control. RegisterAvailableViewsCore adds
 * ExGridViewInfoRegistrator to the known views, CreateDefaultView then asks for a view by the name
 * "ExGridView", and the registrator builds both the view and its ExGridViewInfo. The string in
 * CreateDefaultView must equal the registrator's ViewName, because that name is the lookup key.
 */
#region Using Directives
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid;
using Melnotro.Controls.Interfaces;
using Melnotro.Controls.Skins;
#endregion

namespace Melnotro.Controls.Grid
{
    internal class ExGridViewInfo : DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo
    {
        public ExGridViewInfo(DevExpress.XtraGrid.Views.Grid.GridView view)
            : base(view)
        {

        }

        /// <summary>
        /// After the base pass, every filter button in the header is marked filtered and made
        /// visible, so each column shows one. The saved flag keeps the real state, and only columns
        /// that were actually filtered get the Hot state so they stand out. Bounds are recalculated
        /// because the button's visibility changed after the base layout.
        /// </summary>
        protected override void CalcColumnInfoState(GridColumnInfoArgs ci)
        {
            base.CalcColumnInfoState(ci);

            foreach (DrawElementInfo elementInfo in ci.InnerElements)
            {
                GridFilterButtonInfoArgs buttonInfo = elementInfo.ElementInfo as GridFilterButtonInfoArgs;

                if (buttonInfo != null)
                {
                    var filtered = buttonInfo.Filtered;

                    buttonInfo.Filtered = true;
                    elementInfo.Visible = true;

                    if (filtered)
                        elementInfo.ElementInfo.State = DevExpress.Utils.Drawing.ObjectState.Hot;

                    Painter.ElementsPainter.Column.CalcObjectBounds(ci);
                }
            }
        }

    } 

    public class ExGridViewInfoRegistrator : DevExpress.XtraGrid.Registrator.GridInfoRegistrator
    {
        public override string ViewName { get { return "ExGridView"; } }  

        public override BaseView CreateView(GridControl grid)
        {
            return new ExGridView(grid);
        }

        public override DevExpress.XtraGrid.Views.Base.ViewInfo.BaseViewInfo CreateViewInfo(BaseView view)
        {
            // The as-cast gives null for a view that is not a GridView.
            return new ExGridViewInfo(view as DevExpress.XtraGrid.Views.Grid.GridView);
        }
    }
         
    [ToolboxItem(true)]
    public class ExGridControl : DevExpress.XtraGrid.GridControl, IMelnotroCustomControl
    {
        private IContainer components;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        public ExGridControl()
        {
            EnableCustomDraw();
        }

        #region Melnotro.Controls.Interfaces.IMelnotroCustomControl

        public void DisableCustomDraw()
        {
            Paint -= ExGridControl_Paint;
        }

        public void EnableCustomDraw()
        {
            Paint += ExGridControl_Paint;
        }

        #endregion

        protected override BaseView CreateDefaultView()
        {
            return CreateView("ExGridView");
        }

        protected override void RegisterAvailableViewsCore(InfoCollection collection)
        {
            base.RegisterAvailableViewsCore(collection);
            collection.Add(new ExGridViewInfoRegistrator());
        }

        /// <summary>
        /// Width and height are reduced by one because DrawRectangle covers one pixel more than its
        /// size: for a 200 by 100 client area the outline runs from 0,0 to 199,99, the last visible
        /// pixels.
        /// </summary>
        private void ExGridControl_Paint(object sender, PaintEventArgs e)
        {
            var rect = new Rectangle(0, 0, ClientRectangle.Width - 1, ClientRectangle.Height - 1);
            e.Graphics.DrawRectangle(Style.DefaultBorderPen, rect);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((ISupportInitialize)(this.gridView1)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this;
            this.gridView1.Name = "gridView1";
            // 
            // ExGridControl
            // 
            this.MainView = this.gridView1;
            this.ViewCollection.AddRange(new BaseView[] { this.gridView1 });
            ((ISupportInitialize)(this.gridView1)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
