using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Melnotro.Controls.Wpf;
using FastWpfGrid;

namespace ConstraintsManager.UI.ViewModels.Common.GridSource
{
    /// <summary>
    /// Represents an abstract cell in the grid with the default implementation
    /// of the most common <see cref="IFastGridCell"/> properties and methods.
    /// </summary>
    public class BaseGridCellViewModel : NotifyPropertyChangedBase, IFastGridCell, IFastGridCellBlock
    {
        /// <summary>
        /// Every cell reports 12 by 12 for its image unless a subclass overrides the width or
        /// height.
        /// </summary>
        private static Size defaultImageSize = new Size(12, 12);

        /// <summary>
        /// Created on the first style registration, so cells that are never styled hold no
        /// dictionary.
        /// </summary>
        private Dictionary<CellColorProperty, Func<Color>> colorCallbacks;

        private Func<bool> highlightCallback;

        private bool isHighlighted;

        private IFastGridCellAddress address;

        protected BaseGridCellViewModel()
        {
        }

        public virtual int? DefaultWidth { get; set; }

        /// <summary>
        /// The cell acts as its own single block, so GetBlock returns this for any index.
        /// </summary>
        public virtual int BlockCount => 1;

        public virtual int RightAlignBlockCount => 0;

        public virtual IFastGridCellBlock GetBlock(int blockIndex)
        {
            return this;
        }

        public virtual CellDecoration Decoration => CellDecoration.None;

        public virtual FastGridCellEditorType EditorType => FastGridCellEditorType.None;

        public virtual bool IsMouseCapturing { get; }

        public virtual object GetValue()
        {
            return null;
        }

        public virtual void SetValue(object value)
        {
        }

        public virtual IReadOnlyDictionary<object, string> GetValues()
        {
            return new Dictionary<object, string>();
        }

        public virtual object[] GetValuesArray()
        {
            // Casting the dictionary yields its key-value pairs, not only the keys or the values.
            return GetValues().Cast<object>().ToArray();
        }

        public virtual object GetDefaultValue()
        {
            // With no override, the default value is whatever GetValue returns, which is null in
            // this class.
            return GetValue();
        }

        public virtual string ToolTipText => null;

        public virtual TooltipVisibilityMode ToolTipVisibility => TooltipVisibilityMode.TruncatedLabelOnly;

        public virtual FastGridBlockType BlockType => FastGridBlockType.Text;

        public virtual Color? BorderColor => null;

        /// <summary>
        /// The colour is worked out anew from the registered callback on every read, so it follows
        /// the cell's state. It is null when no callback is registered.
        /// </summary>
        public virtual Color? BackgroundColor => GetColor(CellColorProperty.BackgroundColor);

        public virtual Color? DecorationColor => GetColor(CellColorProperty.DecorationColor);

        public virtual Color? FontColor => GetColor(CellColorProperty.FontColor);

        public virtual Color? HoverFontColor => null;

        public virtual bool IsItalic => false;

        public virtual bool IsBold => false;

        public virtual bool IsHighlighted
        {
            // Both the stored flag and the callback must be true. With no callback, only the
            // stored flag counts.
            get => isHighlighted && (highlightCallback?.Invoke() ?? true);

            set => isHighlighted = value;
        }

        public virtual string TextData => null;

        public virtual string ImageSource => null;

        public virtual int ImageWidth => (int)defaultImageSize.Width;

        public virtual int ImageHeight => (int)defaultImageSize.Height;

        public virtual int LeftMargin { get; set; }

        public virtual int TopMargin { get; set; }

        public virtual MouseHoverBehaviours MouseHoverBehaviour => MouseHoverBehaviours.MouseOverHighlight;

        public virtual FastGridBlockPosition Position => FastGridBlockPosition.Left;

        public virtual object CommandParameter => null;

        public string ToolTip => ToolTipText;

        public virtual void HandleMouseClick()
        {
        }

        /// <summary>
        /// Registers a callback for the cell property that will be used to calculate
        /// the resulting color for the property every time it is queried by the painter,
        /// effectively allowing for dynamic styling of the cell depending on the state.
        /// Registering a null callback will result in the color not being specified,
        /// falling back to default colors.
        /// Color callbacks registered for the properties that are not supported by the
        /// cell type will have no effect.
        /// </summary>
        /// <param name="colorProperty">The color property to register the callback for.</param>
        /// <param name="callback">The callback to call when the color
        /// for the property is queried or <see langword="null"/> to not specify the color.</param>
        public void RegisterStyleCallback(CellColorProperty colorProperty, Func<Color> callback)
        {
            // Create an initialize a dictionary when the first callback is set
            if (colorCallbacks == null)
            {
                colorCallbacks = new Dictionary<CellColorProperty, Func<Color>>();
            }

            // Replaces any earlier callback for the same property. A null callback stays in the
            // table and gives a null colour.
            colorCallbacks[colorProperty] = callback;
        }

        public void RegisterHighlightCallback(Func<bool> callback)
        {
            highlightCallback = callback;
        }

        public void SetPosition(int row, int column)
        {
            // The address is null until this is called, so GetAddress returns null before
            // positioning.
            address = new FastGridCellAddress(row, column, false);
        }

        protected IFastGridCellAddress GetAddress()
        {
            return address;
        }

        private Color? GetColor(CellColorProperty colorProperty)
        {
            if (colorCallbacks != null && colorCallbacks.TryGetValue(colorProperty, out var callback))
            {
                // A registered null callback yields null, the same as an unregistered property.
                return callback?.Invoke();
            }

            return null;
        }
    }
}
