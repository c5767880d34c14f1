/*
 * Describes a paper size by width, height, name, and a landscape or portrait flag. Every preset
 * but PageSizeCustom passes its millimetre sides through DblFromMm, larger side first, and every
 * preset starts in landscape mode. Width and height are fixed at construction; only the mode can
 * change, and switching it does not swap the stored sides.
 */
using System;

namespace KiCadLib.SCH
{
    class PageSize
    {
        /// <summary>
        /// A4, for example, stores 297 / 0.0254 ≈ 11692.9 wide and 210 / 0.0254 ≈ 8267.7 high.
        /// </summary>
        public static readonly PageSize PageSizeA5 =
            new PageSize(KiInternalUnit.DblFromMm(210),
                         KiInternalUnit.DblFromMm(148),
                         "A5");

        public static readonly PageSize PageSizeA4 =
            new PageSize(KiInternalUnit.DblFromMm(297),
                         KiInternalUnit.DblFromMm(210),
                         "A4");

        public static readonly PageSize PageSizeA3 =
            new PageSize(KiInternalUnit.DblFromMm(420),
                         KiInternalUnit.DblFromMm(297),
                         "A3");

        public static readonly PageSize PageSizeA2 =
            new PageSize(KiInternalUnit.DblFromMm(594),
                         KiInternalUnit.DblFromMm(420),
                         "A2");

        public static readonly PageSize PageSizeA1 =
            new PageSize(KiInternalUnit.DblFromMm(841),
                         KiInternalUnit.DblFromMm(594),
                         "A1");

        public static readonly PageSize PageSizeA0 =
            new PageSize(KiInternalUnit.DblFromMm(1189),
                         KiInternalUnit.DblFromMm(841),
                         "A0");

        public static readonly PageSize PageSizeA =
            new PageSize(KiInternalUnit.DblFromMm(279),
                         KiInternalUnit.DblFromMm(216),
                         "A");

        public static readonly PageSize PageSizeB =
            new PageSize(KiInternalUnit.DblFromMm(432),
                         KiInternalUnit.DblFromMm(279),
                         "B");

        public static readonly PageSize PageSizeC =
            new PageSize(KiInternalUnit.DblFromMm(559),
                         KiInternalUnit.DblFromMm(432),
                         "C");

        public static readonly PageSize PageSizeD =
            new PageSize(KiInternalUnit.DblFromMm(864),
                         KiInternalUnit.DblFromMm(559),
                         "D");

        public static readonly PageSize PageSizeE =
            new PageSize(KiInternalUnit.DblFromMm(1118),
                         KiInternalUnit.DblFromMm(864),
                         "E");

        public static readonly PageSize PageSizeGERBER =
            new PageSize(KiInternalUnit.DblFromMm(320),
                         KiInternalUnit.DblFromMm(320),
                         "GERBER");

        public static readonly PageSize PageSizeUSLetter =
            new PageSize(KiInternalUnit.DblFromMm(279.4),
                         KiInternalUnit.DblFromMm(215.9),
                         "USLetter");

        public static readonly PageSize PageSizeUSLegal =
            new PageSize(KiInternalUnit.DblFromMm(355.6),
                         KiInternalUnit.DblFromMm(215.9),
                         "USLegal");

        public static readonly PageSize PageSizeUSLedger =
            new PageSize(KiInternalUnit.DblFromMm(431.8),
                         KiInternalUnit.DblFromMm(279.4),
                         "USLedger");

        public static readonly PageSize PageSizeCustom =
            new PageSize(210, 297, "");

        private readonly Double width;
        private readonly Double heiht;
        /// <summary>
        /// The only mutable state; the presets are shared static instances, so SetPortrait on
        /// PageSizeA4 changes it for every user of that field.
        /// </summary>
        private PageMode mode;


        public string PaperName { get; }

        /// <summary>
        /// portrait defaults to false, so a size built without it starts in landscape; sizeX and
        /// sizeY are stored as given, without any swap.
        /// </summary>
        public PageSize(double sizeX, double sizeY, string paperName,
            bool portrait = false)
        {
            width = sizeX;
            heiht = sizeY;
            PaperName = paperName;
            if (portrait)
            {
                mode = PageMode.Portrait;
            }
            else
            {
                mode = PageMode.Landscape;
            }
        }

        public Double GetWidth()
        {
            return width;
        }

        public Double GetHeight()
        {
            return heiht;
        }

        public PageMode GetPageMode()
        {
            return mode;
        }

        /// <summary>
        /// Changes only the flag; GetWidth and GetHeight keep returning the constructor's values.
        /// </summary>
        public void SetPortrait()
        {
            mode = PageMode.Portrait;
        }
        
        public void SetLandscape()
        {
            mode = PageMode.Landscape;
        }

        /// <summary>
        /// Landscape is the first member and so the enum's default value.
        /// </summary>
        public enum PageMode
        {
            Landscape,
            Portrait
        }
    }
}
