// Stand-in for DevExpress.Utils.Menu of the DevExpress WinForms suite (see the README's stand-ins): a
// pop-up menu of captioned items, shown as a Windows Forms context menu at a point of a control.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace DevExpress.Utils.Menu
{
    public class DXMenuItem
    {
        public DXMenuItem(string caption, EventHandler click)
        {
            Caption = caption;
            Click += click;
        }

        public string Caption { get; set; }

        public event EventHandler Click;

        internal void OnClick() => Click?.Invoke(this, EventArgs.Empty);
    }

    public class DXPopupMenu
    {
        public List<DXMenuItem> Items { get; } = new List<DXMenuItem>();

        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    /// <summary>The look of the menus a menu manager shows.</summary>
    public class SkinMenuManager
    {
        public SkinMenuManager(UserLookAndFeel lookAndFeel)
        {
            LookAndFeel = lookAndFeel;
        }

        public UserLookAndFeel LookAndFeel { get; }
    }

    public static class MenuManagerHelper
    {
        /// <summary>The menu's items as a context menu of the control, at the point given.</summary>
        public static void ShowMenu(DXPopupMenu menu, UserLookAndFeel lookAndFeel, SkinMenuManager manager, Control control, Point point)
        {
            var strip = new ContextMenuStrip { BackColor = menu.Appearance.BackColor };
            foreach (var item in menu.Items)
            {
                var menuItem = item;
                strip.Items.Add(menuItem.Caption, null, (sender, e) => menuItem.OnClick());
            }
            strip.Show(control, point);
        }
    }
}
