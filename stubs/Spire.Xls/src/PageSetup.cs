// Stand-in for Spire.XLS's PageSetup: a sheet's print settings, kept in ClosedXML's page setup.
using System.Collections.Generic;
using ClosedXML.Excel;
using Spire.Xls.Core;

namespace Spire.Xls
{
    public class PageSetup : IPageSetup
    {
        private static readonly Dictionary<PaperSizeType, (double Width, double Height)> PaperInches =
            new Dictionary<PaperSizeType, (double, double)>
            {
                [PaperSizeType.PaperLetter] = (8.5, 11),
                [PaperSizeType.PaperLegal] = (8.5, 14),
                [PaperSizeType.PaperA3] = (11.69, 16.54),
                [PaperSizeType.PaperA4] = (8.27, 11.69),
                [PaperSizeType.PaperA5] = (5.83, 8.27),
            };

        private readonly IXLPageSetup setup;
        private bool isFitToPage;
        private int fitToPagesWide;
        private int fitToPagesTall;

        internal PageSetup(IXLPageSetup setup)
        {
            this.setup = setup;
            fitToPagesWide = setup.PagesWide;
            fitToPagesTall = setup.PagesTall;
            isFitToPage = fitToPagesWide > 0 || fitToPagesTall > 0;
        }

        public PageOrientationType Orientation
        {
            get => setup.PageOrientation == XLPageOrientation.Landscape ? PageOrientationType.Landscape : PageOrientationType.Portrait;
            set => setup.PageOrientation = value == PageOrientationType.Landscape ? XLPageOrientation.Landscape : XLPageOrientation.Portrait;
        }

        public PaperSizeType PaperSize
        {
            get => (PaperSizeType)(int)setup.PaperSize;
            set => setup.PaperSize = (XLPaperSize)(int)value;
        }

        public bool CenterHorizontally { get => setup.CenterHorizontally; set => setup.CenterHorizontally = value; }
        public bool CenterVertically { get => setup.CenterVertically; set => setup.CenterVertically = value; }
        public double LeftMargin { get => setup.Margins.Left; set => setup.Margins.Left = value; }
        public double TopMargin { get => setup.Margins.Top; set => setup.Margins.Top = value; }
        public double RightMargin { get => setup.Margins.Right; set => setup.Margins.Right = value; }
        public double BottomMargin { get => setup.Margins.Bottom; set => setup.Margins.Bottom = value; }
        public double HeaderMarginInch { get => setup.Margins.Header; set => setup.Margins.Header = value; }
        public double FooterMarginInch { get => setup.Margins.Footer; set => setup.Margins.Footer = value; }
        public bool BlackAndWhite { get => setup.BlackAndWhite; set => setup.BlackAndWhite = value; }

        public int Zoom
        {
            get => setup.Scale;
            set => setup.Scale = value;
        }

        public int FitToPagesWide
        {
            get => fitToPagesWide;
            set
            {
                fitToPagesWide = value;
                Apply();
            }
        }

        public int FitToPagesTall
        {
            get => fitToPagesTall;
            set
            {
                fitToPagesTall = value;
                Apply();
            }
        }

        /// <summary>When set, the sheet prints scaled to the pages wide and tall; else at the zoom.</summary>
        public bool IsFitToPage
        {
            get => isFitToPage;
            set
            {
                isFitToPage = value;
                Apply();
            }
        }

        public OrderType Order
        {
            get => setup.PageOrder == XLPageOrderValues.OverThenDown ? OrderType.OverThenDown : OrderType.DownThenOver;
            set => setup.PageOrder = value == OrderType.OverThenDown ? XLPageOrderValues.OverThenDown : XLPageOrderValues.DownThenOver;
        }

        /// <summary>The rows repeated on each page, as "$first:$last".</summary>
        public string PrintTitleRows
        {
            get => setup.FirstRowToRepeatAtTop > 0 ? $"${setup.FirstRowToRepeatAtTop}:${setup.LastRowToRepeatAtTop}" : null;
            set
            {
                string[] rows = value.Replace("$", "").Split(':');
                setup.SetRowsToRepeatAtTop(int.Parse(rows[0]), int.Parse(rows[rows.Length - 1]));
            }
        }

        /// <summary>The paper's printable width and height in points (margins taken off, orientation applied).</summary>
        internal (double Width, double Height) PrintableSize
        {
            get
            {
                (double width, double height) = PaperInches.TryGetValue(PaperSize, out var size) ? size : PaperInches[PaperSizeType.PaperLetter];
                if (Orientation == PageOrientationType.Landscape)
                    (width, height) = (height, width);
                return ((width - LeftMargin - RightMargin) * 72, (height - TopMargin - BottomMargin) * 72);
            }
        }

        private void Apply()
        {
            if (isFitToPage)
                setup.FitToPages(fitToPagesWide, fitToPagesTall);
            else
                setup.AdjustTo(setup.Scale);
        }
    }
}
