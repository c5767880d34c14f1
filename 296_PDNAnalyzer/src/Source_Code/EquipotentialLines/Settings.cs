/*
 * Holds the equipotential-line choices and turns them into OneLineDescription entries for a given
 * voltage range. Lines come from two optional sources, a free-text list and a single percent
 * value, and drawing is needed when either one is switched on. Percent entries are mapped onto the
 * min..max range, linearly or logarithmically, while absolute entries keep their parsed value.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace PDNAnalyzer.Source_Code.EquipotentialLines
{
    public class Settings
    {
        /// <summary>
        /// Entries are separated by ';' or spaces, and each one may be a percent or an absolute
        /// value.
        /// </summary>
        public const string DefaultEquipotentialLinesTextGroups = "45%; 50%; 55%";

        public enum EquipotentialLinesDisplayInfo { Absolute, Percents}

        public EquipotentialLinesDisplayInfo DisplayInfo { get; set; }

        //Text
        public bool DrawEquipotentialLinesBySpecificPoints { get; set; }
        public string EquipotentialLinesTextGroups { get; set; }

        //Percent
        public bool DrawEquipotentialLinesPercentGroup { get; set; }
        public double EquipotentialLinesPercentGroup { get; set; }


        public Settings()
        {
            DrawEquipotentialLinesBySpecificPoints = false;
            EquipotentialLinesTextGroups = DefaultEquipotentialLinesTextGroups;
            DrawEquipotentialLinesPercentGroup = false;
            // The percent group defaults to 50, which becomes the fraction 0.5 before mapping onto
            // the range.
            EquipotentialLinesPercentGroup = 50;
            DisplayInfo = EquipotentialLinesDisplayInfo.Percents;
        }

        public bool IsNeedDrawEquipotentialLines
        {
            get
            {
                return (DrawEquipotentialLinesPercentGroup || DrawEquipotentialLinesBySpecificPoints);
            }
        }

        /// <summary>
        /// Text entries come first, in text order, followed by the percent group. With both sources
        /// off the list is empty.
        /// </summary>
        public List<OneLineDescription> GetLinesDescriptions(double minValue, double maxValue, bool useLogScale = false)
        {
            List<OneLineDescription> result = new List<OneLineDescription>();

            if(DrawEquipotentialLinesBySpecificPoints)
            {
                   result.AddRange(FromText(minValue, maxValue, useLogScale));
            }
            
            if(DrawEquipotentialLinesPercentGroup)
            {
                OneLineDescription desc = new OneLineDescription();
                // ValueStr is formatted with the current culture here, whereas FromText keeps the
                // entered text.
                desc.ValueStr = EquipotentialLinesPercentGroup.ToString();
                desc.Postfix = OneLineDescription.PostfixType.Percents;

                desc.AbsValue = useLogScale ? 
                    Data.Common.Math.LogDenormalize(EquipotentialLinesPercentGroup * 0.01, minValue, maxValue) : 
                    Data.Common.Math.LinearDenormalize(EquipotentialLinesPercentGroup * 0.01, minValue, maxValue);

                result.Add(desc);
            }

            return result;
        }

        private List<OneLineDescription> FromText(double minValue, double maxValue, bool useLogScale)
        {
            // Splitting on both ';' and ' ' turns "45%; 50%" into "45%", "" and "50%", and the
            // empty check below skips the empty piece.
            string[] lines = EquipotentialLinesTextGroups.Split(new char[] { ';', ' ' });

            List<OneLineDescription> result = new List<OneLineDescription>();

            for (int lindex=0;lindex<lines.Length;lindex++)
            {
                string line = lines[lindex];
                if (!String.IsNullOrEmpty(line))
                {

                    // Decimal commas become points, so "1,5" is read as 1.5.
                    line = line.Replace(',', '.');

                    // The percent flag is read before filtering because '%' is not among the
                    // characters passed to FilterString.
                    bool isPercent = (-1 != line.IndexOf('%'));

                    string filteredLine = PDNA.Common.StringUtils.FilterString(line, "TGMkmunpfa0123456789.-+eE");

                    string calculationString = filteredLine;

                    // Takes calculationString by reference and returns a multiplier, which is
                    // applied to the parsed number below.
                    double multipler = PDNA.Common.StringUtils.ExtractEngineerStringMullers(ref calculationString);

                    double value;
                    // Parsing uses the invariant culture, and entries that fail to parse are
                    // silently dropped.
                    if (Double.TryParse(calculationString, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                    {
                        

                        value *= multipler;

                        if(isPercent)
                        {
                            var item = new OneLineDescription();
                            // ValueStr keeps the filtered text rather than the parsed number, so
                            // IsEqual compares groups by what was entered.
                            item.ValueStr = filteredLine;
                            item.Postfix = OneLineDescription.PostfixType.Percents;
                            // A percent entry is scaled to a fraction before mapping, so 45
                            // becomes 0.45.
                            item.AbsValue = useLogScale ? 
                                Data.Common.Math.LogDenormalize(value * 0.01, minValue, maxValue) : 
                                Data.Common.Math.LinearDenormalize(value * 0.01, minValue, maxValue);
                            result.Add(item);
                        }else
                        {
                            var item = new OneLineDescription();
                            item.ValueStr = filteredLine;
                            item.Postfix = OneLineDescription.PostfixType.Absolute;
                            item.AbsValue = value;
                            result.Add(item);
                        }

                    }
                }
            }

            return result;
        }
    }        
}
