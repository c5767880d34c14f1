/*
 * Keeps the stored simulation voltages offset so that, when the offset setting calls for it, the
 * lowest voltage on any ground-net virtual pin reads as zero. Refresh picks a target offset from
 * the setting. It then applies only the difference between that target and the offset already in
 * place, to the JSON result, both via lists, the pins and the virtual pins. VoltageShiftingValue
 * records the applied offset: each shifted voltage equals its unshifted value minus it, so
 * repeated refreshes do not add up.
 */
using System;
using System.Linq;

using PDNA.DataModel;

using PDNAnalyzer.Data.Settings;

namespace PDNAnalyzer.Source_Code.VoltageShifting;

    public class Helper
    {
        /// <summary>
        /// Offset currently subtracted from the result voltages; it stays zero until Refresh first
        /// applies a shift.
        /// </summary>
        public double VoltageShiftingValue { get; private set; }

        public SimulatorManager Simulator { get; private set; }

        public Helper(SimulatorManager simulator)
        {
            Simulator = simulator;
            VoltageShiftingValue = 0;
        }
        public void Refresh()
        {
            // Without analysable results there is nothing to shift, and the stored offset is left
            // unchanged.
            if (!Simulator.SimulateResult.ReadyToAnalyze())
            {
                return;
            }

            double newVoltageShiftingValue = 0;
            switch (Simulator.Settings.Voltage.CurrentVoltageOffset)
            {
                case VoltageSettings.VoltageOffset.Never:
                    newVoltageShiftingValue = 0;
                    break;
                case VoltageSettings.VoltageOffset.Always:
                    newVoltageShiftingValue = FindMinVoltageInGndPins();
                    break;
                case VoltageSettings.VoltageOffset.ExceptNegativeVoltageSource:
                    if (HasNegativeSources())
                    {
                        newVoltageShiftingValue = 0;
                    }
                    else
                    {
                        newVoltageShiftingValue = FindMinVoltageInGndPins();
                    }
                    break;
            }

            // Moves from the old offset to the new one in one pass. With 0 stored and a ground
            // minimum of 0.2 V this is -0.2, so that minimum becomes 0 V. Switching later to Never
            // gives 0.2 - 0 = 0.2, which restores the unshifted values.
            double actualShifting = VoltageShiftingValue - newVoltageShiftingValue;
            // A difference this close to zero means the target equals the applied offset, so the
            // results are left untouched.
            if (Math.Abs(actualShifting) < 1.5e-323)
            {
                return;
            }

            ApplyVoltageShifting(actualShifting);
            // Stored only after the shift, so the next FindMinVoltageInGndPins call and the next
            // difference both see the offset that is really applied.
            VoltageShiftingValue = newVoltageShiftingValue;
        }

        private bool HasNegativeSources()
        {
            // Scans the pins of every network and stops at the first battery source whose voltage
            // parameter is below zero.
            foreach (var net in Simulator.Networks)
            {
                foreach (var pin in net.PinModels)
                {
                    if (pin is BatterySourceModel && ((pin as BatterySourceModel).VoltageParameter < 0))
                    {
                        // If design has negative voltage sources then implicit voltage shifting shouldn't be done.
                        // Negative voltage sources could be used to apply desired voltage profile with specified ground net name.
                        // For example, with ground designator "V_5V_DCDC_GND" negative source -5V would simulate dc dc in the middle of power supply negative halfwave.
                        return true;
                    }
                }
            }
            return false;
        }

        private double FindMinVoltageInGndPins()
        {
            // Takes the minimum over virtual pins whose net is a ground net; with no such pin,
            // Enumerable.Min throws on the empty sequence.
            var gndNets = Simulator.GetGroundNets().Select(x => x.Name);
            var minVoltageInGndNets = Simulator.SimulateResult.VirtualPinsResult
                .Where(x => x.Pin != null && gndNets.Contains(x.Pin.Net))
                .Min(x => x.Voltage);
            // Adding back the stored offset turns the shifted minimum into the unshifted one, so
            // the target does not depend on earlier shifts: after a 0.2 shift the minimum reads 0,
            // and 0 + 0.2 gives 0.2 again.
            return minVoltageInGndNets + VoltageShiftingValue;
        }

        private void ApplyVoltageShifting(double shiftingValue)
        {
            // Every result set gets the same amount, so vias, pins and the JSON result stay
            // consistent with one another.
            Simulator.SimulateResult.JsonResult.ShiftVoltage(Simulator, shiftingValue);

            foreach (var via in Simulator.SimulateResult.ViasResult)
            {
                via.StartLayerVoltage += shiftingValue;
                via.EndLayerVoltage += shiftingValue;
            }

            foreach (var via in Simulator.SimulateResult.CsvViasResult.ViasResult)
            {
                via.StartLayerVoltage += shiftingValue;
                via.EndLayerVoltage += shiftingValue;
            }

            foreach (var pin in Simulator.SimulateResult.PinsResult)
            {
                pin.Voltage += shiftingValue;
            }

            foreach (var virtualPin in Simulator.SimulateResult.VirtualPinsResult)
            {
                virtualPin.Voltage += shiftingValue;
            }
        }
    }
