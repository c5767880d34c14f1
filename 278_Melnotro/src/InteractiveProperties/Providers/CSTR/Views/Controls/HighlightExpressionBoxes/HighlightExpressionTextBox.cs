/*
 * A WPF text box that draws syntax-highlighted copies of its own text onto a canvas from its
 * template, and shows an ellipsis marker while content runs past the right edge. The text is split
 * into blocks of at most MaxLineCountInBlock lines. InvalidateBlocks rebuilds the blocks from the
 * one that contains an edit. UpdateBlocks appends blocks as scrolling or resizing reveals more
 * lines, and OnRender draws only the blocks that meet the viewport. Enter, Escape and loss of
 * keyboard focus write the text to its binding or reload it from the binding, then raise the
 * bubbling Submit or CancelEdit event.
 */
using Melnotro.Controls.Wpf.Highlight;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Melnotro.Controls.Wpf.Themes;
using Melnotro.Controls.Wpf.Highlight.Adapters;

namespace InteractiveProperties.Providers.CSTR.Views.Controls.HighlightExpressionBoxes
{
    [TemplatePart(Name = "PART_RenderCanvas", Type = typeof(DrawingControl))]
    [TemplatePart(Name = "PART_RenderDots", Type = typeof(DrawingControl))]
    [TemplatePart(Name = "PART_ContentHost", Type = typeof(ScrollViewer))]
    public partial class HighlightExpressionTextBox : TextBox
    {
        #region Routed Events

        /// <summary>
        /// Raised after the text has been pushed to the binding source, on Enter or when focus
        /// leaves with changed text.
        /// </summary>
        public static readonly RoutedEvent SubmitEvent =
            EventManager.RegisterRoutedEvent("Submit", RoutingStrategy.Bubble, typeof(RoutedEventArgs), typeof(HighlightExpressionTextBox));

        /// <summary>
        /// Raised after the text has been reloaded from its binding, on Escape or when focus leaves
        /// while Escape is held down.
        /// </summary>
        public static readonly RoutedEvent CancelEditEvent =
            EventManager.RegisterRoutedEvent("CancelEdit", RoutingStrategy.Bubble, typeof(RoutedEventArgs), typeof(HighlightExpressionTextBox));

        #endregion

        #region Dependency Properties

        public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.Register(
            "CornerRadius", typeof(CornerRadius), typeof(HighlightExpressionTextBox), new PropertyMetadata(default(CornerRadius)));

        /// <summary>
        /// Shared by all instances: each OnApplyTemplate overwrites it with the ellipsis formatted
        /// in that instance's font.
        /// </summary>
        private static FormattedText? dotsFormattedText;

        #endregion

        /// <summary>
        /// Kept in text order, each block covering a contiguous range of characters and lines; a
        /// block cut at the end of the text is flagged IsLast, which stops UpdateBlocks from
        /// appending more.
        /// </summary>
        private readonly List<InnerTextBlock> blocks;
        private DrawingControl? renderCanvas;
        private DrawingControl? renderDots;
        private ScrollViewer? scrollViewer;
        private double lineHeight;
        private int totalLineCount;
        /// <summary>
        /// Pixel height of a full block, recomputed by both setters from MaxLineCountInBlock and
        /// LineHeight; for example, FontSize 12 gives LineHeight 15.6, and 100 lines give 1560.
        /// </summary>
        private double blockHeight;
        private int maxLineCountInBlock;
        /// <summary>
        /// Text captured when keyboard focus first arrives; it is compared on focus loss to decide
        /// whether to submit, and it is also reset after Enter or Escape.
        /// </summary>
        private string? oldValue;
        /// <summary>
        /// Stops repeated GotKeyboardFocus events from overwriting the captured text while the box
        /// already holds focus.
        /// </summary>
        private bool focused;

        public HighlightExpressionTextBox()
        {
            InitializeComponent();

            // Both setters recompute blockHeight, so after these two lines it equals 100 ×
            // FontSize × 1.3.
            this.MaxLineCountInBlock = 100;
            this.LineHeight = this.FontSize * 1.3;
            // Even empty text counts as one line, as GetLineCount does.
            this.totalLineCount = 1;
            this.blocks = new List<InnerTextBlock>();

            this.Loaded += OnTextBoxLoaded;
            this.SizeChanged += OnTextBoxSizeChanged;
            this.TextChanged += OnTextBoxTextChanged;

            // The highlighter key comes from the theme layout id; if no highlighter has that key,
            // the first one registered is used, or null if none is registered.
            var color = $"VHDL_{ThemeManager.LayoutId}";

            this.CurrentHighlighter = HighlighterManager.Instance.Highlighters.ContainsKey(color) ?
                HighlighterManager.Instance.Highlighters[color] :
                HighlighterManager.Instance.Highlighters.Values.FirstOrDefault();

            this.PreviewKeyDown += OnExpressionBoxPreviewKeyDown;
            this.GotFocus += OnExpressionBoxGotFocus;
            this.GotKeyboardFocus += OnExpressionBoxGotKeyboardFocus;
            this.LostKeyboardFocus += OnExpressionBoxLostKeyboardFocus;
        }

        /// <summary>
        /// Gets or sets the height of the line.
        /// </summary>
        public double LineHeight
        {
            get => this.lineHeight;
            set
            {
                // BlockLineHeight makes every line of the editable text exactly LineHeight tall,
                // the same height that is given to the drawn FormattedText.
                if (value != this.lineHeight)
                {
                    this.lineHeight = value;
                    this.blockHeight = this.MaxLineCountInBlock * value;

                    TextBlock.SetLineStackingStrategy(this, LineStackingStrategy.BlockLineHeight);
                    TextBlock.SetLineHeight(this, this.lineHeight);
                }
            }
        }

        /// <summary>
        /// Gets or sets the max line count in one block. Block is a control in which lines are rendered.
        /// If text contains more lines than <see cref="MaxLineCountInBlock"/> there will be more block appear.
        /// </summary>
        public int MaxLineCountInBlock
        {
            get => this.maxLineCountInBlock;
            set
            {
                // Values of zero or below are stored as 0.
                this.maxLineCountInBlock = value > 0 ? value : 0;
                this.blockHeight = value * this.LineHeight;
            }
        }

        /// <summary>
        /// Gets or sets a <see cref="T:System.Windows.CornerRadius" /> that can be used to round the corners of this component's border.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Windows.CornerRadius" />. The default is all values set to 0.
        /// </returns>
        public CornerRadius CornerRadius
        {
            get => (CornerRadius)this.GetValue(CornerRadiusProperty);
            set => this.SetValue(CornerRadiusProperty, value);
        }

        public event RoutedEventHandler Submit
        {
            add => this.AddHandler(SubmitEvent, value);
            remove => this.RemoveHandler(SubmitEvent, value);
        }

        public event RoutedEventHandler CancelEdit
        {
            add => this.AddHandler(CancelEditEvent, value);
            remove => this.RemoveHandler(CancelEditEvent, value);
        }

        /// <summary>
        /// Only blocks formatted after this changes use the new highlighter; blocks that already
        /// exist keep their formatting.
        /// </summary>
        public IHighlighter? CurrentHighlighter { get; set; }

        private void OnExpressionBoxPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // After submitting, oldValue is set to the current text, so the next loss of focus
            // submits again only if the text changes once more.
            if (e.Key == Key.Enter)
            {
                this.OnSubmit();
                this.oldValue = this.Text;
                this.SelectAll();
            }
            else if (e.Key == Key.Escape)
            {
                // The text is reloaded from the binding before it is captured, so oldValue matches
                // the restored text.
                this.OnCancelEdit();
                this.oldValue = this.Text;
                this.SelectAll();
            }
        }

        private void OnSubmit()
        {
            this.DoUpdate(false);
            this.RaiseEvent(new RoutedEventArgs(HighlightExpressionTextBox.SubmitEvent, this));
        }

        private void OnCancelEdit()
        {
            this.DoUpdate(true);
            this.RaiseEvent(new RoutedEventArgs(HighlightExpressionTextBox.CancelEditEvent));
        }

        /// <summary>
        /// When target is true, the bound value is copied back into the box and edits are
        /// discarded; when false, the box's text is written to the source. A single binding and a
        /// multi-binding on Text are both handled. Read-only or disabled boxes return early, yet
        /// the callers still raise their events.
        /// </summary>
        private void DoUpdate(bool target)
        {
            if (this.IsReadOnly || !this.IsEnabled)
            {
                return;
            }

            var expression = BindingOperations.GetBindingExpression(this, TextProperty);
            if (expression != null)
            {
                if (target)
                {
                    expression.UpdateTarget();
                }
                else
                {
                    expression.UpdateSource();
                }
            }

            var multiBindingExpression = BindingOperations.GetMultiBindingExpression(this, TextProperty);
            if (multiBindingExpression != null)
            {
                if (target)
                {
                    multiBindingExpression.UpdateTarget();
                }
                else
                {
                    multiBindingExpression.UpdateSource();
                }
            }
        }

        #region Events handlers

        private void OnExpressionBoxLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // If Escape is down as focus leaves, the edit is reverted; otherwise it is submitted
            // only when the text differs, by current culture, from the value captured on focus
            // gain.
            if (e.KeyboardDevice.IsKeyDown(Key.Escape))
            {
                this.OnCancelEdit();
            }
            else if (!string.Equals(this.oldValue, this.Text, StringComparison.CurrentCulture))
            {
                this.OnSubmit();
            }

            // Clearing both fields lets the next focus gain capture a fresh baseline.
            this.oldValue = null;
            this.focused = false;
        }

        private void OnExpressionBoxGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (!this.focused)
            {
                this.oldValue = this.Text;
                this.focused = true;
            }
        }

        private void OnExpressionBoxGotFocus(object sender, RoutedEventArgs e)
        {
            //BeginInvoke is necessary to select the text correctly when mouse click it set the focus.
            this.Dispatcher?.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(this.SelectAll));
        }

        private void OnTextBoxTextChanged(object sender, TextChangedEventArgs args)
        {
            // Runs first because InvalidateBlocks uses GetIndexOfLastVisibleLine, which clamps to
            // totalLineCount.
            this.UpdateTotalLineCount();

            //Rebuild blocks from the position of the changes
            this.InvalidateBlocks(args.Changes.First().Offset);

            // InvalidateVisual leads to OnRender, which repaints the block canvases; the dots are
            // then rechecked against the scroll viewer's extent.
            this.InvalidateVisual();
            this.InvalidateDotState();
        }

        private void OnTextBoxSizeChanged(object sender, SizeChangedEventArgs args)
        {
            // Width-only changes return early; only a change in height calls for appending blocks.
            if (!args.HeightChanged)
            {
                return;
            }

            this.UpdateBlocks();

            this.InvalidateVisual();
            this.InvalidateDotState();
        }

        public override void OnApplyTemplate()
        {
            //Find elements
            base.OnApplyTemplate();
            // If a part is missing, its field stays null; if a part has another type, the cast
            // throws.
            this.renderCanvas = (DrawingControl)this.Template.FindName("PART_RenderCanvas", this);
            this.scrollViewer = (ScrollViewer)this.Template.FindName("PART_ContentHost", this);
            this.renderDots = (DrawingControl)this.Template.FindName("PART_RenderDots", this);

            dotsFormattedText = GetFormattedText("...");
        }

        private void OnTextBoxLoaded(object sender, RoutedEventArgs args)
        {
            // Loaded can come before the template has been applied; ApplyTemplate then calls
            // OnApplyTemplate, which fills in the part fields.
            if (this.renderCanvas == null || this.scrollViewer == null)
            {
                this.ApplyTemplate();
            }

            if (this.scrollViewer != null)
            {
                this.scrollViewer.ScrollChanged += this.OnScrollChanged;
            }

            // Rebuilds from the start of the text now that the viewport size is known.
            this.InvalidateBlocks(0);

            this.InvalidateVisual();
            this.InvalidateDotState();
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            // Blocks go into the separate DrawingControl visuals rather than into this element's
            // drawingContext; base then renders the box as usual.
            this.DrawBlocks();

            base.OnRender(drawingContext);
        }

        private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Only vertical scrolling can bring blocks that are not yet built into view;
            // horizontal scrolling just redraws at the new offset.
            if (e.VerticalChange != default)
            {
                this.UpdateBlocks();
            }

            this.InvalidateVisual();
            this.InvalidateDotState();
        }

        #endregion

        private void InvalidateDotState()
        {
            if (this.renderDots != null)
            {
                // The dots show while content extends past the viewport's right edge. For example,
                // offset 0 + viewport 200 < extent 350 shows them, while offset 150 gives 350,
                // which is not less, so they collapse.
                this.renderDots.Visibility = this.scrollViewer!.HorizontalOffset + this.scrollViewer.ViewportWidth < this.scrollViewer.ExtentWidth
                    ? Visibility.Visible
                    : Visibility.Collapsed;
            }
        }

        private void UpdateTotalLineCount()
        {
            this.totalLineCount = GetLineCount(this.Text);
        }

        private void UpdateBlocks()
        {
            // There is nothing to extend until InvalidateBlocks has created at least one block.
            if (this.blocks.Count == 0)
            {
                return;
            }

            // Keeps appending while the last block is not final and its bottom edge, after
            // subtracting the scroll offset, is still above the control's bottom.
            while (!this.blocks.Last().IsLast
                && this.blocks.Last().Position.Y + this.blockHeight - this.VerticalOffset < this.ActualHeight)
            {
                int lineStartIndex = this.blocks.Last().LineEndIndex + 1;
                int lineEndIndex = lineStartIndex + this.maxLineCountInBlock - 1;

                lineEndIndex = lineEndIndex > this.totalLineCount - 1 ? this.totalLineCount - 1 : lineEndIndex;

                int charStartIndex = this.blocks.Last().CharEndIndex + 1;
                // The end is the newline that ends lineEndIndex, or the last character when that
                // line is the final one.
                int charEndIndex = GetLastCharIndexFromLineIndex(this.Text, lineEndIndex);

                // No characters remain past the previous block, so the previous block is marked
                // final and appending stops.
                if (charEndIndex <= charStartIndex)
                {
                    this.blocks.Last().IsLast = true;
                    break;
                }

                var newBlock = new InnerTextBlock(
                    charStartIndex,
                    charEndIndex,
                    lineStartIndex,
                    lineEndIndex,
                    this.LineHeight);

                // Each block keeps its own substring and line-number text; it is formatted only
                // after it has been added.
                newBlock.RawText = newBlock.GetSubString(this.Text);
                newBlock.LineNumbers = this.GetFormattedLineNumbers(newBlock.LineStartIndex, newBlock.LineEndIndex);

                this.blocks.Add(newBlock);
                this.FormatBlock(newBlock, this.blocks.Count > 1 ? this.blocks[this.blocks.Count - 2] : null);
            }
        }

        private void InvalidateBlocks(int changeOffset)
        {
            // An offset one past a block's last character still matches that block, so typing at
            // the end of a block rebuilds that block.
            var startBlock = this.blocks.FirstOrDefault(block => block.CharStartIndex <= changeOffset && changeOffset <= block.CharEndIndex + 1);

            // An offset beyond all blocks falls back to the last block; offset 0 with no match
            // rebuilds from the start of the text.
            if (startBlock == null && changeOffset > 0)
            {
                startBlock = this.blocks.Last();
            }

            int startLineIndex = startBlock?.LineStartIndex ?? 0;
            // Rebuilding stops once the last visible line is covered; UpdateBlocks appends the
            // rest as the view scrolls.
            int endLineIndex = this.GetIndexOfLastVisibleLine();

            int startCharIndex = startBlock?.CharStartIndex ?? 0;
            int endCharIndex = GetLastCharIndexFromLineIndex(this.Text, endLineIndex);

            if (startBlock != null)
            {
                // The start block and every block after it are dropped before the rebuild.
                this.blocks.RemoveRange(this.blocks.IndexOf(startBlock), this.blocks.Count - this.blocks.IndexOf(startBlock));
            }

            // Starts at 1, and each newline adds one. With a limit of 100, the 100th newline
            // raises the count to 101, and the block ends on that newline holding exactly 100
            // lines.
            int charSinceLastFormattingBlock = 1;
            int charStartIndex = startCharIndex;
            int lineStartIndex = startLineIndex;

            // Empty text, or a start at or past the end of the text, builds no blocks.
            for (int i = startCharIndex; i < this.Text.Length; i++)
            {
                char currentChar = this.Text[i];

                if (currentChar == '\n')
                {
                    charSinceLastFormattingBlock++;
                }

                // The final character closes the last block, which is flagged IsLast; its line
                // count is taken from the remaining substring.
                if (i == this.Text.Length - 1)
                {
                    string blockString = this.Text.Substring(charStartIndex);
                    var newBlock = new InnerTextBlock(
                        charStartIndex,
                        i,
                        lineStartIndex,
                        lineStartIndex + GetLineCount(blockString) - 1,
                        this.LineHeight);

                    newBlock.RawText = newBlock.GetSubString(this.Text);
                    newBlock.LineNumbers = this.GetFormattedLineNumbers(newBlock.LineStartIndex, newBlock.LineEndIndex);
                    newBlock.IsLast = true;

                    // If a block already starts on the same line, a plain Exception is thrown
                    // instead of adding a duplicate.
                    foreach (var block in this.blocks)
                    {
                        if (block.LineStartIndex == newBlock.LineStartIndex)
                        {
                            throw new Exception();
                        }
                    }

                    this.blocks.Add(newBlock);

                    this.FormatBlock(newBlock, this.blocks.Count > 1 ? this.blocks[this.blocks.Count - 2] : null);

                    break;
                }

                if (charSinceLastFormattingBlock > this.maxLineCountInBlock)
                {
                    var newBlock = new InnerTextBlock(
                        charStartIndex,
                        i,
                        lineStartIndex,
                        lineStartIndex + this.maxLineCountInBlock - 1,
                        this.LineHeight);

                    newBlock.RawText = newBlock.GetSubString(this.Text);
                    newBlock.LineNumbers = this.GetFormattedLineNumbers(newBlock.LineStartIndex, newBlock.LineEndIndex);

                    foreach (var block in this.blocks)
                    {
                        if (block.LineStartIndex == newBlock.LineStartIndex)
                        {
                            throw new Exception();
                        }
                    }

                    this.blocks.Add(newBlock);
                    this.FormatBlock(newBlock, this.blocks.Count > 1 ? this.blocks[this.blocks.Count - 2] : null);

                    // The next block starts right after the newline that closed this one.
                    charStartIndex = i + 1;
                    lineStartIndex += this.maxLineCountInBlock;
                    charSinceLastFormattingBlock = 1;

                    // Stops once a block has been cut past the end of the last visible line; that
                    // block is not IsLast, so UpdateBlocks can extend from it later.
                    if (i > endCharIndex)
                    {
                        break;
                    }
                }
            }
        }

        private void DrawBlocks()
        {
            // Nothing is drawn before the control is loaded or before the canvas part has been
            // found.
            if (!this.IsLoaded || this.renderCanvas == null)
            {
                return;
            }

            try
            {
                // Opening both contexts clears each canvas, so only the blocks drawn in this pass
                // remain.
                var newContext = this.renderCanvas.GetContext();
                var newContextForDots = this.renderDots!.GetContext();

                try
                {
                    foreach (var block in this.blocks)
                    {
                        // A block is drawn only if its scrolled span overlaps 0..ActualHeight. For
                        // example, with blockHeight 1560 and VerticalOffset 2000, a block at Y 0
                        // spans −2000 to −440 and is skipped.
                        double blockTopBound = block.Position.Y - this.VerticalOffset;
                        double blockBottomBound = blockTopBound + this.blockHeight;

                        if (blockTopBound < this.ActualHeight && blockBottomBound > 0)
                        {
                            // Shifted by both scroll offsets, with a 2-pixel left inset.
                            newContext.DrawText(
                                block.FormattedText,
                                new Point(2 - this.HorizontalOffset, block.Position.Y - this.VerticalOffset));

                            if (dotsFormattedText != null && this.renderDots.IsVisible)
                            {
                                // The ellipsis is placed at the block's Y without subtracting
                                // VerticalOffset.
                                newContextForDots.DrawText(
                                    dotsFormattedText,
                                    new Point(0, block.Position.Y));
                            }
                        }
                    }
                }
                finally
                {
                    // Closing commits each drawing to its visual, and the finally block closes
                    // both contexts even if drawing throws.
                    newContext.Close();
                    newContextForDots.Close();
                }
            }
            catch (Exception)
            {
            }
        }

        public int GetIndexOfLastVisibleLine()
        {
            int value = (int)((this.VerticalOffset + this.ViewportHeight) / this.lineHeight);

            if (value > this.totalLineCount - 1)
            {
                return this.totalLineCount - 1;
            }

            return value;
        }

        private void FormatBlock(InnerTextBlock currentBlock, InnerTextBlock? previousBlock)
        {
            // The formatted text is built from the block's raw text, then handed to the
            // highlighter through a FormattedTextAdapter, together with that raw text.
            currentBlock.FormattedText = GetFormattedText(currentBlock.RawText);

            if (this.CurrentHighlighter != null)
            {
                this.CurrentHighlighter.Highlight(currentBlock.RawText, new FormattedTextAdapter(currentBlock.FormattedText));
            }
        }

        #region Helpers

        private FormattedText GetFormattedText(string text)
        {
            // Uses the control's font, the TitleBrush from this control's own Resources,
            // display-mode formatting and the shared line height.
            return new FormattedText(
                text,
                CultureInfo.CurrentCulture,
                this.FlowDirection,
                new Typeface(this.FontFamily, this.FontStyle, this.FontWeight, this.FontStretch),
                this.FontSize,
                (SolidColorBrush)this.Resources["TitleBrush"],
                null,
                TextFormattingMode.Display)
            {
                Trimming = TextTrimming.None,
                LineHeight = this.lineHeight,
            };
        }

        private FormattedText GetFormattedLineNumbers(int firstIndex, int lastIndex)
        {
            // Produces one-based numbers, one per line; indexes 0–2 give 1, 2 and 3, and Trim
            // drops the trailing newline.
            string result = string.Empty;

            for (int i = firstIndex + 1; i <= lastIndex + 1; i++)
            {
                result += i + "\n";
            }

            result = result.Trim();
            return new FormattedText(
                result,
                CultureInfo.CurrentCulture,
                this.FlowDirection,
                new Typeface(this.FontFamily, this.FontStyle, this.FontWeight, this.FontStretch),
                this.FontSize,
                new SolidColorBrush(Color.FromRgb(33, 161, 216)))
            {
                Trimming = TextTrimming.None,
                LineHeight = this.lineHeight,
                TextAlignment = TextAlignment.Right,
            };
        }

        #endregion

        #region Static methods

        public static int GetLineCount(string text)
        {
            // Counts only '\n', so empty text is one line and a trailing newline adds an empty
            // last line; "a\nb\n" gives 3.
            return 1 + text.Count(@char => @char == '\n');
        }

        public static int GetLastCharIndexFromLineIndex(string text, int lineIndex)
        {
            if (text == null)
            {
                throw new ArgumentNullException(nameof(text));
            }

            // Negative line indexes map to character 0.
            if (lineIndex < 0)
            {
                return 0;
            }

            int currentLineIndex = 0;

            for (int i = 0; i < text.Length - 1; i++)
            {
                char current = text[i];

                if (current == '\n')
                {
                    if (currentLineIndex == lineIndex)
                    {
                        return i;
                    }

                    currentLineIndex++;
                }
            }

            // Lines past the last newline, and empty text, give the last character index, never
            // below 0.
            return Math.Max(text.Length - 1, 0);
        }

        #endregion
    }
}
