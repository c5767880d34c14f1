/*
 * Draws a text label tied to a parent item. It shows either a stored name and value, or ones read
 * from a source object through compiled property-path expressions. Its position is the parent's
 * anchor point (ObservablePoint) plus an offset. With Autoposition, a relative-position provider
 * on the parent, found as an interface or a behaviour, sets the placement; otherwise the label is
 * reset to the top-left anchor. Size is measured from the formatted text and font and cached until
 * an input changes.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Media;
using Melnotro.Infrastructure.Helpers;
using Melnotro.Designer.SdDrawing.Implementation.Extensions;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Interfaces;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.UI.Graphics.Font;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using FontStyle = Melnotro.Designer.SystemDesign.UI.Graphics.Font.FontStyle;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation
{
    public sealed class LinkedPropertyDocumentItem : DrawingDocumentItem, IFontStyleHolder
    {
        public LinkedPropertyDocumentItem(int id, bool isVirtual = false) : base(id)
        {
            IsVirtual = isVirtual;
            // Every new label starts visible and gets a DelayBehaviour.
            IsVisible = true;

            RegisterBehaviour(new DelayBehaviour());
        }

        public LinkedPropertyDocumentItem(int id, DrawingDocumentItem parent, string propertyValuePath, bool isVirtual = false) : this(id, isVirtual)
        {
            Parent = parent;
            // Assigned to the field, so no notification fires and no getter is compiled here.
            this.propertyValuePath = propertyValuePath;
        }

        public LinkedPropertyDocumentItem(int id, DrawingDocumentItem parent, string propertyNamePath, string propertyValuePath, bool isVirtual = false) : this(id, parent, propertyValuePath, isVirtual)
        {
            this.propertyNamePath = propertyNamePath;
        }

        public LinkedPropertyDocumentItem(int id, DrawingDocumentItem parent, BaseLogicalObject source, string propertyNamePath, string propertyValuePath, bool isVirtual = false) : this(id, parent, propertyNamePath, propertyValuePath, isVirtual)
        {
            Source = source;
        }

        #region Private fields

        private readonly string propertyNamePath;
        private readonly string propertyValuePath;

        private AnchorType anchorType;

        private bool autoPosition;

        private Color color;

        private LinkedPropertyGroupType group;

        private bool isVisible;

        /// <summary>
        /// Compiled on the first Name read and cached for the item's lifetime; valueGetter works
        /// the same way for Value.
        /// </summary>
        private Func<object, string> nameGetter;
        private Vector offset;

        
        private FontStyle propertyFont;
        private string propertyName;
        private string propertyValue;

        private SdDrawing.Interfaces.Data.Document.Page.Items.Board.OrthogonalRotation rotation;

        /// <summary>
        /// Cached measurement; null forces a new measurement on the next Size read.
        /// </summary>
        private Size? size;

        /// <summary>
        /// Inputs of the last measurement; Size compares against them, so a changed font or text
        /// triggers a new measurement even without a call to InvalidateSize.
        /// </summary>
        private FontStyle fontUsedForSizeCalculation;

        private string formattedTextUsedForSizeCalculation;

        private bool useDocumentFont;

        private Func<object, string> valueGetter;
        private bool showPropertyName;

        private bool lockPropertyValue;

        #endregion

        #region Properties

        [ObservableProperty]
        public AnchorType AnchorType
        {
            get => anchorType;
            set
            {
                // Runs before the new anchor is stored, so Location still uses the old anchor. For
                // example, old anchor point (100,50) and offset (5,5) give location (105,55). A
                // new anchor point at (180,50) yields offset (-75,5), which keeps the label in
                // place on screen.
                ComputeNewOffset(value);

                SetAndNotify(ref anchorType, value);
            }
        }

        [ObservableProperty] public bool Autoposition
        {
            get => autoPosition;
            set => SetAndNotify(ref autoPosition, value);
        }

        [ObservableProperty]
        public Color Color
        {
            get => color;
            set => SetAndNotify(ref color, value);
        }

        public FontStyle Font
        {
            get
            {
                var documentFont = Document?.DocumentOptions.FontStyle;

                // The label's own font wins only when UseDocumentFont is off and PropertyFont is
                // set. Otherwise the document font is used, falling back to PropertyFont, possibly
                // null, when there is no document.
                return !UseDocumentFont && PropertyFont != null ? PropertyFont : documentFont ?? PropertyFont;
            }
        }

        FontStyle IFontStyleHolder.Font
        {
            // The interface reads and writes the label's own font, not the resolved one.
            get => PropertyFont;
            set => PropertyFont = value;
        }

        public LinkedPropertyGroupType Group
        {
            get => group;
            set
            {
                // The check uses the current group before the assignment: it throws only when the
                // label is already in Parameters and has no Source.
                if (group == LinkedPropertyGroupType.Parameters && Source == null)
                {
                    throw new ArgumentNullException(nameof(Source));
                }

                // A group change can switch GetFormattedText between value only and "name: value",
                // so the cached size is dropped; no change notification is raised.
                if (group != value)
                {
                    InvalidateSize();
                }

                group = value;
            }
        }

        [ObservableProperty]
        public bool IsVisible
        {
            get => isVisible;
            set => SetAndNotify(ref isVisible, value);
        }

        public bool IsVirtual { get; }

        public override DrawingDocumentItemType ItemType => DrawingDocumentItemType.LinkedProperty;
        public Point Location
        {
            get
            {
                // Example: parent anchor point (200,100) plus offset (10,-20) gives (210,80).
                return ObservablePoint + offset;
            }
        }

        [ObservableProperty]
        public string Name
        {
            get
            {
                // The stored name is used when there is no path or no parent. Otherwise the path
                // is evaluated against Source, or against the parent when Source is null.
                if (IsDirectValue(propertyNamePath))
                {
                    return propertyName;
                }

                var source = GetSource();
                if (nameGetter == null)
                {
                    var expression = ExpressionHelper.ToExpression<object, string>(propertyNamePath, source);
                    // The expression is built for the source seen on this first read and is reused
                    // afterwards.
                    nameGetter = expression.Compile();
                }
                
                return nameGetter(source);
            }
            set
            {
                // The stored name only shows when no path is in use; the size cache is dropped
                // only if the value actually changed.
                if (SetAndNotify(ref propertyName, value))
                {
                    InvalidateSize();
                }
            }
        }

        public Point ObservablePoint
        {
            get
            {
                // Anchor point on the parent for the current anchor, computed by the helper, so
                // the label moves with its parent.
                return RelativePositionHelper.GetObservablePoint(anchorType, Parent);
            }
        }

        public Vector Offset
        {
            get => offset;
            set => SetAndNotify(ref offset, value);
        }

        [ObservableProperty]
        public bool ShowPropertyName
        {
            get => showPropertyName;
            set
            {
                if (SetAndNotify(ref showPropertyName, value))
                {
                    InvalidateSize();

                    // Redraw is skipped while property-change events are frozen, but the cached
                    // size is still dropped.
                    if (!FreezePropertyChangedEvents)
                    {
                        InvalidateVisual();
                    }
                }
            }
        }

        [ObservableProperty]
        public bool LockPropertyValue
        {
            get => lockPropertyValue;
            set
            {
                if (SetAndNotify(ref lockPropertyValue, value))
                {
                    if (!FreezePropertyChangedEvents)
                    {
                        InvalidateVisual();
                    }
                }
            }
        }

        public int Order { get; set; }
        [ObservableProperty]
        public FontStyle PropertyFont
        {
            get => propertyFont;
            set
            {
                if (SetAndNotify(ref propertyFont, value))
                {
                    if (!FreezePropertyChangedEvents)
                    {
                        InvalidateVisual();
                    }
                }
            }
        }

        public string PropertyNamePath => propertyNamePath;

        public string PropertyValuePath => propertyValuePath;

        public SdDrawing.Interfaces.Data.Document.Page.Items.Board.OrthogonalRotation Rotation
        {
            get => rotation;
            set => SetAndNotify(ref rotation, value);
        }

        public Size Size
        {
            get
            {
                var desiredFont = Font;
                var desiredFormattedText = this.GetFormattedText();
                // Text and font are rebuilt on every read; the cache saves only the measurement.
                // With no font, the size is the default 0x0.
                if (!size.HasValue || desiredFont != fontUsedForSizeCalculation || 
                    desiredFormattedText != formattedTextUsedForSizeCalculation)
                {
                    size = desiredFont != null ? TextHelper.GetSize(desiredFormattedText, desiredFont) : default;
                    fontUsedForSizeCalculation = desiredFont;
                    formattedTextUsedForSizeCalculation = desiredFormattedText;
                }

                return size.Value;
            }
        }

        public BaseLogicalObject Source { get; set; }

        [ObservableProperty]
        public bool UseDocumentFont
        {
            get => useDocumentFont;
            set => SetAndNotify(ref useDocumentFont, value);
        }

        [ObservableProperty]
        public string Value
        {
            get
            {
                if (IsDirectValue(propertyValuePath))
                {
                    return propertyValue;
                }

                var source = GetSource();
                if (valueGetter == null)
                {
                    var expression = ExpressionHelper.ToExpression<object, string>(propertyValuePath, source);
                    valueGetter = expression.Compile();
                }

                
                return valueGetter(source);
            }
            set
            {
                // Writes are ignored while LockPropertyValue is on. The getter returns this stored
                // value only when no path is in use.
                if (!LockPropertyValue && SetAndNotify(ref propertyValue, value))
                {
                    InvalidateSize();
                }
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Initializer order matters. Name and Value are stored before LockPropertyValue is copied,
        /// so a locked label's value still reaches the clone. AnchorType recomputes the offset
        /// against the parent, and the later Offset assignment then overwrites it.
        /// </summary>
        public override DrawingDocumentItem CloneToDocument(DrawingDocument document)
        {
            // The clone keeps the old Parent and Source.
            return new LinkedPropertyDocumentItem(document.GenItemId(), Parent, PropertyNamePath, propertyValuePath, IsVirtual)
            {
                Document = document,
                Name = Name,
                Value = Value,
                Source = Source,
                AnchorType = AnchorType,
                Autoposition = Autoposition,
                Color = Color,
                Offset = Offset,
                Rotation = Rotation,
                UseDocumentFont = UseDocumentFont,
                Group = Group,
                IsVisible = IsVisible,
                PropertyFont = PropertyFont?.Clone(),
                ShowPropertyName = ShowPropertyName,
                LockPropertyValue = LockPropertyValue,
                Order = Order
            };
        }


        public void DisableAutoposition()
        {
            // The provider is the parent itself when it implements the interface, otherwise a
            // behaviour on the parent; with neither, only the flags change.
            var positionProvider = Parent as IRelativePositionProvider<LinkedPropertyDocumentItem, LinkedItemRelativePosition>
                                   ?? Parent?.GetBehaviour<RelativePositionBehavior<LinkedPropertyDocumentItem, LinkedItemRelativePosition>>();

            positionProvider?.ResetPosition(this);

            Autoposition = false;

            // Disabling autoposition also resets Order to 0.
            Order = 0;
        }

        public override Rect GetBounds()
        {
            return new Rect(Location, Size);
        }

        public string GetFormattedText()
        {

            // Group Other or a hidden name shows the value only. Otherwise nulls become empty, so
            // name Title with value Pump gives "Title: Pump".
            return Group == LinkedPropertyGroupType.Other || !ShowPropertyName
                ? Value
                : (Name ?? string.Empty) + ": " + (Value ?? string.Empty);
        }

        public object GetSource()
        {
            // The parent is the fallback object for path evaluation.
            return Source ?? (object)Parent;
        }

        public override void InvalidateVisual()
        {
            var positionProvider = Parent as IRelativePositionProvider<LinkedPropertyDocumentItem, LinkedItemRelativePosition>
                                  ?? Parent?.GetBehaviour<RelativePositionBehavior<LinkedPropertyDocumentItem, LinkedItemRelativePosition>>();

            if (positionProvider != null)
            {
                if (Autoposition)
                {
                    // A null relative position leaves the current placement unchanged.
                    var relativePosition = positionProvider.GetRelativePosition(this);
                    if (relativePosition != null)
                    {
                        positionProvider.SetRelativePosition(this, relativePosition);
                    }
                }
                else
                {
                    // Manual placement pins the anchor to TopLeft; the setter recomputes the
                    // offset so Location holds before the provider resets the position.
                    AnchorType = AnchorType.TopLeft;

                    positionProvider.ResetPosition(this);
                }
            }

            // Raised even without a provider, so bindings re-read Location after the parent moves.
            OnPropertyChanged(nameof(Location));
        }

        public void SetPosition(LinkedItemRelativePosition position)
        {
            if (position != null)
            {
                AnchorType = position.ParentAnchor;
                Rotation = position.Rotation;
                // Written to the field, so no Offset notification fires. GetBounds here still
                // reflects the previous on-screen location, because the AnchorType setter kept
                // Location fixed.
                offset = RelativePositionHelper.GetItemOffset(position, GetBounds());
            }
        }

        #endregion

        #region Private methods

        private void ComputeNewOffset(AnchorType anchor)
        {
            offset = Location - RelativePositionHelper.GetObservablePoint(anchor, Parent);
        }

        private bool IsDirectValue(string valuePath)
        {
            // A path is evaluated only when it is non-empty and a parent exists; without a parent,
            // the stored text is used even when Source is set.
            return string.IsNullOrEmpty(valuePath) || Parent == null || Source != null && Parent == null;
        }

        private void InvalidateSize()
        {
            // The next Size read measures again.
            size = null;
        }

        #endregion
    }
}
