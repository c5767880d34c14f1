/*
 * Builds report tables made of a header line and data lines. Each line holds cells, each cell
 * holds items, and each item holds a text value plus tags that wrap it in HTML markup. Text is
 * rendered through GetValue, which swaps placeholder signatures for WPF or HTML symbols, and
 * through GetFullTaggedStr, which then applies each tag's wrapping in order. Items classify
 * themselves as numeric or string when their value is set, and cells use that to compare as
 * numbers or as text. Setting Header gives that line a sorting controller, and SortByColumn and
 * ApplySorting update its task list and reorder Lines by it.
 */
using PCB;
using PDNA.Common;
using PDNA.DataModel;
using PDNAnalyzer.Source_Code;
using PDNAnalyzer.Source_Code.Report;
using PDNAnalyzer.WPF.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;

namespace PDNAnalyzer.WPF.ViewModel.ResultTables
{
    public partial class ResultTable : ViewModelBase
    {
        #region Report Tags

        /// <summary>
        /// Base for markup applied to an item's text. WrapStr replaces the string in place, and
        /// GetTargetObjects exposes the objects a tag points at so that cells and lines can collect
        /// them.
        /// </summary>
        public abstract class ReportTag
        {
            public abstract void WrapStr(ref string str);
            public abstract List<Object> GetTargetObjects();
        }

        public class ColorTag : ReportTag
        {
            //Colors definition in HTML 4 syntax
            public enum ColorType
            {
                Black, White, Red, Yellow, Green, Aqua, Blue, Fuchsia
            }

            /// <summary>
            /// Returns the color of each tag in input order; an empty input gives an empty list.
            /// </summary>
            static public List<ColorType> ExtractColors(List<ColorTag> colorTags)
            {
                List<ColorType> colors = new List<ColorType>(colorTags.Count);
                foreach (ColorTag colorTag in colorTags)
                    colors.Add(colorTag.Color);
                return colors;
            }
            public ColorType Color { get; set; }

            public ColorTag(ColorType color)
            {
                this.Color = color;
            }

            /// <summary>
            /// A color tag points at nothing, so it contributes no objects.
            /// </summary>
            public override List<Object> GetTargetObjects()
            {
                return new List<Object>();
            }

            /// <summary>
            /// Each case surrounds the text with an HTML font element. Black and any value outside
            /// the enum share the black branch. Example: Red turns "FAIL" into "&lt;font
            /// color=#ff0000&gt;FAIL&lt;/font&gt;".
            /// </summary>
            public override void WrapStr(ref string str)
            {
                switch (Color)
                {
                    case ColorType.Red:
                        str = "<font color=#ff0000>" + str + "</font>";
                        break;
                    case ColorType.Yellow:
                        str = "<font color=#ffff00>" + str + "</font>";
                        break;
                    case ColorType.Green:
                        str = "<font color=#00ff00>" + str + "</font>";
                        break;
                    case ColorType.Aqua:
                        str = "<font color=#00ffff>" + str + "</font>";
                        break;
                    case ColorType.Blue:
                        str = "<font color=#0000ff>" + str + "</font>";
                        break;
                    case ColorType.Fuchsia:
                        str = "<font color=#ff00ff>" + str + "</font>";
                        break;
                    case ColorType.White:
                        str = "<font color=#ffffff>" + str + "</font>";
                        break;
                    case ColorType.Black:
                    default:
                        str = "<font color=#000000>" + str + "</font>";
                        break;
                }
            }
        }

        //Font color section example: "<font color=#008000>Green text</font>";
        public class BoldTag : ReportTag
        {
            /// <summary>
            /// Tags are applied in list order, so a bold tag placed before a color tag ends up
            /// inside the font element.
            /// </summary>
            public override void WrapStr(ref string str)
            {
                str = "<b>" + str + "</b>";
            }

            public override List<Object> GetTargetObjects()
            {
                return new List<Object>();
            }
        }

        public class HyperlinkTag : ReportTag
        {
            public PDNAnalyzer.Source_Code.Report.HyperlinksHelper.ReportPart Part { get; set; }
            public Object TargetObject { get; set; }

            public HyperlinkTag(HyperlinksHelper.ReportPart part, Object targetObject = null)
            {
                Part = part;
                TargetObject = targetObject;
            }

            /// <summary>
            /// The list always has exactly one entry, which is null when no target was given.
            /// Line.GetLinkPoint relies on this to find LinkPoint targets.
            /// </summary>
            public override List<Object> GetTargetObjects()
            {
                return new List<Object>() { TargetObject };
            }

            /// <summary>
            /// Chooses the link builder by target type. Networks and layers get their specific
            /// links, while a null target or any other type, a LinkPoint included, falls back to
            /// the plain link for Part.
            /// </summary>
            public override void WrapStr(ref string originalText)
            {
                if (TargetObject != null)
                {
                    if (TargetObject is NetworkModel)
                    {
                        originalText = HyperlinksHelper.WrapAsLinkToNetwork(Part, originalText, TargetObject as NetworkModel);
                        return;
                    }
                    else if (TargetObject is LayerObject)
                    {
                        originalText = HyperlinksHelper.WrapAsLinkToLayer(Part, originalText, TargetObject as LayerObject);
                        return;
                    }
                }
                
                originalText = HyperlinksHelper.WrapAsLink(Part, originalText);
            }

            /// <summary>
            /// Holds a target object with X and Y coordinates; Line.GetLinkPoint finds it when it
            /// is used as a HyperlinkTag target.
            /// </summary>
            public class LinkPoint
            {
                public Object TargetObject { get; private set; }
                public double CoordsX { get; private set; }
                public double CoordsY { get; private set; }

                public LinkPoint(Object targetObject, double coordsX, double coordsY)
                {
                    TargetObject = targetObject;
                    CoordsX = coordsX;
                    CoordsY = coordsY;
                }
            }
        }
        #endregion Report Tags

        /// <summary>
        /// None leaves placeholder signatures in the text, while WPF and HTML select the
        /// replacement symbols from specialKeysFormatting.
        /// </summary>
        public enum FormatingContext
        {
            None, WPF, HTML
        }

        public enum SpecialKeys
        {
            Celsius, Micro
        }

        /// <summary>
        /// Placeholder strings to embed in cell text; Item.GetValue replaces them when a formatting
        /// context is given.
        /// </summary>
        public static Dictionary<SpecialKeys, string> SpecialKeySignatures => specialKeySignatures;

        protected static readonly int DefaultSignificantCount = 5; //Number of significant characters after decimal separator

        static Dictionary<SpecialKeys, string> specialKeySignatures = new Dictionary<SpecialKeys, string>() {
            { SpecialKeys.Celsius, "TableSpecialKeySignature_Celsius" },
            { SpecialKeys.Micro, "TableSpecialKeySignature_Micro" },
        };

        /// <summary>
        /// Has entries only for WPF and HTML. Item.GetValue returns before any lookup when the
        /// context is None, so no lookup misses.
        /// </summary>
        static Dictionary<SpecialKeys, Dictionary<FormatingContext, string>> specialKeysFormatting = new Dictionary<SpecialKeys, Dictionary<FormatingContext, string>>() {
            { SpecialKeys.Celsius, new Dictionary<FormatingContext, string>()
                {
                    { FormatingContext.WPF, "℃" },
                    { FormatingContext.HTML, "&deg;C" },
                }
            },
            { SpecialKeys.Micro, new Dictionary<FormatingContext, string>()
                {
                    { FormatingContext.WPF, "μ" },
                    { FormatingContext.HTML, "&mu;" },
                }
            },
        };

        /// <summary>
        /// One value of a cell together with its tags. The value's type and its parsed number are
        /// recomputed on every SetValue.
        /// </summary>
        public class Item : ViewModelBase
        {
            public enum ValueType
            {
                String, Numeric
            }

            String value = "";

            protected String InternalValue { get { return this.value; } }

            /// <summary>
            /// With None the raw stored text is returned, placeholders included; otherwise every
            /// SpecialKeys signature is replaced. Example: "25.0 TableSpecialKeySignature_Celsius"
            /// becomes "25.0 ℃" for WPF and "25.0 &amp;deg;C" for HTML.
            /// </summary>
            public String GetValue(FormatingContext context = FormatingContext.None)
            {
                if (context == FormatingContext.None)
                    return value;

                String result = this.value;
                
                //special values
                foreach (SpecialKeys key in Enum.GetValues(typeof(SpecialKeys)))
                {
                    String keySignature = ResultTable.specialKeySignatures[key];
                    String keyFormating = specialKeysFormatting[key][context];

                    result = result.Replace(keySignature, keyFormating);
                }

                return result;
            }

            /// <summary>
            /// A null argument keeps the current value, initially empty, but the type is still
            /// rechecked.
            /// </summary>
            public void SetValue(String val)
            {
                if (val != null)
                    this.value = val;

                RecheckValueType();
            }

            public double? ValueAsDouble { get; private set; }

            public List<ReportTag> Tags { get; }

            public ValueType TypeOfValue { get; private set; }

            /// <summary>
            /// Resets to String with no number first, so a value that stops being numeric loses its
            /// old ValueAsDouble. The check reads the raw value, and the measuring unit returned by
            /// the parser is discarded.
            /// </summary>
            private void RecheckValueType()
            {
                TypeOfValue = ValueType.String;
                ValueAsDouble = null;

                String strValue = GetValue();
                if (StringUtils.IsNumericValue(strValue))
                {
                    TypeOfValue = ValueType.Numeric;

                    string measuringUnit;
                    ValueAsDouble = StringUtils.TextValueStringToDouble(GetValue(), out measuringUnit);
                }
            }

            /// <summary>
            /// Tags are copied into a new list, so later changes to the passed array do not affect
            /// the item.
            /// </summary>
            public Item(string val, params ReportTag[] tags )
            {
                Tags = new List<ReportTag>(tags);
                SetValue(val);
            }

            /// <summary>
            /// Each tag wraps the result of the previous one, so the last tag is outermost.
            /// Example: the failure tags, bold then red, turn "FAIL" into "&lt;font
            /// color=#ff0000&gt;&lt;b&gt;FAIL&lt;/b&gt;&lt;/font&gt;".
            /// </summary>
            public String GetFullTaggedStr(FormatingContext context = FormatingContext.None)
            {
                String result = GetValue(context);
                foreach (ReportTag tag in Tags)
                {
                    tag.WrapStr(ref result);
                }
                return result;
            }

            /// <summary>
            /// Concatenates the target objects of all tags in order; hyperlink tags may contribute
            /// null entries.
            /// </summary>
            public List<object> GetTargetObjects()
            {
                List<object> retOb = new List<object>();
                foreach (ReportTag tag in Tags)
                {
                    retOb.AddRange(tag.GetTargetObjects());
                }
                return retOb;
            }
        }

        /// <summary>
        /// A table cell holding zero or more items. Sorting treats it as a number only when it has
        /// exactly one numeric item.
        /// </summary>
        public class Cell
        {
            public List<Item> Items { get; set; }

            public Cell()
            {
                Items = new List<Item>();
            }

            public Cell(Item item) : this()
            {
                AddItem(item);
            }

            /// <summary>
            /// Joins the tagged items with the divider between them, not after the last one; a cell
            /// without items gives an empty string.
            /// </summary>
            public String GetFullTaggedStr(string itemsDividor, FormatingContext context = FormatingContext.None)
            {
                String result = "";
                for (int i = 0; i < Items.Count; i++)
                {
                    result += Items[i].GetFullTaggedStr(context);
                    if (i != Items.Count - 1)
                        result += itemsDividor;
                }
                return result;
            }

            public String GetValue(FormatingContext context = FormatingContext.None)
            {
                String result = "";
                for (int i = 0; i < Items.Count; i++)
                {
                    result += Items[i].GetValue(context);

                    if (i != Items.Count - 1)
                        result += "\r\n";
                }

                // The infinity entity produced by PrepareMarginInPercent becomes the symbol for
                // WPF only when it is the cell's entire value; HTML keeps the entity.
                if ((context == FormatingContext.WPF) && (result == "&infin;"))
                    result = "∞";

                return result;
            }

            /// <summary>
            /// Collects tags of type T, or of types derived from it, across all items in item
            /// order.
            /// </summary>
            public List<T> GetTags<T>() where T : ReportTag
            {
                List<T> reportTags = new List<T>();

                foreach (Item item in Items)
                {
                    if (item.Tags != null)
                    {
                        foreach (ReportTag reportTag in item.Tags)
                        {
                            if (reportTag is T)
                                reportTags.Add(reportTag as T);
                        }
                    }
                }
                return reportTags;
            }

            public void AddItem(Item item)
            {
                Items.Add(item);
            }

            public bool IsNumeric()
            {
                if (Items.Count != 1)
                    return false;
                return (Items[0].TypeOfValue == Item.ValueType.Numeric);
            }

            /// <summary>
            /// Assumes IsNumeric is true; with no items or a null ValueAsDouble it throws.
            /// </summary>
            public double GetAsNumeric()
            {
                return (double)Items[0].ValueAsDouble;
            }

            /// <summary>
            /// Compares as numbers only when both cells are numeric; otherwise both raw values are
            /// compared as culture-sensitive strings. Example: a numeric cell "10" against a text
            /// cell falls back to text, where "10" sorts before "9".
            /// </summary>
            public int CompareTo(Cell compareToCell)
            {
                if (IsNumeric() && compareToCell.IsNumeric())
                    return GetAsNumeric().CompareTo(compareToCell.GetAsNumeric());
                else
                    return this.GetValue().CompareTo(compareToCell.GetValue());
            }

            public List<object> GetTargetObjects()
            {
                List<object> retOb = new List<object>();
                foreach (Item item in Items)
                {
                    retOb.AddRange(item.GetTargetObjects());
                }
                return retOb;
            }
        }

        /// <summary>
        /// A row of cells; only the header line carries a sorting controller.
        /// </summary>
        public class Line
        {
            public ObservableCollection<Cell> Cells { get; private set; }

            public Line()
            {
                Cells = new ObservableCollection<Cell>(); 
                // Any change to the cells resets the sorting tasks, since stored column numbers
                // may no longer match the cells.
                Cells.CollectionChanged += OnCellsCollectionChanged;
            }

            public Line(params String[] items) : this()
            {
                foreach (String item in items)
                {
                    Cells.Add(new Cell(new Item(item)));
                }
            }

            /// <summary>
            /// Null for lines that are not a header; created or reset when the line becomes a
            /// header.
            /// </summary>
            public ResultTableSotringController Sotring { get; private set; }

            /// <summary>
            /// Write-only. True keeps an existing controller but clears its tasks; false clears it
            /// and drops it.
            /// </summary>
            public bool IsHeader
            {
                set
                {
                    if (value)
                    {
                        if (Sotring == null)
                            Sotring = new ResultTableSotringController();
                        else
                            Sotring.Reset();
                    }
                    else
                    {
                        Sotring.Reset();
                        Sotring = null;
                    }
                }
            }

            private void OnCellsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
            {
                if (Sotring != null)
                    Sotring.Reset();
            }

            public List<object> GetTargetObjects()
            {
                List<object> retOb = new List<object>();
                foreach (Cell cell in Cells)
                {
                    retOb.AddRange(cell.GetTargetObjects());
                }
                return retOb;
            }

            /// <summary>
            /// Returns the first LinkPoint among the targets of all tags, scanning cells and items
            /// in order, or null if there is none.
            /// </summary>
            public HyperlinkTag.LinkPoint GetLinkPoint()
            {
                object linkPoint = this.GetTargetObjects().FirstOrDefault((targetObject) => (targetObject is HyperlinkTag.LinkPoint));
                if (linkPoint == null)
                    return null;
                return linkPoint as HyperlinkTag.LinkPoint;
            }

            public void AddItems(params Item[] items)
            {
                foreach (Item item in items)
                {
                    Cells.Add(new Cell(item));
                }
            }

            public void AddCells(params Cell[] newCells)
            {
                foreach (Cell cell in newCells)
                {
                    Cells.Add(cell);
                }
            }

            /// <summary>
            /// Finds the position by reference identity and returns -1 when the cell is not in this
            /// line.
            /// </summary>
            public int FindCellIndex(Cell cl)
            {
                int i = 0;
                foreach (Cell cell in Cells)
                {
                    if (cell == cl)
                        return i;
                    i++;
                }
                return -1;
            }
        }

        /// <summary>
        /// The header is kept outside Lines, so Lines holds only data rows and the column-count
        /// check in AddItemsLine compares against the first data row.
        /// </summary>
        Line header;
        public Line Header
        {
            get { return header; }
            // The previous header loses its controller before the new one gets one, so only the
            // current header holds sorting state.
            set
            {
                if (header != null)
                    header.IsHeader = false;
                header = value;
                header.IsHeader = true;
            }
        }
        public List<Line> Lines { get; set; }

        /// <summary>
        /// False both when Lines is null and when it is empty; the header does not count.
        /// </summary>
        public bool HaveContent
        {
            get
            {
                if (Lines == null) return false;
                return (Lines.Count > 0);
            }
        }

        String tableID = "";
        public String TableID { get { return tableID; } set { SetProperty(ref tableID, value); } }

        public SimulatorManager Simulator { get; private set; }

        public ResultTable(SimulatorManager simulator, String tableId)
        {
            TableID = tableId;

            Simulator = simulator;

            Lines = new List<Line>();
        }

        public Line AddLine()
        {
            Line line = new Line();
            Lines.Add(line);
            return line;
        }

        /// <summary>
        /// Each item becomes its own single-item cell. The count check compares only with the first
        /// data line, and AddLine skips it. Example: with a first line of 2 cells, adding 3 items
        /// throws and the line is not added.
        /// </summary>
        public Line AddItemsLine(params Item[] items)
        {
            Line line = new Line();
            line.AddItems(items);

            if ((Lines.Count > 0) && line.Cells.Count != Lines[0].Cells.Count)
                throw new Exception("Table lines contains different cells count");

            Lines.Add(line);
            return line;
        }

        public Line AddCellsLine(params Cell[] cells)
        {
            Line line = new Line();
            line.AddCells(cells);

            if ((Lines.Count > 0) && line.Cells.Count != Lines[0].Cells.Count)
                throw new Exception("Table lines contains different cells count");

            Lines.Add(line);
            return line;
        }

        /// <summary>
        /// Wraps each string in an untagged item, then applies the same column check as
        /// AddItemsLine.
        /// </summary>
        public Line AddStringsLine(params String[] strings)
        {
            Item[] items = new Item[strings.Length];
            for (int i = 0; i < strings.Length; i++)
            {
                items[i] = new Item(strings[i]);
            }
            return AddItemsLine(items);
        }

        /// <summary>
        /// Strings and items are wrapped in new cells, and cells are used as they are.
        /// </summary>
        public Line AddObjectsLine(params object[] objects)
        {
            Cell[] cells = new Cell[objects.Length];
            for (int i = 0; i < objects.Length; i++)
            {
                object argument = objects[i];
                if (argument is String)
                    cells[i] = new Cell(new Item(argument as string));
                else if (argument is Item)
                    cells[i] = new Cell(argument as Item);
                else if (argument is Cell)
                    cells[i] = (Cell)argument;
            }
            return AddCellsLine(cells);
        }

        /// <summary>
        /// Compares two lines task by task in list order. The first task giving a nonzero result
        /// decides, later tasks only break ties, and 0 is returned when all of them match.
        /// List.Sort is not stable, so lines equal on every task may change order.
        /// </summary>
        public void Sort(List<ResultTableSotringController.SortingTask> sortingTasks)
        {
            Lines.Sort((Line line1, Line line2) =>
            {
                foreach (ResultTableSotringController.SortingTask task in sortingTasks)
                {
                    int retVal;
                    switch (task.Direction)
                    {
                        case ResultTableSotringController.Direction.Ascending:
                            retVal = line2.Cells[task.ColumnNumber].CompareTo(line1.Cells[task.ColumnNumber]);
                            if (retVal != 0)
                                return retVal;
                            break;
                        case ResultTableSotringController.Direction.Descending:
                            retVal = line1.Cells[task.ColumnNumber].CompareTo(line2.Cells[task.ColumnNumber]);
                            if (retVal != 0)
                                return retVal;
                            break;
                    }
                }
                return 0; // All sorted
            });
        }

        /// <summary>
        /// Matches the raw header text exactly, placeholders included, and returns -1 when no
        /// header cell matches.
        /// </summary>
        public int FindColumnByHeader(String columnHeaderName)
        {
            for (int i = 0; i < Header.Cells.Count; i++)
            {
                if (columnHeaderName.Equals(Header.Cells[i].GetValue()))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// An unknown header name leaves the table unchanged.
        /// </summary>
        public void SortByColumn(String columnHeaderName, Boolean incrementalSorting)
        {
            int colNum = FindColumnByHeader(columnHeaderName);
            if (colNum == -1)
                return;
            SortByColumn(colNum, incrementalSorting);
        }

        /// <summary>
        /// Updates the header's task list through AddTask and re-sorts all lines with the full
        /// list, so with incremental sorting the earlier tasks keep priority.
        /// </summary>
        public void SortByColumn(int x, Boolean incrementalSorting)
        {
            Header.Sotring.AddTask(x, incrementalSorting);
            Sort(Header.Sotring.Tasks);
        }

        /// <summary>
        /// Replaces the header's tasks with copies of those in sortingFrom, then sorts; a header
        /// must already be set.
        /// </summary>
        public void ApplySorting(ResultTableSotringController sortingFrom)
        {
            sortingFrom.ApplyTo(Header.Sotring);
            Sort(Header.Sotring.Tasks);
        }

        /// <summary>
        /// Looks up the cell by reference among the data lines only, and returns null when no data
        /// line holds it.
        /// </summary>
        public Line FindLineByCell(Cell cell)
        {
            foreach (Line line in Lines)
            {
                if (line.Cells.Contains(cell))
                {
                    return line;
                }
            }
            return null;
        }

        /// <summary>
        /// Passing results get no tags; failing results get bold then red, so the text renders as
        /// bold inside a red font element.
        /// </summary>
        public ReportTag[] GetCommonPassFailTags(bool isPassed)
        {
            if (isPassed)
                return new ResultTable.ReportTag[]
                {
                };
            else
                return new ReportTag[]
                {
                    new ResultTable.BoldTag(),
                    new ResultTable.ColorTag(ResultTable.ColorTag.ColorType.Red)
                };
        }

        public Item GetCommonPassFailItem(bool isPassed)
        {
            return new ResultTable.Item(isPassed ? "PASS" : "FAIL", GetCommonPassFailTags(isPassed));
        }

        /// <summary>
        /// A margin within 1e-12 of zero is shown as the infinity entity; any other margin is
        /// formatted as a percentage.
        /// </summary>
        public string PrepareMarginInPercent(double marginPercent)
        {
            if (Math.Abs(marginPercent) <= 1e-12)
                return "&infin;";
            else
                return PercentageToString(marginPercent);
        }

        /// <summary>
        /// The margin is the share of maxValue left over. Example: a max of 10 and an actual of 7
        /// give 0.3, shown as "30.00%". A max within 1e-12 of zero returns the infinity entity
        /// instead of dividing.
        /// </summary>
        public string PrepareMarginInPercent(double maxValue, double actualValue)
        {
            if (Math.Abs(maxValue) <= 1e-12)
                return "&infin;";
            else
                return PercentageToString((maxValue - actualValue) / maxValue);
        }

        /// <summary>
        /// Pattern 1 puts the percent sign right after the number with no space, and puts "-"
        /// before negative numbers. The other settings come from a new NumberFormatInfo. Example:
        /// -0.125 gives "-12.50%".
        /// </summary>
        static NumberFormatInfo percentageFormat = new NumberFormatInfo() { PercentNegativePattern = 1, PercentPositivePattern = 1 };

        /// <summary>
        /// "P2" multiplies by 100 and keeps two decimals.
        /// </summary>
        public string PercentageToString(double val)
        {
            return val.ToString("P2", percentageFormat);
        }
    }
}
