// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using DevExpress.Xpf.Core;

namespace DevExpress.Xpf.Bars {
    /// <summary>Names the link type that shows a bar item.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class LinkTypeAttribute : Attribute {
        public LinkTypeAttribute(Type linkType) {
            LinkType = linkType;
        }
        public Type LinkType { get; }
    }

    /// <summary>Where a bar item is shown; a link refers to its item.</summary>
    public abstract class BarItemLinkBase : DXFrameworkContentElement {
    }
    public class BarItemLink : BarItemLinkBase {
    }

    public enum GlyphSize {
        Default,
    }
    public enum LinkContainerType {
    }
    public enum LinksHolderType {
        BarLinkContainerItem,
    }

    /// <summary>Marks an element whose names register in the bar name scope.</summary>
    public interface IBarNameScopeSupport {
    }

    /// <summary>What holds bar items and their links (bars, menus, link containers).</summary>
    public interface ILinksHolder {
        CustomizedBarItemLinkCollection CustomizedItems { get; }
        BarItemLinkCollection Links { get; }
        CommonBarItemCollection Items { get; }
        IEnumerable ItemsSource { get; }
        BarItemLinkCollection ActualLinks { get; }
        ILinksHolder MergedParent { get; set; }
        void Merge(ILinksHolder holder);
        void UnMerge(ILinksHolder holder);
        void UnMerge();
        GlyphSize ItemsGlyphSize { get; }
        Size CustomItemsGlyphSize { get; }
        bool ShowDescription { get; }
        GlyphSize GetDefaultItemsGlyphSize(LinkContainerType linkContainerType);
        IEnumerator GetLogicalChildrenEnumerator();
        void OnLinkAdded(BarItemLinkBase link);
        void OnLinkRemoved(BarItemLinkBase link);
        LinksHolderType HolderType { get; }
        ImmediateActionsManager ImmediateActionsManager { get; }
        event ValueChangedEventHandler<BarItemLinkCollection> ActualLinksChanged;
        MergedLinksHolderCollection MergedChildren { get; }
    }

    /// <summary>A links holder that shows its links in place of itself.</summary>
    public interface IInplaceLinksHolder : ILinksHolder {
        bool? IsExpanded { get; }
        event ValueChangedEventHandler<bool?> IsExpandedChanged;
        void Update();
    }

    /// <summary>The actions a links holder runs at once (its owner may be null).</summary>
    public class ImmediateActionsManager {
        readonly object owner;
        public ImmediateActionsManager(object owner) {
            this.owner = owner;
        }
    }

    /// <summary>The links of a holder.</summary>
    public class BarItemLinkCollection : ObservableCollection<BarItemLinkBase> {
        readonly ILinksHolder holder;
        public BarItemLinkCollection(ILinksHolder holder) {
            this.holder = holder;
        }
    }

    /// <summary>The links a user added to a holder by customization.</summary>
    public class CustomizedBarItemLinkCollection : BarItemLinkCollection {
        public CustomizedBarItemLinkCollection(ILinksHolder holder) : base(holder) {
        }
    }

    /// <summary>The items a holder owns.</summary>
    public class CommonBarItemCollection : ObservableCollection<BarItem> {
        readonly ILinksHolder holder;
        public CommonBarItemCollection(ILinksHolder holder) {
            this.holder = holder;
        }
    }

    /// <summary>
    /// The holders merged into an owner. ActualLinks are the owner's own links while nothing is
    /// merged, else the owner's links followed by each merged holder's actual links; every change
    /// of the set makes them anew and raises ActualLinksChanged.
    /// </summary>
    public class MergedLinksHolderCollection : ObservableCollection<ILinksHolder> {
        readonly ILinksHolder owner;
        BarItemLinkCollection actualLinks;
        public MergedLinksHolderCollection(ILinksHolder owner) {
            this.owner = owner;
        }
        public event ValueChangedEventHandler<BarItemLinkCollection> ActualLinksChanged;
        public BarItemLinkCollection ActualLinks {
            get { return actualLinks ?? (actualLinks = BuildActualLinks()); }
        }
        BarItemLinkCollection BuildActualLinks() {
            if(Count == 0)
                return owner.Links;
            var links = new BarItemLinkCollection(owner);
            foreach(var link in owner.Links)
                links.Add(link);
            foreach(var holder in this)
                foreach(var link in holder.ActualLinks)
                    links.Add(link);
            return links;
        }
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e) {
            base.OnCollectionChanged(e);
            var oldLinks = actualLinks;
            actualLinks = BuildActualLinks();
            ActualLinksChanged?.Invoke(this, new ValueChangedEventArgs<BarItemLinkCollection>(oldLinks, actualLinks));
        }
    }
}
