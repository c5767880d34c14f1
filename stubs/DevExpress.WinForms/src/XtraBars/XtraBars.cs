// Stand-in for DevExpress.XtraBars of the DevExpress WinForms suite (see the README's stand-ins): the
// bar manager's controller (look and feel, bar and menu appearances) and the ribbon's backstage view,
// built on a Control whose tab items show their client controls.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    public class StateAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
        public AppearanceObject Pressed { get; } = new AppearanceObject();
        public AppearanceObject Disabled { get; } = new AppearanceObject();
    }

    public class SubMenuAppearances
    {
        public StateAppearances AppearanceMenu { get; } = new StateAppearances();
    }

    public class BarAppearances
    {
        public StateAppearances BarAppearance { get; } = new StateAppearances();
        public StateAppearances MainMenuAppearance { get; } = new StateAppearances();
        public SubMenuAppearances SubMenu { get; } = new SubMenuAppearances();
    }

    /// <summary>How the bars of the managers that use it look.</summary>
    public class BarAndDockingController : Component
    {
        public static BarAndDockingController Default { get; } = new BarAndDockingController();
        public UserLookAndFeel LookAndFeel { get; }
        public BarAppearances AppearancesBar { get; } = new BarAppearances();
        public BarAndDockingController() { LookAndFeel = new UserLookAndFeel(this); }
    }

    /// <summary>A form's bars; their look comes from its controller, else the default one.</summary>
    public class BarManager : Component
    {
        public BarManager() { }
        public BarManager(IContainer container) { container.Add(this); }
        public BarAndDockingController Controller { get; set; }
        public Form Form { get; set; }
        public BarAndDockingController GetController() => Controller ?? BarAndDockingController.Default;
    }
}

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }
}

namespace DevExpress.XtraBars.Ribbon
{
    public enum BackstageViewPaintStyle { Default, Flat, Skin }

    public abstract class BackstageViewItemBase
    {
        public string Caption { get; set; } = "";
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceSelected { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHover { get; } = new AppearanceObject();
    }

    public class BackstageViewButtonItem : BackstageViewItemBase
    {
        public event EventHandler ItemClick;
        internal void PerformClick() => ItemClick?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>A tab item: choosing it shows its client control.</summary>
    public class BackstageViewTabItem : BackstageViewItemBase
    {
        public BackstageViewClientControl ContentControl { get; set; }
    }

    public class BackstageViewClientControl : Panel
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class BackstageViewItemCollection : Collection<BackstageViewItemBase>
    {
        internal event EventHandler Changed;
        protected override void InsertItem(int index, BackstageViewItemBase item) { base.InsertItem(index, item); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>A backstage view: its items listed at the left, the chosen tab item's client control at the right.</summary>
    public class BackstageViewControl : Control
    {
        private readonly ListBox list = new ListBox { Dock = DockStyle.Left, Width = 150, IntegralHeight = false };
        private readonly Panel content = new Panel { Dock = DockStyle.Fill };
        private BackstageViewTabItem selectedTab;

        public BackstageViewControl()
        {
            Items = new BackstageViewItemCollection();
            Items.Changed += (s, e) => RefreshItems();
            list.DisplayMember = nameof(BackstageViewItemBase.Caption);
            // Button items are raised through the list's selection, so choosing the same button
            // twice in a row raises ItemClick only once, unlike the DevExpress backstage view,
            // which raises it on every click.
            list.SelectedIndexChanged += (s, e) =>
            {
                if (list.SelectedItem is BackstageViewTabItem tab) SelectedTab = tab;
                else if (list.SelectedItem is BackstageViewButtonItem button) button.PerformClick();
            };
            Controls.Add(content);
            Controls.Add(list);
        }

        public BackstageViewPaintStyle PaintStyle { get; set; }

        public BackstageViewItemCollection Items { get; }

        public BackstageViewTabItem SelectedTab
        {
            get => selectedTab;
            set
            {
                // Setting this in code changes only the shown control; the list's selection is
                // left where it was, unlike DevExpress, where the chosen tab is highlighted.
                selectedTab = value;
                content.Controls.Clear();
                if (value?.ContentControl != null)
                {
                    value.ContentControl.Dock = DockStyle.Fill;
                    content.Controls.Add(value.ContentControl);
                }
            }
        }

        private void RefreshItems()
        {
            // The list is rebuilt only when items are added or removed, so a caption changed
            // afterwards still shows its old text here.
            list.Items.Clear();
            list.Items.AddRange(Items.Cast<object>().ToArray());
        }
    }
}
