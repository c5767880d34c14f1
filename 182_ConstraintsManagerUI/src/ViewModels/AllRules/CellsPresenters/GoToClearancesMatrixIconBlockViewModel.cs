/*
 * Icon-only block for a grid cell. It has no text, no colour overrides and a fixed 12 by 11 image,
 * with its hover behaviour set to the row. Its tooltip comes from resources. A click sends a new
 * GoToClearancesMessage through the injected messenger, so whatever is subscribed to that message
 * type handles the navigation.
 */
using System.Windows.Media;
using FastWpfGrid;
using Infrastructure.Messaging.Interfaces;
using ConstraintsManager.UI.Properties;

namespace ConstraintsManager.UI.ViewModels.AllRules.CellsPresenters
{
    internal class GoToClearancesMatrixIconBlockViewModel ( IMessenger messenger ) : IFastGridCellBlock
    {
        public FastGridBlockType BlockType => FastGridBlockType.MouseHoverImage;
        public Color? FontColor => null;
        public Color? HoverFontColor => null;
        public bool IsItalic => false;
        public bool IsBold => false;
        public bool IsHighlighted => false;
        public string TextData => null;
        private const string ExpandedIconSource = "pack://application:,,,/ConstraintsManager.UI;component/Images/Link.png";
        public string ImageSource => ExpandedIconSource;
        public int ImageWidth => 12;
        public int ImageHeight => 11;
        public int LeftMargin => 0;
        public int TopMargin => 0;
        public MouseHoverBehaviours MouseHoverBehaviour => MouseHoverBehaviours.RowHover;
        public object CommandParameter => null;
        public string ToolTip => Resources.ViewModel_AllRules_GoToClearancesMatrix;
        /// <summary>
        /// The message carries no data, so subscribers act on its type alone.
        /// </summary>
        public void HandleMouseClick () { messenger.Send<GoToClearancesMessage> ( new GoToClearancesMessage ( ) ); }
        public FastGridBlockPosition Position => FastGridBlockPosition.Before;
    }
}
