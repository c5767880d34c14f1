/*
 * Turns a TLConfig into a dictionary mapping legend labels to values, and only converts one way.
 * Dielectrics are read in reverse order and split into coatings and cores. Each one adds a
 * thickness entry and a dielectric-constant entry, and the labels get a number from 1 only when
 * there is more than one of that kind. Coplanar dielectrics add their constants under REr labels.
 * Trace thickness and both widths are then added, and differential lines also get the clearance
 * under S or Q.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using Melnotro.ImpedanceCalculator;

namespace Melnotro.LayerStackManager.UI.Converters;

public class TLLegendSourceConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        const string cName = "C";
        const string cErName = "CEr";
        const string hName = "H";
        const string erName = "Er";
        const string rErName = "REr";
        const string tName = "T";
        const string w1Name = "W1";
        const string w2Name = "W2";
        const string sName = "S";
        const string qName = "Q";

        // A null or non-TLConfig input falls through and returns an empty dictionary.
        var tlConfig = value as TLConfig;
        var result = new Dictionary<string, object>();
        if (tlConfig != null)
        {
            if (tlConfig.Dielectrics != null)
            {
                // Coatings and cores are each filtered from the reversed sequence, so their
                // numbering follows the reversed order within each group.
                var reversedDielectrics = tlConfig.Dielectrics.Reverse();
                var coatings = reversedDielectrics.Where(x => x.IsCoating).ToList();
                var cores = reversedDielectrics.Where(x => !x.IsCoating).ToList();
                for (int i = 0; i < coatings.Count; i++)
                {
                    // With two coatings the keys are C1, CEr1, C2 and CEr2. With one coating they
                    // are just C and CEr.
                    string name = coatings.Count > 1 ? $"{cName}{i + 1}" : cName;
                    result.Add(name, coatings[i].Thickness);
                    name = coatings.Count > 1 ? $"{cErName}{i + 1}" : cErName;
                    result.Add(name, coatings[i].DielectricConstant);
                }

                for (int i = 0; i < cores.Count; i++)
                {
                    // Cores use the same scheme: a single core gives H and Er, and three cores
                    // give H1 to H3 and Er1 to Er3.
                    string name = cores.Count > 1 ? $"{hName}{i + 1}" : hName;
                    result.Add(name, cores[i].Thickness);
                    name = cores.Count > 1 ? $"{erName}{i + 1}" : erName;
                    result.Add(name, cores[i].DielectricConstant);
                }
            }

            if (tlConfig.CoplanarDielectricsBetweenTraces != null)
            {
                for (int i = 0; i < tlConfig.CoplanarDielectricsBetweenTraces.Length; i++)
                {
                    var name = tlConfig.CoplanarDielectricsBetweenTraces.Length > 1 ? $"{rErName}{i + 1}" : rErName;
                    // The value is read by position from CoplanarDielectricsBetweenTraces.
                    result.Add(name, tlConfig.CoplanarDielectricsBetweenTraces[i].DielectricConstant);
                }
            }
            // These three entries are added whenever the input is a TLConfig, whatever the
            // dielectric data holds.
            result.Add(tName, tlConfig.TraceThickness);
            result.Add(w1Name, tlConfig.BaseTraceWidth);
            result.Add(w2Name, tlConfig.EtchedTraceWidth);
            // Single-ended lines get no clearance entry. Edge-coupled pairs label it S, and other
            // differential pairs label it Q.
            if (tlConfig.IsDifferential)
            {
                if (tlConfig.IsEdgeCoupledDifferential)
                {
                    result.Add(sName, tlConfig.TraceToTraceClearance);
                }
                else
                {
                    result.Add(qName, tlConfig.TraceToTraceClearance);
                }
            }
        }

        return result;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
