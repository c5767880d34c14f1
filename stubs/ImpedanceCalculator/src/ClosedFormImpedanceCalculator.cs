// Stand-in for the engine's field solver: closed-form (IPC-2141) impedance of single and
// edge-coupled differential microstrips and striplines. Forward gives Z (Zo/Ze for a pair), delay,
// L and C from the geometry; reverse finds the trace width for the wanted impedance by bisection.
// The "solution" it saves lists each added config with its forward result, one line each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Melnotro.Data.Dimensional;
using Melnotro.ImpedanceCalculator;

namespace Melnotro.Stubs.ImpedanceCalculator
{
    public sealed class ClosedFormImpedanceCalculator : IAdvancedImpedanceCalculator
    {
        private const double NsPerMeterInVacuum = 3.3356409519815204;
        private readonly List<KeyValuePair<string, TLConfig>> configs = new List<KeyValuePair<string, TLConfig>>();

        public bool IsConfigSupported(TLConfig tlconfig) =>
            tlconfig?.SignalTraces?.Length > 0 && (tlconfig.IsMicrostrip || tlconfig.IsStripline)
            && (!tlconfig.IsDifferential || tlconfig.IsEdgeCoupledDifferential);

        public void CalculateForward(TLConfig tlconfig, TLElectricParameters electricParameters)
        {
            if (!IsConfigSupported(tlconfig))
                throw new ImpedanceCalculationException("The structure is not supported by the closed-form calculator");
            double w = Mil(tlconfig.EtchedTraceWidth), t = Mil(tlconfig.TraceThickness);
            double z0, erEff, spacing;
            if (tlconfig.IsMicrostrip)
            {
                var side = (tlconfig.TopRef != null ? tlconfig.NonSurfaceDielectricsAbove : tlconfig.NonSurfaceDielectricsBelow).ToList();
                double h = side.Sum(d => Mil(d.Thickness)), er = WeightedDk(side);
                if (w <= 0 || h <= 0) throw new ImpedanceCalculationException("Trace width and dielectric height must be positive");
                z0 = 87.0 / Math.Sqrt(er + 1.41) * Math.Log(5.98 * h / (0.8 * w + t));
                erEff = (er + 1) / 2 + (er - 1) / 2 / Math.Sqrt(1 + 12 * h / w);
                spacing = h;
            }
            else
            {
                var all = tlconfig.NonSurfaceDielectricsAbove.Concat(tlconfig.NonSurfaceDielectricsBelow).ToList();
                double b = all.Sum(d => Mil(d.Thickness)) + t;
                erEff = WeightedDk(all);
                if (w <= 0 || b <= t) throw new ImpedanceCalculationException("Trace width and plane spacing must be positive");
                z0 = 60.0 / Math.Sqrt(erEff) * Math.Log(4 * b / (0.67 * Math.PI * (0.8 * w + t)));
                spacing = b;
            }
            if (!(z0 > 0)) throw new ImpedanceCalculationException("The trace is too wide for its dielectric");
            double delay = Math.Sqrt(erEff) * NsPerMeterInVacuum;
            if (tlconfig.IsDifferential)
            {
                double s = Mil(tlconfig.TraceToTraceClearance);
                double coupling = tlconfig.IsMicrostrip ? 0.48 * Math.Exp(-0.96 * s / spacing) : 0.347 * Math.Exp(-2.9 * s / spacing);
                double zOdd = z0 * (1 - coupling);
                electricParameters.Zo = new ElectricResistanceValue(zOdd);
                electricParameters.Ze = new ElectricResistanceValue(z0 * z0 / zOdd);
            }
            electricParameters.Z = new ElectricResistanceValue(z0);
            electricParameters.TP = new PropagationDelayValue(delay);
            electricParameters.L = new ElectricInductancePerUnitLengthValue(z0 * delay);
            electricParameters.C = new ElectricCapacitancePerUnitLengthValue(delay / z0 * 1000);
        }

        public void CalculateReverse(TLConfig tlconfig, TLElectricParameters electricParameters)
        {
            double target = tlconfig.IsDifferential ? electricParameters.Zo?.Value ?? 0 : electricParameters.Z?.Value ?? 0;
            if (target <= 0)
                throw new ImpedanceCalculationException("No impedance to solve the width for");
            // Impedance falls as the width grows: bisect the base width between 0.01 and 1000 mil.
            double low = 0.01, high = 1000;
            for (int i = 0; i < 60; i++)
            {
                double mid = Math.Sqrt(low * high);
                SetBaseWidth(tlconfig, mid);
                double z;
                try
                {
                    CalculateForward(tlconfig, electricParameters);
                    z = tlconfig.IsDifferential ? electricParameters.Zo.Value.Value : electricParameters.Z.Value.Value;
                }
                catch (ImpedanceCalculationException)
                {
                    z = tlconfig.EtchedTraceWidth.Value <= 0 ? double.MaxValue : 0;
                }
                if (z > target) low = mid; else high = mid;
            }
            SetBaseWidth(tlconfig, Math.Sqrt(low * high));
            CalculateForward(tlconfig, electricParameters);
        }

        public void AddConfig(string projectPrefix, TLConfig tlconfig) =>
            configs.Add(new KeyValuePair<string, TLConfig>(projectPrefix, tlconfig.Clone()));

        public void SaveSolution(string solutionFullPathName)
        {
            var lines = configs.Select(c =>
            {
                var parameters = new TLElectricParameters();
                CalculateForward(c.Value, parameters);
                return string.Format(CultureInfo.InvariantCulture, "{0}\tZ={1:0.###}\tZdif={2:0.###}\tW={3:0.###}mil",
                    c.Key, parameters.Z?.Value, parameters.Zdif?.Value, Mil(c.Value.BaseTraceWidth));
            });
            File.WriteAllLines(solutionFullPathName, lines);
        }

        public void Cleanup() => configs.Clear();

        private static void SetBaseWidth(TLConfig tlconfig, double mil)
        {
            foreach (var trace in tlconfig.SignalTraces)
                trace.BaseWidth = new LengthValue(mil);
        }

        private static double WeightedDk(IReadOnlyCollection<TLDielectric> dielectrics)
        {
            double total = dielectrics.Sum(d => Mil(d.Thickness));
            return total > 0 ? dielectrics.Sum(d => d.DielectricConstant * Mil(d.Thickness)) / total : 1;
        }

        private static double Mil(LengthValue value) => value.ConvertTo(LengthUnit.Mil).Value;
    }
}
