/*
 * Holds the default display options and a lazily created, shared color manager for the viewer. The
 * manager keeps seven UI colors (background, foreground, grid and four button shades), fifteen
 * themed signal colors, and two fixed signal tables, one for light and one for dark backgrounds.
 * The first read or write of any themed color runs Initialize. Initialize loads the built-in
 * defaults and then overrides them from the client's current UI theme when one is available.
 * CustomColors reports whether that theme override happened. Signal chooses between the themed
 * signals and the bright table by the darkness of the background, while ClassicSignal reads only
 * the fixed tables.
 */
namespace SimView;

#nullable enable annotations

#pragma warning disable CA1416

public static class BasicClasses
{
    #region Constant, type and variable definitions
    #region Boolean flags
    /// <summary>
    /// Each flag below seeds the matching field in the TDocumentOptions constructor, so changing
    /// one affects only options objects created afterwards.
    /// </summary>
    public const bool GvDefaultBoldWaves = false;
    public const bool GvDefaultHilightSimilarWaves = true;
    public const bool GvDefaultShowDataPoints = false;
    public const bool GvDefaultShowWaveSymbols = false;
    public const bool GvDefaultShowChartTitle = true;
    public const bool GvDefaultShowPlotTitle = true;
    public const bool GvDefaultShowAxisLabels = true;
    public const bool GvDefaultShowSimDataPanel = true;
    public const bool GvDefaultZoomPlotsSeparately = true;
    #endregion Boolean flags
    #region Options of numeric type
    public const int GvDefaultNumberCellsVis = -1; // unlimited
    /// <summary>
    /// Seeds TDocumentOptions.fftLength for every new options object.
    /// </summary>
    public const int GvDefaultFFTLength = 128;
    #endregion Options of numeric type
    #endregion Constant, type and variable definitions
    #region Class definitions

    #region Class TSimViewColorManager
    /// <summary>
    /// Class that represents a color manager.
    /// </summary>
    public class TSimViewColorManager
    {
        /// <summary>
        /// Length of the colors array. Indices 0 to 6 hold background, foreground, grid, button
        /// active, button inactive, highlight and shadow, matching the properties at the end of the
        /// class.
        /// </summary>
        const int NormalCount = 7; // normal number of colors
        /// <summary>
        /// Length of the signal tables. Signal and ClassicSignal accept indices 0 to 14, and any
        /// other index throws IndexOutOfRangeException from the array access.
        /// </summary>
        public const int ColorCount = 15; // number of user-definable signals
        
        const uint BtnFace = 0xff00000f;
        const uint BtnHighlight = 0xff000014;
        const uint BtnShadow = 0xff000010;

        /// <summary>
        /// Colors are packed with red in the low byte, green in the next byte and blue in the
        /// third, so Red is 0x0000FF and Blue is 0xFF0000. The hex constants below follow the same
        /// order; DarkRed 0x000088, for example, has only red set.
        /// </summary>
        public const uint Black = 0;
        const int Red = 255;
        const int Blue = 255 << 16;
        const int Green = 128 << 8;
        const int Aqua = 255 << 16 | 255 << 8;
        const int Lime = 255 << 8;
        const int Yellow = (255 << 8) | 255;
        public const int White = (255 << 16) | (255 << 8) | 255;
        const uint CylelorCream = 0xe8ffff;
        const uint GridGray = 0x999999;
        const uint VeryLightRed = 0xccccff;
        const uint LightRed = 0x7777ff;
        const uint DarkRed = 0x000088;
        const uint VeryLightGreen = 0xaaffaa;
        const uint LightGreen = 0x00cc00;
        const uint DarkGreen = 0x005500;
        const uint VeryLightBlue = 0xffcccc;
        const uint LightBlue = 0xff7777;
        const uint DarkBlue = 0x550000;
        const uint DarkTurquoise = 0x777700;
        const uint LightTurquoise = 0xaaaa00;
        const uint VeryLightTurquoise = 0xffffbb;
        const uint LightMustard = 0x00bbbb;
        const uint DarkMustard = 0x007777;
        const uint VeryLightMustard = 0xaaffff;
        const uint LightPurple = 0xdd00dd;
        const uint DarkPurple = 0x770077;
        const uint VeryLightPurple = 0xffaaff;
        const uint Pink = 0xaa77ff;

        /// <summary>
        /// Values used when no UI theme supplies Background, Foreground or Grid.
        /// </summary>
        public const uint ClassicDefaultBackground = CylelorCream;
        public const uint ClassicDefaultForeground = Black;
        public const uint ClassicDefaultGrid = GridGray;

        /// <summary>
        /// Signal colors for light backgrounds. Initialize also copies them element by element into
        /// signals as the starting values before theme overrides.
        /// </summary>
        readonly uint[] color = new uint[]
        {
            Red, Blue, Green, DarkPurple, DarkMustard, DarkTurquoise, DarkRed, DarkBlue,
            DarkGreen, LightPurple, LightMustard, LightTurquoise, LightRed, LightBlue, LightGreen
        };

        /// <summary>
        /// Signal colors used instead of the normal set on a dark background. Entries 9 and 11 to
        /// 14 are the same as in color, so those signals look alike on both kinds of background.
        /// </summary>
        readonly uint[] brightColor = new uint[]
        {
            Pink, Aqua, Lime, VeryLightPurple, VeryLightMustard, VeryLightTurquoise, VeryLightRed, VeryLightBlue,
            VeryLightGreen, LightPurple, Yellow, LightTurquoise, LightRed, LightBlue, LightGreen
        };

        /// <summary>
        /// Filled in Initialize, read by GetColor and written by SetColor.
        /// </summary>
        readonly uint[] colors = new uint[NormalCount];

        /// <summary>
        /// Themed signal colors returned by Signal. The array starts as a copy of color and takes
        /// any SignalN entry that the theme defines.
        /// </summary>
        readonly uint[] signals = new uint[TSimViewColorManager.ColorCount];
        /// <summary>
        /// Set at the start of Initialize, so every accessor runs the setup only once per manager
        /// instance.
        /// </summary>
        bool initialized;
        /// <summary>
        /// True only after a UI theme was found, even if that theme defined none of the
        /// SimViewColors entries.
        /// </summary>
        bool customColors;

        /// <summary>
        /// Gets custom colors property.
        /// </summary>
        private bool GetCustomColors()
        {
            if (!initialized)
            {
                Initialize();
            }
            return customColors;
        }

        /// <summary>
        /// Gets a color.
        /// </summary>
        /// <param name="index">index</param>
        /// <returns>color</returns>
        private uint GetColor(int index)
        {
            if (!initialized)
            {
                Initialize();
            }
            return colors[index];
        }


        /// <summary>
        /// Gets a signal.
        /// </summary>
        /// <param name="index">index</param>
        /// <param name="argBackColor">background color</param>
        /// <returns>color</returns>
        private uint GetSignal(int index, uint argBackColor)
        {
            if (!initialized)
            {
                Initialize();
            }
            // Colors supplied by a theme are returned unchanged; without a theme, a dark
            // background swaps in the bright table. Example: with no theme, background Black gives
            // brightColor[0] (Pink) instead of Red. With cream 0xe8ffff the red byte 0xff is not
            // dark, so signals[0] (Red) is returned.
            if (!customColors && IsColorDark(argBackColor))
            {
                return brightColor[index];
            }
            return signals[index];
        }

        /// <summary>
        /// Gets a signal for classic mode (call after custom mode).
        /// </summary>
        /// <param name="index">index</param>
        /// <param name="argBackColor">background color</param>
        /// <returns>color</returns>
        private uint GetClassicSignal(int index, uint argBackColor)
        {
            // Reads only the fixed tables, so it never triggers Initialize and ignores both the
            // theme signals and customColors.
            if (IsColorDark(argBackColor))
            {
                return brightColor[index]; // light color for dark background
            }
            return color[index];
        }

        /// <summary>
        /// Sets a color.
        /// </summary>
        /// <param name="index">index</param>
        /// <param name="value">value</param>
        private void SetColor(int index, uint value)
        {
            // Initialize first so that a later first read does not overwrite this value with the
            // defaults.
            if (!initialized)
            {
                Initialize();
            }
            colors[index] = value;
        }

        /// <summary>
        /// Initializes a color manager.
        /// </summary>
        private void Initialize()
        {
            uint UITheme_Color;
            // Set first, so every path below, including the early returns, leaves the manager
            // initialized.
            initialized = true;

            // Built-in defaults are loaded first, so any entry the theme lacks keeps its classic
            // value.
            colors[0] = ClassicDefaultBackground;
            colors[1] = ClassicDefaultForeground;
            colors[2] = ClassicDefaultGrid;
            colors[3] = BtnFace;
            colors[4] = BtnFace;
            colors[5] = BtnHighlight;
            colors[6] = BtnShadow;

            for (int i = 0; i < ColorCount; i++)
            {
                signals[i] = color[i];
            }


            // Without a theme manager or a current theme the method returns here, leaving
            // customColors false and the classic values in place.
            if (DXP.GlobalVars.Client is not RT_UIThemes.IUIThemeManager Manager) { return; }
            var UITheme = Manager.CurrentUITheme();
            if (UITheme is null) { return; }



            if (UITheme.GetElementColor("SimViewColors", "Background", out UITheme_Color))
            {
                colors[0] = UITheme_Color;
            }

            if (UITheme.GetElementColor("SimViewColors", "Foreground", out UITheme_Color))
            {
                colors[1] = UITheme_Color;
            }

            if (UITheme.GetElementColor("SimViewColors", "Grid", out UITheme_Color))
            {
                colors[2] = UITheme_Color;
            }

            if (UITheme.GetElementColor("SimViewColors", "ButtonActive", out UITheme_Color))
            {
                colors[3] = UITheme_Color;
            }

            // One theme entry drives all three inactive button shades: inactive, highlight and
            // shadow.
            if (UITheme.GetElementColor("SimViewColors", "ButtonInactive", out UITheme_Color))
            {
                colors[4] = UITheme_Color;
                colors[5] = UITheme_Color;
                colors[6] = UITheme_Color;
            }

            for (int index = 0; index < ColorCount; index++)
            {
                // Theme keys run from Signal0 to Signal14. A missing key keeps the default copied
                // from color.
                if (UITheme.GetElementColor("SimViewColors", "Signal" + index.ToString(), out UITheme_Color))
                {
                    signals[index] = UITheme_Color;
                }
            }

            // Reached whenever a theme exists, no matter how many lookups succeeded.
            customColors = true;
        }


        /// <summary>
        /// A color is dark only when every channel is below 0x88: blue under 0x880000, green under
        /// 0x8800 and red under 0x88. Example: 0x202020 is dark, but 0x7777ff is not because its
        /// red byte is 0xff.
        /// </summary>
        private bool IsColorDark(uint argColor)
        {
            return ((argColor & Blue) < (0x88 << 16)) && ((argColor & Lime) < (0x88 << 8)) && ((argColor & Red) < DarkRed);
        }

        public bool CustomColors => GetCustomColors();
        /// <summary>
        /// Setting these changes what later TDocumentOptions instances start with. Existing options
        /// objects keep the values they copied.
        /// </summary>
        public uint DefaultBackground { get => GetColor(0); set => SetColor(0, value); }
        public uint DefaultForeground { get => GetColor(1); set => SetColor(1, value); }
        public uint DefaultGrid { get => GetColor(2); set => SetColor(2, value); }
        public uint ButtonActive => GetColor(3);
        public uint ButtonInactive => GetColor(4);
        public uint ButtonHighlight => GetColor(5);
        public uint ButtonShadow => GetColor(6);

        /// <summary>
        /// Gets a signal.
        /// </summary>
        /// <param name="argIndex">index</param>
        /// <param name="argBackColor">background color</param>
        /// <returns>color</returns>
        public uint Signal(int argIndex, uint argBackColor)
        {
            return GetSignal(argIndex, argBackColor);
        }

        public uint ClassicSignal(int argIndex, uint argBackColor)
        {
            return GetClassicSignal(argIndex, argBackColor);
        }
    }
    #endregion Class TSimViewColorManager
    #endregion Class definitions

    private static TSimViewColorManager? simViewColorManager;

    /// <summary>
    /// Returns the one shared manager and creates it on the first call. The manager loads its
    /// colors later, on first use, not here.
    /// </summary>
    public static TSimViewColorManager SimViewColorManager()
    {
        if (simViewColorManager == null)
        {
            simViewColorManager = new TSimViewColorManager();
        }
        return simViewColorManager;
    }
}
