/*
 * Base for drawing items that own child items. It keeps the Children list and each child's Parent
 * link, searches the nested hierarchy, and pushes invalidation down to the children. Adding a
 * child sets its Parent and skips duplicates; removing a child clears its Parent. Any
 * property-change notification on the host invalidates every direct child unless
 * FreezeInvalidateChildren is on. BeginInitialize turns it on and EndInitialize turns it off, so a
 * batch of setup changes does not cascade. PropertySources maps property names to the settings
 * that GetLinkedProperty uses to find label children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Melnotro.Designer.SdDrawing.Implementation.Extensions;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Specifications;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation
{
    public abstract class ItemsHostDrawingDocumentItem : DrawingDocumentItem, ILinkedPropertyProvider
    {
        #region Private fields

        /// <summary>
        /// Keyed by property name. Nothing in this class adds entries; it is protected so derived
        /// hosts can fill it.
        /// </summary>
        protected readonly Dictionary<string, PropertySettings> PropertySources =
            new Dictionary<string, PropertySettings>();

        #endregion

        #region Public constructors

        protected ItemsHostDrawingDocumentItem(int id) : base(id)
        {
            Children = new List<DrawingDocumentItem>();
        }

        #endregion

        #region Public properties

        public List<DrawingDocumentItem> Children { get; }

        /// <summary>
        /// While true, InvalidateChildren and the OnPropertyChanged override stop pushing
        /// invalidation to the children.
        /// </summary>
        public bool FreezeInvalidateChildren { get; set; }

        #endregion

        #region Public methods

        public void AddChild(DrawingDocumentItem child)
        {
            if (child == null)
            {
                throw new ArgumentNullException(nameof(child));
            }

            AddChildImpl(child);

            // One notification per add; through the override it also invalidates every child
            // unless frozen.
            OnPropertyChanged(nameof(Children));
        }

        public void AddChildren(DrawingDocumentItem[] children)
        {
            if (children == null)
            {
                throw new ArgumentNullException(nameof(children));
            }

            // Elements are not null-checked one by one, duplicates are skipped by AddChildImpl,
            // and a single Children notification covers the whole batch.
            foreach (var child in children)
            {
                AddChildImpl(child);
            }

            OnPropertyChanged(nameof(Children));
        }

        public override void BeginInitialize()
        {
            // Set before the base call, so notifications raised during initialization do not
            // invalidate children.
            FreezeInvalidateChildren = true;

            base.BeginInitialize();
        }

        public override void EndInitialize(bool invalidate = true)
        {
            // Cleared before the base call, so notifications raised by the base are no longer
            // suppressed here.
            FreezeInvalidateChildren = false;

            base.EndInitialize(invalidate);
        }

        /// <summary>
        /// Depth-first search by reference through nested hosts; it returns true if the item sits
        /// at any depth below this host.
        /// </summary>
        public bool ExistDrawingItemInChild(DrawingDocumentItem item)
        {
            foreach (var child in Children)
            {
                if (child == item)
                {
                    return true;
                }

                if (child is ItemsHostDrawingDocumentItem itemsHost && itemsHost.ExistDrawingItemInChild(item))
                {
                    return true;
                }
            }

            return false;
        }

        public T[] GetChildren<T>(ISpecification<T> specification) where T : DrawingDocumentItem
        {
            // Filters direct children only, never grandchildren.
            return Children.OfType<T>().Where(specification.IsSatisfiedBy).ToArray();
        }

        /// <summary>
        /// Pre-order and depth-first: each child is checked before its subtree is searched, and the
        /// first match in list order wins. Returns null if nothing matches.
        /// </summary>
        public DrawingDocumentItem GetDrawingItemFirstInHierarchy(DrawingDocumentItemType itemType)
        {
            foreach (var child in Children)
            {
                if (child.ItemType == itemType)
                {
                    return child;
                }

                if (child is ItemsHostDrawingDocumentItem itemsHost)
                {
                    var found = itemsHost.GetDrawingItemFirstInHierarchy(itemType);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }

            return null;
        }

        public LinkedPropertyDocumentItem GetLinkedProperty(string propertyName)
        {
            var settings = GetPropertySettingByName(propertyName);
            // With no registered settings for the name, no child search happens, even if a
            // matching label exists.
            if (!settings.HasValue)
            {
                return null;
            }

            // Matches a direct label child whose value path equals the registered source path or
            // merely contains the property name. The Contains check is ordinal, so "Title" also
            // matches a path "SubTitle". The first match in child order is returned.
            return GetChildren(new ExpressionSpecification<LinkedPropertyDocumentItem>(property =>
                    property.PropertyValuePath == settings.Value.Source ||
                    property.PropertyValuePath.Contains(propertyName)))
                .FirstOrDefault();
        }

        public IEnumerable<PropertySettings> GetPropertiesSettings()
        {
            return PropertySources.Values;
        }

        public PropertySettings? GetPropertySettingByName(string propertyName)
        {
            if (PropertySources.TryGetValue(propertyName, out var setting))
            {
                return setting;
            }

            return null;
        }

        public void InvalidateChildren()
        {
            // Suppressed during initialization; see BeginInitialize.
            if (FreezeInvalidateChildren)
                return;

            foreach (var child in Children)
            {
                child.InvalidateVisual();
            }
        }

        public void InvalidateChildren(DrawingDocumentItemType itemType)
        {
            if (FreezeInvalidateChildren)
                return;

            // Unlike ValidateChildren, this filter is not snapshotted with ToArray, so Children
            // must not change while the children are being invalidated.
            var filteredChildren = Children.Where(item => item.ItemType == itemType);

            foreach (var child in filteredChildren)
            {
                child.InvalidateVisual();
            }
        }

        public void RemoveAllChild()
        {
            // Children are cleared without resetting their Parent, unlike RemoveChild.
            Children.Clear();

            OnPropertyChanged(nameof(Children));
        }

        public void RemoveChild(DrawingDocumentItem child)
        {
            if (child == null)
            {
                throw new ArgumentNullException(nameof(child));
            }

            RemoveChildImpl(child);

            OnPropertyChanged(nameof(Children));
        }

        public void RemoveChildren(DrawingDocumentItem[] children)
        {
            if (children == null)
            {
                throw new ArgumentNullException(nameof(children));
            }

            foreach (var child in children)
            {
                RemoveChildImpl(child);
            }

            OnPropertyChanged(nameof(Children));
        }

        /// <summary>
        /// Not gated by FreezeInvalidateChildren, so validation runs even during initialization.
        /// </summary>
        public virtual void ValidateChildren()
        {
            foreach (DrawingDocumentItem child in Children)
            {
                child.Validate();
            }
        }

        public virtual void ValidateChildren(DrawingDocumentItemType itemType)
        {
            // ToArray snapshots the filtered children before validation starts.
            var itemsForProcessing = Children.Where(item => item.ItemType == itemType).ToArray();

            foreach (DrawingDocumentItem child in itemsForProcessing)
            {
                child.Validate();
            }
        }

        #endregion



        /// <summary>
        /// Post-order: each child's descendants are yielded before the child itself, and the item
        /// passed in is never yielded. For example, host A with child B, which holds C, yields C
        /// and then B.
        /// </summary>
        protected IEnumerable<DrawingDocumentItem> GetAllChildrenFlat(DrawingDocumentItem item)
        {
            if (item is not ItemsHostDrawingDocumentItem host)
            {
                yield break;
            }

            foreach (var child in host.Children)
            {
                foreach (var grandChild in GetAllChildrenFlat(child))
                {
                    yield return grandChild;
                }

                yield return child;
            }
        }
        /// <summary>
        /// Every property change on a host, even one unrelated to layout, invalidates all direct
        /// children unless frozen; the base notification is raised first.
        /// </summary>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            if (FreezeInvalidateChildren)
                return;

            foreach (var child in Children)
            {
                child.InvalidateVisual();
            }
        }

        protected virtual void RegisterPropertySources()
        {
        }

        #region Private methods

        private void AddChildImpl(DrawingDocumentItem child)
        {
            // Duplicates are ignored, so adding an existing child neither re-sets its Parent nor
            // adds a second entry.
            if (Children.Contains(child))
            {
                return;
            }

            child.Parent = this;
            Children.Add(child);
        }

        private void RemoveChildImpl(DrawingDocumentItem child)
        {
            // Parent is cleared even if the item was not a child of this host.
            child.Parent = null;
            Children.Remove(child);
        }
        #endregion
    }
}
