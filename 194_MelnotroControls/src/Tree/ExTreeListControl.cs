/*
 * User control that hosts one docked ExTreeList and forwards much of its API, so designers and
 * callers configure the inner tree through the wrapper. The wrapper keeps no copies: each property
 * reads and writes the tree directly, and the TreeList property and the exTreeList field name the
 * same object. The constructor must run InitializeComponent first, because every forwarding member
 * dereferences the tree; it then turns on double buffering and hooks the border painting.
 * BeginInit and EndInit are empty, so designer code that brackets this control does not bracket
 * the tree.
 */
#region Using Directives
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.LookAndFeel;
using Melnotro.Controls.Skins;
using Melnotro.Controls.Interfaces;
using DevExpress.XtraEditors;
using DevExpress.Utils.Serializing;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;
using DevExpress.Utils.Design;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
#endregion

namespace Melnotro.Controls.Tree
{
    public class ExTreeListControl : DevExpress.XtraEditors.XtraUserControl, ISupportInitialize, IMelnotroCustomControl
    {
        private IContainer components;
        private ExTreeList exTreeList;

        public ExTreeListControl()
        {
            InitializeComponent();
            // Paints the user control through an off-screen buffer, which suppresses flicker when
            // the border is redrawn.
            DoubleBuffered = true;
            EnableCustomDraw();
        }

        /// <summary>
        /// Draws the border inset by one pixel on the right and bottom, because DrawRectangle
        /// covers width plus one pixels: a 729 by 355 client area gives an outline from 0,0 to
        /// 728,354.
        /// </summary>
        private void ExTreeListControlPaint(object sender, PaintEventArgs e)
        {
            var rect = new Rectangle(0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            e.Graphics.DrawRectangle(Style.DefaultBorderPen, rect);
        }

        public void RefreshCell(TreeListNode node, TreeListColumn column)
        {
            TreeList.RefreshCell(node, column);
        }

        private void TreeListTopVisibleNodeIndexChanged(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Maps the scroll position straight to a node index: a new value of 12 makes the node at
        /// visible index 12 the top row.
        /// </summary>
        private void VScrollBarScroll(object sender, ScrollEventArgs e)
        {
            exTreeList.TopVisibleNodeIndex = e.NewValue;
        }

        public ExTreeList TreeList
        {
            get { return exTreeList; }
        }

        /// <summary>
        /// Hidden from the property grid and kept out of designer-generated code; assigning it
        /// moves focus inside the inner tree.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TreeListNode FocusedNode
        {
            get { return TreeList.FocusedNode; }
            set { TreeList.FocusedNode =  value; }
        }

        /// <summary>
        /// Converts to coordinates of the inner tree, not of this control. Declared without
        /// override or new, it hides Control.PointToClient, so callers holding a plain Control
        /// reference get this control's own conversion instead.
        /// </summary>
        public Point PointToClient(Point point)
        {
            return TreeList.PointToClient(point);
        }

        public string EmptyText
        {
            get { return TreeList.EmptyText; }
            set { TreeList.EmptyText = value; }
        }

        /// <summary>
        /// Forwards to the tree and leaves this control's own flag unchanged, so drops land on the
        /// inner tree and drag events must be handled there.
        /// </summary>
        public override bool AllowDrop
        {
            get
            {
                return TreeList.AllowDrop;
            }
            set
            {
                TreeList.AllowDrop = value;
            }
        }

        /// <summary>
        /// Each DefaultValue here tells the designer which value to leave out of generated code;
        /// BorderStyles.Default and 19 match what InitializeComponent assigns.
        /// </summary>
        [Category("Appearance"), DefaultValue(BorderStyles.Default), XtraSerializableProperty()]
        public BorderStyles BorderStyle
        {
            get { return TreeList.BorderStyle; }
            set { TreeList.BorderStyle = value; }
        }

        /// <summary>
        /// Get-only with content serialization: the designer writes the appearance settings into
        /// the tree's existing collection rather than replacing it.
        /// </summary>
        [Category("Appearance"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        XtraSerializableProperty(XtraSerializationVisibility.Content, XtraSerializationFlags.DefaultValue),
        XtraSerializablePropertyId(1)]
        public TreeListAppearanceCollection Appearance
        {
            get { return TreeList.Appearance; }
        }

        [Localizable(true), Category("Appearance"), XtraSerializableProperty(), DefaultValue(19)]
        public int ColumnPanelRowHeight
        {
            get { return TreeList.ColumnPanelRowHeight; }
            set { TreeList.ColumnPanelRowHeight = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        Browsable(true), 
        XtraSerializableProperty(true, true, true)]
        public TreeListColumnCollection Columns
        {
            get { return TreeList.Columns; }
        }

        [Category("Behavior"), DefaultValue(TreeListDragNodesMode.None)]
        public TreeListDragNodesMode DragNodesMode
        {
            get { return TreeList.DragNodesMode; }
            set { TreeList.DragNodesMode = value; }
        }

        /// <summary>
        /// This and the Empty* members after it pass straight through to the tree;
        /// InitializeComponent seeds them with a null action, blank texts, a white background and
        /// 8.25 point fonts.
        /// </summary>
        public Action EmptyAction
        {
            get { return TreeList.EmptyAction; }
            set { TreeList.EmptyAction = value; }
        }

        public Font EmptyActionFont
        {
            get { return TreeList.EmptyActionFont; }
            set { TreeList.EmptyActionFont = value; }
        }

        public string EmptyActionText
        {
            get { return TreeList.EmptyActionText; }
            set { TreeList.EmptyActionText = value; }
        }

        public System.Drawing.Color EmptyColor
        {
            get { return TreeList.EmptyColor; }
            set { TreeList.EmptyColor = value; }
        }

        public System.Drawing.Color EmptyTextColor
        {
            get { return TreeList.EmptyTextColor; }
            set { TreeList.EmptyTextColor = value; }
        }

        public Font EmptyTextFont
        {
            get { return TreeList.EmptyTextFont; }
            set { TreeList.EmptyTextFont = value; }
        }

        /// <summary>
        /// The option groups are get-only objects owned by the tree; the designer serializes their
        /// contents in place.
        /// </summary>
        [Category("Options"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public OptionsLayoutTreeList OptionsLayout
        {
            get { return TreeList.OptionsLayout; }
        }

        [
        Category("Options"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        XtraSerializableProperty(XtraSerializationVisibility.Content, XtraSerializationFlags.DefaultValue)
        ]
        public TreeListOptionsMenu OptionsMenu
        {
            get { return TreeList.OptionsMenu; }
        }

        [
        Category("Options"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        XtraSerializableProperty(XtraSerializationVisibility.Content, XtraSerializationFlags.DefaultValue)]
        public TreeListOptionsSelection OptionsSelection
        {
            get { return TreeList.OptionsSelection; }
        }

        [
        Category("Options"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        XtraSerializableProperty(XtraSerializationVisibility.Content, XtraSerializationFlags.DefaultValue)]
        public TreeListOptionsView OptionsView
        {
            get { return TreeList.OptionsView; }
        }

        [
        Category("Options"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        XtraSerializableProperty(XtraSerializationVisibility.Content, XtraSerializationFlags.DefaultValue)]
        public TreeListOptionsBehavior OptionsBehavior
        {
            get { return TreeList.OptionsBehavior; }
        }

        [
        Category("Options"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        XtraSerializableProperty(XtraSerializationVisibility.Content, XtraSerializationFlags.DefaultValue)]
        public TreeListOptionsCustomization OptionsCustomization
        {
            get { return TreeList.OptionsCustomization; }
        }

        /// <summary>
        /// With bound data the tree builds its hierarchy from this field and KeyFieldName: a row
        /// with ParentID 2 is nested under the row whose ID is 2.
        /// </summary>
        [Category("Data"), XtraSerializableProperty(),
        TypeConverter("DevExpress.XtraTreeList.Design.TypeConverters.FieldNameTypeConverter, DevExpress.XtraTreeList.v14.2.Design"), DefaultValue("ParentID")]
        public string ParentFieldName
        {
            get { return TreeList.ParentFieldName; }
            set { TreeList.ParentFieldName = value; }
        }

        [Category("Appearance"), DefaultValue(ShowButtonModeEnum.ShowForFocusedCell), Localizable(true), XtraSerializableProperty()]
        public ShowButtonModeEnum ShowButtonMode
        {
            get { return TreeList.ShowButtonMode; }
            set { TreeList.ShowButtonMode = value; }
        }

        [Category("Appearance"), DefaultValue(LineStyle.Solid), XtraSerializableProperty]
        public LineStyle TreeLineStyle
        {
            get { return TreeList.TreeLineStyle; }
            set { TreeList.TreeLineStyle = value; }
        }

        /// <summary>
        /// Declared without override, so it hides Control.Font: code holding a Control reference
        /// reads and sets this control's font, while this property reaches the tree's font.
        /// </summary>
        public Font Font
        {
            get { return TreeList.Font; }
            set { TreeList.Font = value; }
        }

        [Category("Data"), XtraSerializableProperty(), DefaultValue("ID"),
        TypeConverter("DevExpress.XtraTreeList.Design.TypeConverters.FieldNameTypeConverter, DevExpress.XtraTreeList.v14.2.Design")]
        public string KeyFieldName
        {
            get { return TreeList.KeyFieldName; }
            set { TreeList.KeyFieldName = value; }
        }

        [Browsable(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        Category("Data"),
        Editor("DevExpress.XtraTreeList.Design.NodesEditor, DevExpress.XtraTreeList.v14.2.Design", typeof(System.Drawing.Design.UITypeEditor))]
        public TreeListNodes Nodes
        {
            get { return TreeList.Nodes; }
        }

        /// <summary>
        /// The methods from here on call the field directly; it is the same object the TreeList
        /// property returns.
        /// </summary>
        public void ClearNodes()
        {
            exTreeList.ClearNodes();
        }

        public void ClearFocusedColumn()
        {
            exTreeList.ClearFocusedColumn();
        }

        /// <summary>
        /// Pair each call with EndUpdate; the tree defers repainting until the matching EndUpdate.
        /// </summary>
        public void BeginUpdate()
        {
            exTreeList.BeginUpdate();
        }

        public void EndUpdate()
        {
            exTreeList.EndUpdate();
        }

        public TreeListMultiSelection Selection
        {
            get { return exTreeList.Selection; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Browsable(false), InheritableCollection()]
        public RepositoryItemCollection RepositoryItems
        {
            get { return TreeList.RepositoryItems; }
        }

        [Category("Appearance"), TypeConverter(typeof(DevExpress.Utils.Design.ImageCollectionImagesConverter)), DefaultValue(null)]
        public object SelectImageList
        {
            get { return TreeList.SelectImageList; }
            set { TreeList.SelectImageList = value; }
        }

        [Category("Appearance"), TypeConverter(typeof(DevExpress.Utils.Design.ImageCollectionImagesConverter)), DefaultValue(null)]
        public object StateImageList
        {
            get { return TreeList.StateImageList; }
            set { TreeList.StateImageList = value; }
        }

        public void UpdateStyle()
        {
            TreeList.UpdateStyle();
        }

        /// <summary>
        /// The point is taken in the tree's client coordinates, so screen points should go through
        /// PointToClient above first, for example Cursor.Position converted and then passed here.
        /// </summary>
        public TreeListHitInfo CalcHitInfo(System.Drawing.Point point)
        {
            return exTreeList.CalcHitInfo(point);
        }

        #region ISupportInitialize Members

        /// <summary>
        /// Does nothing; the tree's own initialization is bracketed inside InitializeComponent
        /// instead.
        /// </summary>
        public void BeginInit()
        {
            
        }

        public void EndInit()
        {
            
        }

        #endregion

        #region Melnotro.Controls.Interfaces.IMelnotroCustomControl

        public void DisableCustomDraw()
        {
            Paint -= ExTreeListControlPaint;
        }

        /// <summary>
        /// Each call adds another subscription, so enabling twice draws the border twice per paint,
        /// and it then takes two DisableCustomDraw calls to stop it.
        /// </summary>
        public void EnableCustomDraw()
        {
            Paint += ExTreeListControlPaint;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Base disposal also disposes child controls, which includes the inner tree.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds the tree with fixed colours: focused and selected rows share one highlight colour
        /// with window-coloured text, and a row shown while the tree lacks focus uses the
        /// button-face colour. The Use* flags must stay true or these colours are ignored. The flat
        /// look-and-feel with UseDefaultLookAndFeel off keeps the application-wide skin from
        /// restyling the tree, and Dock Fill makes the design size only a starting point.
        /// </summary>
        private void InitializeComponent()
        {
            this.exTreeList = new ExTreeList();
            ((ISupportInitialize)(this.exTreeList)).BeginInit();
            this.SuspendLayout();
            // 
            // exTreeList
            // 
            this.exTreeList.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(51, 153, 255);
            this.exTreeList.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.FromArgb(51, 153, 255);
            this.exTreeList.Appearance.FocusedRow.ForeColor = SystemColors.Window;
            this.exTreeList.Appearance.FocusedRow.Options.UseBackColor = true;
            this.exTreeList.Appearance.FocusedRow.Options.UseForeColor = true;
            this.exTreeList.Appearance.HideSelectionRow.BackColor = SystemColors.ButtonFace;
            this.exTreeList.Appearance.HideSelectionRow.BackColor2 = SystemColors.ButtonFace;
            this.exTreeList.Appearance.HideSelectionRow.ForeColor = SystemColors.WindowText;
            this.exTreeList.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.exTreeList.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.exTreeList.Appearance.Row.BackColor = SystemColors.Window;
            this.exTreeList.Appearance.Row.BackColor2 = SystemColors.Window;
            this.exTreeList.Appearance.Row.Options.UseBackColor = true;
            this.exTreeList.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(51, 153, 255);
            this.exTreeList.Appearance.SelectedRow.BackColor2 = System.Drawing.Color.FromArgb(51, 153, 255);
            this.exTreeList.Appearance.SelectedRow.ForeColor = SystemColors.Window;
            this.exTreeList.Appearance.SelectedRow.Options.UseBackColor = true;
            this.exTreeList.Appearance.SelectedRow.Options.UseForeColor = true;
            this.exTreeList.BorderStyle = BorderStyles.Default;
            this.exTreeList.ColumnPanelRowHeight = 19;
            this.exTreeList.Dock = DockStyle.Fill;
            this.exTreeList.DrawSingleBorder = false;
            this.exTreeList.EmptyAction = null;
            this.exTreeList.EmptyActionFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.exTreeList.EmptyActionText = "";
            this.exTreeList.EmptyColor = System.Drawing.Color.White;
            this.exTreeList.EmptyText = "";
            this.exTreeList.EmptyTextColor = System.Drawing.Color.FromArgb(96, 96, 96);
            this.exTreeList.EmptyTextFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.exTreeList.Location = new Point(0, 0);
            this.exTreeList.LookAndFeel.Style = LookAndFeelStyle.Flat;
            this.exTreeList.LookAndFeel.UseDefaultLookAndFeel = false;
            this.exTreeList.Name = "exTreeList";
            this.exTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.exTreeList.OptionsView.ColumnHeaderAutoHeight = DefaultBoolean.False;
            this.exTreeList.OptionsView.FocusRectStyle = DrawFocusRectStyle.RowFullFocus;
            this.exTreeList.Size = new Size(729, 355);
            this.exTreeList.TabIndex = 0;
            // 
            // ExTreeListControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.exTreeList);
            this.Name = "ExTreeListControl";
            this.Size = new Size(729, 355);
            ((ISupportInitialize)(this.exTreeList)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
