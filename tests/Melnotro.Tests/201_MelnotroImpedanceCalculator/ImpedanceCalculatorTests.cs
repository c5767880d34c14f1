/*
 * Tests the impedance calculator as the layer stack manager loads it, and the rules of the line
 * description it is given. LoadCalculator copies the stub calculator assembly into a fresh
 * component folder, scans that folder with a ComponentProvider, and resolves the single calculator
 * component through a ComponentLoader built inside a small Owner container. The tests build
 * microstrip, stripline and paired configurations from shared helpers. They check the forward
 * impedance against closed-form values, the reverse width solve, the structure flags, mirroring,
 * etch narrowing and the split of the gap in a pair.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.Data.Dimensional;
using Melnotro.ImpedanceCalculator;
using Melnotro.Infrastructure.Components;
using Melnotro.Infrastructure.Composition;
using Xunit;

namespace Melnotro.Tests.ImpedanceCalculator
{
    /// <summary>
    /// The impedance calculator as the layer stack manager reaches it (the component found among the
    /// component assemblies beside it) on stacks the test gives, and the rules of the line
    /// description: which structure a config is, what lies above and below the trace, mirroring.
    /// </summary>
    public class ImpedanceCalculatorTests : IDisposable
    {
        // The component folder of the layer stack manager: it holds the calculator's assembly.
        private readonly string dir = Path.Combine(Path.GetTempPath(), "lsm-components-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// The folder only exists once LoadCalculator has run, so a test that never loads the
        /// calculator leaves nothing to delete.
        /// </summary>
        public void Dispose()
        {
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        /// <summary>
        /// A minimal component host. Its container offers the given provider and a ComponentLoader,
        /// which is what the calculator's assembly is found through.
        /// </summary>
        private sealed class Owner : ComponentBase<IComponent>
        {
            private readonly IComponentProvider provider;

            public Owner(IComponentProvider provider) : base(null, null, new IComponent[0])
            {
                // The provider is assigned before InitializeComponent, so the field already holds
                // it when SetupComponentContainer registers it.
                this.provider = provider;
                InitializeComponent();
            }

            public IComponentLoader Loader => ComponentContainer.Resolve<IComponentLoader>();

            protected override void SetupComponentContainer() =>
                ComponentContainer.Configure(config =>
                {
                    // ExternallyControlled keeps the provider's lifetime with the test.
                    // ContainerControlled makes the loader a single instance per container.
                    config.RegisterInstance(typeof(IComponentProvider), null, provider, LifetimePolicy.ExternallyControlled);
                    config.RegisterType(typeof(IComponentLoader), typeof(ComponentLoader), null, LifetimePolicy.ContainerControlled);
                });
        }

        private IImpedanceCalculatorComponent LoadCalculator()
        {
            Directory.CreateDirectory(dir);
            // The stub assembly is copied from the test's own base folder. The provider then sees
            // it as the only assembly in the component folder.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Melnotro.Stubs.ImpedanceCalculator.dll"), Path.Combine(dir, "Melnotro.Stubs.ImpedanceCalculator.dll"));
            var provider = new ComponentProvider();
            provider.AddFromDirectory(dir, null, SearchOption.TopDirectoryOnly);
            // Single requires exactly one component that implements the calculator interface.
            return new Owner(provider).Loader.GetAllComponents<IImpedanceCalculatorComponent>().Single();
        }

        /// <summary>
        /// Thicknesses are given in mils, matching the comments on the expected values.
        /// </summary>
        private static TLDielectric Core(double mil, double dk) => new TLDielectric { Name = "Core", Thickness = new LengthValue(mil), DielectricConstant = dk };

        /// <summary>
        /// Every conductor is 1.4 mil thick, which is the 1.4 added to the widths in the formulas
        /// below.
        /// </summary>
        private static TLConductor Copper(string name) => new TLConductor { Name = name, Thickness = new LengthValue(1.4) };

        // Trace on top, 5 mil of Dk 4.3 under it, the plane below.
        private static TLConfig Microstrip(double widthMil)
        {
            var trace = Copper("Top");
            var plane = Copper("GND");
            return new TLConfig
            {
                LayerStack = new TLLayer[] { trace, Core(5, 4.3), plane },
                BottomRef = plane,
                SignalTraces = new[] { new TLSignalTrace { Conductor = trace, BaseWidth = new LengthValue(widthMil) } },
            };
        }

        [Fact]
        public void Impedance_of_a_given_stack_and_the_width_for_a_given_impedance()
        {
            var calculator = LoadCalculator().GetCalculator();
            var microstrip = Microstrip(8);
            Assert.True(calculator.IsConfigSupported(microstrip));

            var parameters = new TLElectricParameters();
            calculator.CalculateForward(microstrip, parameters);
            // 87 / sqrt(4.3 + 1.41) * ln(5.98 * 5 / (0.8 * 8 + 1.4))
            Assert.Equal(48.92, parameters.Z.Value.Value, 2);
            // The delay must exceed 3.33 × sqrt(2.65), about 5.42.
            Assert.True(parameters.TP.Value.Value > 3.33 * Math.Sqrt(2.65));

            var wanted = new TLElectricParameters { Z = new ElectricResistanceValue(50) };
            var solved = Microstrip(0);
            // Width 0 is the unknown. The reverse solve writes the width back into the config and
            // the reached impedance into the parameters.
            calculator.CalculateReverse(solved, wanted);
            Assert.Equal(50, wanted.Z.Value.Value, 3);
            // Eight mil gives about 48.9 Ω, below 50, so the solved width must be somewhat
            // narrower than 8.
            Assert.InRange(solved.BaseTraceWidth.Value, 7.5, 8);

            // Stripline between two planes, 10 mil above and below the trace.
            var top = Copper("L1");
            var trace = Copper("L2");
            var bottom = Copper("L3");
            var stripline = new TLConfig
            {
                LayerStack = new TLLayer[] { top, Core(10, 4), trace, Core(10, 4), bottom },
                TopRef = top,
                BottomRef = bottom,
                SignalTraces = new[] { new TLSignalTrace { Conductor = trace, BaseWidth = new LengthValue(6) } },
            };
            calculator.CalculateForward(stripline, parameters);
            // 60 / sqrt(4) * ln(4 * 21.4 / (0.67 * pi * (0.8 * 6 + 1.4)))
            Assert.Equal(60.0 / 2 * Math.Log(4 * 21.4 / (0.67 * Math.PI * 6.2)), parameters.Z.Value.Value, 6);
        }

        [Fact]
        public void A_config_tells_its_structure_and_the_dielectrics_around_the_trace()
        {
            var microstrip = Microstrip(8);
            Assert.True(microstrip.IsMicrostrip);
            Assert.False(microstrip.IsStripline);
            Assert.Empty(microstrip.DielectricsAbove);
            // In a microstrip the only dielectric is the 5 mil core under the trace, and the air
            // above counts for nothing.
            Assert.Equal(5, microstrip.DielectricsBelow.Single().Thickness.Value);

            // Mirroring moves the plane to the top, so the reference and the dielectric change
            // sides and the trace faces Below.
            var mirrored = microstrip.MirrorV();
            Assert.True(mirrored.TopRef != null && mirrored.BottomRef == null);
            Assert.Equal(TLConductor.Orientation.Below, mirrored.TraceOrientation);
            Assert.Equal(5, mirrored.DielectricsAbove.Single().Thickness.Value);
            Assert.NotEqual(microstrip, mirrored);
            // A clone compares equal to the original, while the mirrored config does not.
            Assert.Equal(microstrip, microstrip.Clone());

            // Marking the config coplanar clears its microstrip flag. The calculator then reports
            // that it does not support the config.
            microstrip.IsCoplanar = true;
            Assert.False(microstrip.IsMicrostrip);
            Assert.False(LoadCalculator().GetCalculator().IsConfigSupported(microstrip));
        }

        [Fact]
        public void A_pair_splits_its_gap_and_the_etch_narrows_the_top_of_the_trace()
        {
            var config = Microstrip(8);
            // Two traces make the config edge-coupled differential. The second trace is a clone,
            // so it is not the same object as the first.
            config.SignalTraces = new[] { config.SignalTraces[0], config.SignalTraces[0].Clone() };
            Assert.True(config.IsEdgeCoupledDifferential);
            config.TraceToTraceClearance = new LengthValue(10);
            // A clearance of 10 between the traces is split evenly: 5 to the right of the first
            // trace and 5 to the left of the second.
            Assert.Equal(5, config.SignalTraces[0].ClearanceRight.Value);
            Assert.Equal(5, config.SignalTraces[1].ClearanceLeft.Value);

            // The asserted values match the base width less twice the thickness over the factor: 8
            // − 2 × 1.4 / 4 = 7.3. A width that this would make negative, 1 − 2.8, is asserted as
            // 0.
            Assert.Equal(7.3, TLSignalTrace.GetEtchedTraceWidth(new LengthValue(8), new LengthValue(1.4), 4).Value, 9);
            Assert.Equal(0, TLSignalTrace.GetEtchedTraceWidth(new LengthValue(1), new LengthValue(1.4), 1).Value);

            var parameters = new TLElectricParameters();
            LoadCalculator().GetCalculator().CalculateForward(config, parameters);
            // The coupled pair is asserted to have a differential impedance below twice its
            // single-ended impedance.
            Assert.True(parameters.Zdif.Value.Value < 2 * parameters.Z.Value.Value);
        }
    }
}
