/*
 * Holds a map from integer keys to ImsgColor values, seeded with built-in defaults on construction
 * and optionally overwritten from the JTAGMaps server options. The constructor fills the defaults
 * first, so LoadImsgColors only replaces colors whose keys already exist; keys found only in the
 * options are ignored.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace JTAGMaps.Source_Code
{
    public class ImsgColors
    {
        private Dictionary<Int32, ImsgColor> colorDict;

        public ImsgColors()
        {
            colorDict = new Dictionary<int, ImsgColor>();
            LoadImsgColorsDefault();
        }

        public Dictionary<Int32, ImsgColor> ColorDict
        {
            get => colorDict;
            // The setter replaces the dictionary outright, with no default keys added, and does
            // not reject null.
            set => colorDict = value;
        }

        public void LoadImsgColorsDefault()
        {
            colorDict[11] = new ImsgColor(128, 128, 128);
            colorDict[12] = new ImsgColor(255, 0, 128);
            colorDict[13] = new ImsgColor(255, 0, 0);
            colorDict[14] = new ImsgColor(255, 128, 0);
            colorDict[15] = new ImsgColor(255, 255, 0);
            colorDict[16] = new ImsgColor(0, 255, 0);
            colorDict[17] = new ImsgColor(0, 150, 0);
            colorDict[18] = new ImsgColor(128, 128, 128);
            colorDict[19] = new ImsgColor(0, 255, 0);
            colorDict[20] = new ImsgColor(255, 0, 0);
            colorDict[21] = new ImsgColor(1, 1, 1);
            colorDict[22] = new ImsgColor(255, 255, 0);
            colorDict[23] = new ImsgColor(0, 255, 0);
            colorDict[24] = new ImsgColor(0, 0, 255);
            colorDict[25] = new ImsgColor(255, 128, 0);
            colorDict[26] = new ImsgColor(128, 128, 128);
            colorDict[27] = new ImsgColor(255, 0, 0);
            colorDict[28] = new ImsgColor(255, 100, 50);
            colorDict[29] = new ImsgColor(255, 255, 0);
            colorDict[30] = new ImsgColor(1, 1, 1);
            colorDict[31] = new ImsgColor(0, 255, 0);
            colorDict[32] = new ImsgColor(1, 1, 1);
            colorDict[33] = new ImsgColor(128, 128, 128);
            colorDict[34] = new ImsgColor(160, 32, 240);
            colorDict[35] = new ImsgColor(0, 150, 0);

            colorDict[99] = new ImsgColor(255, 255, 255);
        }

        public void LoadImsgColors()
        {
            IOptionsReader optionsReader = DXP.Utils.ServerOptionsReader("JTAGMaps");

            if (optionsReader != null)
            {
                String _colorsSectionName = "ColorInformation";
                if (optionsReader.SectionExists(_colorsSectionName))
                {
                    // Snapshot of the keys, so the loop can assign into colorDict without
                    // enumerating the collection it changes; a dictionary swapped in through
                    // ColorDict is read with whatever keys it holds.
                    Int32[] keysColorDict = colorDict.Keys.ToArray();

                    foreach (Int32 key in keysColorDict)
                    {
                        // Missing entries come back as -1; every negative value, including any
                        // packed color whose alpha byte is 128 or more, is skipped and the current
                        // color stays.
                        Int32 colorIntVal = optionsReader.ReadInteger(_colorsSectionName, $"Color.{key}", -1);

                        if (colorIntVal > -1)
                        {
                            // The stored integer is packed ARGB and only R, G and B are kept, so
                            // 0x00FF8000 gives (255, 128, 0).
                            Color color = Color.FromArgb(colorIntVal);

                            colorDict[key] = new ImsgColor(color.R, color.G, color.B);
                        }
                    }
                }
            }
        }
    }
}
