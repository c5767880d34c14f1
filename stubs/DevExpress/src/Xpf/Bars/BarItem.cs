// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System.Collections;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using DevExpress.Xpf.Core;

namespace DevExpress.Xpf.Bars {
    /// <summary>What a bar item shows: its content, or its content and glyph.</summary>
    public enum BarItemDisplayMode {
        Content,
        ContentAndGlyph,
    }

    /// <summary>An item of bars and menus: a command with its parameter, content and glyph.</summary>
    public class BarItem : DXFrameworkContentElement {
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register("Command", typeof(ICommand), typeof(BarItem), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register("CommandParameter", typeof(object), typeof(BarItem), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty IsVisibleProperty = DependencyProperty.Register("IsVisible", typeof(bool), typeof(BarItem), new FrameworkPropertyMetadata(true));
        public static readonly DependencyProperty ContentProperty = DependencyProperty.Register("Content", typeof(object), typeof(BarItem), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty GlyphProperty = DependencyProperty.Register("Glyph", typeof(ImageSource), typeof(BarItem), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty BarItemDisplayModeProperty = DependencyProperty.Register("BarItemDisplayMode", typeof(BarItemDisplayMode), typeof(BarItem), new FrameworkPropertyMetadata(BarItemDisplayMode.Content));
        public ICommand Command {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }
        public object CommandParameter {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }
        public bool IsVisible {
            get { return (bool)GetValue(IsVisibleProperty); }
            set { SetValue(IsVisibleProperty, value); }
        }
        public object Content {
            get { return GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }
        public ImageSource Glyph {
            get { return (ImageSource)GetValue(GlyphProperty); }
            set { SetValue(GlyphProperty, value); }
        }
        public BarItemDisplayMode BarItemDisplayMode {
            get { return (BarItemDisplayMode)GetValue(BarItemDisplayModeProperty); }
            set { SetValue(BarItemDisplayModeProperty, value); }
        }
    }

    /// <summary>A button: runs its Command with its CommandParameter when clicked.</summary>
    public class BarButtonItem : BarItem {
    }

    /// <summary>A button with a drop-down part that opens its PopupControl.</summary>
    public class BarSplitButtonItem : BarButtonItem {
        public object PopupControl { get; set; }
    }

    /// <summary>A separator line between items.</summary>
    public class BarItemSeparator : BarItem {
    }

    /// <summary>An item that shows a list of links made from ItemLinksSource.</summary>
    public class BarLinkContainerItem : BarItem {
        public static readonly DependencyProperty ItemLinksSourceProperty = DependencyProperty.Register("ItemLinksSource", typeof(IEnumerable), typeof(BarLinkContainerItem), new FrameworkPropertyMetadata(null));
        public IEnumerable ItemLinksSource {
            get { return (IEnumerable)GetValue(ItemLinksSourceProperty); }
            set { SetValue(ItemLinksSourceProperty, value); }
        }
    }
}
