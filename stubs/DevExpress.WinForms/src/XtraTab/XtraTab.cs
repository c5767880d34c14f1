// Stand-in for DevExpress.XtraTab of the DevExpress WinForms suite (see the README's stand-ins): a tab
// control built on TabControl whose pages' area is laid out by the view info of its paint style, made
// by the registrator of that name.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab.Drawing;
using DevExpress.XtraTab.Registrator;
using DevExpress.XtraTab.ViewInfo;

namespace DevExpress.XtraTab
{
    /// <summary>What a tab control's view info lays out.</summary>
    public interface IXtraTab
    {
        /// <summary>The pages' area before the view info adjusts it.</summary>
        Rectangle PageBounds { get; }
    }

    public class PageAppearance
    {
        public AppearanceObject Header { get; } = new AppearanceObject();
        public AppearanceObject PageClient { get; } = new AppearanceObject();

        public void Reset()
        {
            Header.Reset();
            PageClient.Reset();
        }
    }

    /// <summary>
    /// A tab control: its paint style picks a registrator of <see cref="PaintStyleCollection.DefaultPaintStyles"/>
    /// (an unknown name picks the default one), whose view info gives the pages' area.
    /// </summary>
    public partial class XtraTabControl : TabControl, IXtraTab, ISupportLookAndFeel
    {
        private string paintStyleName = "Default";
        private BaseTabControlViewInfo viewInfo;

        public XtraTabControl() { LookAndFeel = new UserLookAndFeel(this); }

        public UserLookAndFeel LookAndFeel { get; }
        public bool IgnoreChildren => false;
        public BorderStyles BorderStyle { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public PageAppearance AppearancePage { get; } = new PageAppearance();

        public string PaintStyleName
        {
            get => paintStyleName;
            set
            {
                paintStyleName = value;
                viewInfo = null;
                PerformLayout();
            }
        }

        public BaseTabControlViewInfo ViewInfo =>
            viewInfo ??= (PaintStyleCollection.DefaultPaintStyles[paintStyleName] ?? PaintStyleCollection.DefaultPaintStyles["Default"]).CreateViewInfo(this);

        public Rectangle PageBounds => base.DisplayRectangle;

        public override Rectangle DisplayRectangle => ViewInfo.PageClientBounds;
    }
}

namespace DevExpress.XtraTab.Registrator
{
    /// <summary>Makes the view info and painter of one paint style.</summary>
    public class BaseViewInfoRegistrator
    {
        public virtual string ViewName => "Default";
        public virtual BaseTabControlViewInfo CreateViewInfo(IXtraTab tabControl) => new BaseTabControlViewInfo(tabControl);
        public virtual BaseTabPainter CreatePainter(IXtraTab tabControl) => new BaseTabPainter(tabControl);
    }

    public class WindowsXPViewInfoRegistrator : BaseViewInfoRegistrator
    {
        public override string ViewName => "WindowsXP";
        public override BaseTabControlViewInfo CreateViewInfo(IXtraTab tabControl) => new WindowsXPTabControlViewInfo(tabControl);
    }

    /// <summary>The paint styles by name; one added under a name already there replaces it.</summary>
    public class PaintStyleCollection
    {
        private readonly Dictionary<string, BaseViewInfoRegistrator> styles = new Dictionary<string, BaseViewInfoRegistrator>();

        public PaintStyleCollection()
        {
            Add(new BaseViewInfoRegistrator());
            Add(new WindowsXPViewInfoRegistrator());
        }

        public static PaintStyleCollection DefaultPaintStyles { get; } = new PaintStyleCollection();

        public BaseViewInfoRegistrator this[string name] => name != null && styles.TryGetValue(name, out var r) ? r : null;

        public IEnumerable<string> Names => styles.Keys.ToList();

        public void Add(BaseViewInfoRegistrator registrator) => styles[registrator.ViewName] = registrator;
    }
}

namespace DevExpress.XtraTab.ViewInfo
{
    /// <summary>The layout of a tab control: its pages' area as the control gives it.</summary>
    public class BaseTabControlViewInfo
    {
        public BaseTabControlViewInfo(IXtraTab tabControl) { TabControl = tabControl; }

        public IXtraTab TabControl { get; }

        public Rectangle PageClientBounds => CalcPageClientBounds();

        protected virtual Rectangle CalcPageClientBounds() => TabControl.PageBounds;
    }

    public class WindowsXPTabControlViewInfo : BaseTabControlViewInfo
    {
        public WindowsXPTabControlViewInfo(IXtraTab tabControl) : base(tabControl) { }
    }
}

namespace DevExpress.XtraTab.Drawing
{
    /// <summary>Paints a tab control; the TabControl it is built on draws itself here.</summary>
    public class BaseTabPainter
    {
        public BaseTabPainter(IXtraTab tabControl) { TabControl = tabControl; }
        public IXtraTab TabControl { get; }
    }
}
