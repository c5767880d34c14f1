// Stand-in for the FastWpfGrid library (see the README's stand-ins table).
using System.Collections.Generic;
using System.Windows.Media;

namespace FastWpfGrid
{
    /// <summary>
    /// One drawn piece of a cell: text, an image or a shape, where it sits, its colours and what a
    /// click on it does.
    /// </summary>
    public interface IFastGridCellBlock
    {
        FastGridBlockType BlockType { get; }

        FastGridBlockPosition Position { get; }

        Color? FontColor { get; }

        Color? HoverFontColor { get; }

        bool IsItalic { get; }

        bool IsBold { get; }

        bool IsHighlighted { get; }

        string TextData { get; }

        string ImageSource { get; }

        int ImageWidth { get; }

        int ImageHeight { get; }

        int LeftMargin { get; }

        int TopMargin { get; }

        MouseHoverBehaviours MouseHoverBehaviour { get; }

        object CommandParameter { get; }

        string ToolTip { get; }

        void HandleMouseClick();
    }

    /// <summary>
    /// A cell as the grid draws and edits it: its blocks (the right-aligned ones last), colours,
    /// decoration, tooltip and editor with the value it edits.
    /// </summary>
    public interface IFastGridCell
    {
        int BlockCount { get; }

        int RightAlignBlockCount { get; }

        IFastGridCellBlock GetBlock(int blockIndex);

        Color? BackgroundColor { get; }

        CellDecoration Decoration { get; }

        Color? DecorationColor { get; }

        FastGridCellEditorType EditorType { get; }

        bool IsMouseCapturing { get; }

        object GetValue();

        void SetValue(object value);

        IReadOnlyDictionary<object, string> GetValues();

        string ToolTipText { get; }

        TooltipVisibilityMode ToolTipVisibility { get; }
    }

    /// <summary>A plain block whose parts are set by its maker.</summary>
    public class FastGridBlockImpl : IFastGridCellBlock
    {
        public FastGridBlockType BlockType { get; set; } = FastGridBlockType.Text;

        public FastGridBlockPosition Position { get; set; } = FastGridBlockPosition.Left;

        public Color? FontColor { get; set; }

        public Color? HoverFontColor { get; set; }

        public bool IsItalic { get; set; }

        public bool IsBold { get; set; }

        public bool IsHighlighted { get; set; }

        public string TextData { get; set; }

        public string ImageSource { get; set; }

        public int ImageWidth { get; set; }

        public int ImageHeight { get; set; }

        public int LeftMargin { get; set; }

        public int TopMargin { get; set; }

        public MouseHoverBehaviours MouseHoverBehaviour { get; set; }

        public object CommandParameter { get; set; }

        public string ToolTip { get; set; }

        public void HandleMouseClick()
        {
        }
    }
}
