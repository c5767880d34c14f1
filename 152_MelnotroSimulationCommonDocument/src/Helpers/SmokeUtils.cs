/*
 * Holds the lookup tables and helpers for smoke results: which rated parameters each device type
 * has, which measurement kinds (peak, average, RMS) each parameter allows, and the pin names each
 * type reports. Two Lazy dictionaries are built on first use by walking the SmokeDeviceType range
 * and calling the private Collect methods, so those switch statements are the single source for
 * both tables. The public lookups read the dictionaries and fall back to empty results or Unknown
 * for types with no entries. GuessDeviceType combines the pin-count candidate table with the
 * parameter table, and CalcSmokePercentage turns a limit and a measured value into a percentage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Melnotro.Simulation.Common.DocumentViews.Helpers
{
    public static class SmokeUtils
    {
        /// <summary>
        /// Bit flags, so a parameter's allowed measurements are kept as one mask and tested with a
        /// bitwise AND in IsMeasurementValid.
        /// </summary>
        [Flags]
        public enum SmokeMeasurementType
        {
            None = 0b000,
            Peak = 0b001,
            Avg = 0b010,
            Rms = 0b100,

            /// <summary>
            /// The short names are aliases with the same values as the long ones, e.g. PA is Peak |
            /// Avg = 0b011 and PAR is 0b111; the parameter tables use them as masks.
            /// </summary>
            P = Peak,
            A = Avg,
            R = Rms,
            PA = Peak | Avg,
            AR = Avg | Rms,
            PAR = Peak | Avg | Rms,
        };

        /// <summary>
        /// Unknown is -1 and PDM starts at 0; the trailing comments name device types, but which
        /// parameters a device really gets is decided only by CollectSmokeParameters.
        /// </summary>
        public enum SmokeDeviceParameterType
        {
            Unknown = -1,

            //Resistor, Capacitor, Inductor
            PDM = 0,        //Resistor, Diode, BJT, JFET, MESFET, MOSFET, IGBT, Bridge, Optocoupler, OptocouplerNPN
            RV,             //Resistor
            CI,             //Capacitor
            CV,             //Capacitor
            CVP,            //Capacitor
            CVN,            //Capacitor
            PDML,           //Capacitor, Inductor
            TMAX,           //Resistor, Capacitor, Inductor
            LI,             //Inductor
            LV,             //Inductor

            //Diode
            IF,             //Diode
            IFD,            //Diode, Optocoupler, OptocouplerNPN
            IFS,            //Diode
            IRMX,           //Diode
            VD,             //Diode, Optocoupler, OptocouplerNPN
            VR,             //Diode
            TJ,             //Diode, BJT, JFET, MESFET, MOSFET, Bridge, IGBT, Varistor, Thyristor

            //BJT
            IB,             //BJT
            IC,             //BJT, IGBT, Optocoupler, OptocouplerNPN
            VCB,            //BJT
            VCE,            //BJT, IGBT
            VEB,            //BJT

            //JFET, MESFET
            ID,             //JFET, MESFET, MOSFET
            IG,             //JFET, MESFET, MOSFET, IGBT
            VDG,            //JFET, MESFET, MOSFET
            VDS,            //JFET, MESFET, MOSFET
            VGS,            //JFET, MESFET

            //MOSFET
            VGSF,           //MOSFET
            VGSR,           //MOSFET

            //Switch
            PDSW,           //Switch
            SI,             //Switch
            SV,             //Switch

            //IGBT
            VCG,            //IGBT
            VGEF,           //IGBT
            VGER,           //IGBT

            //OpAmp
            IPLUS,          //OpAmp
            IMINUS,         //OpAmp
            IOUT,           //OpAmp
            VDIFF,          //OpAmp
            VSMAX,          //OpAmp
            VSMIN,          //OpAmp
            VPMAX,          //OpAmp
            VPMIN,          //OpAmp
            VMMAX,          //OpAmp
            VMMIN,          //OpAmp
            VEEMAX,         //OpAmp
            VCCMAX,         //OpAmp

            //CurrentSource
            IV,             //CurrentSource

            //VoltageSource
            VI,             //VoltageSource

            //Bridge
            IF1,            //Bridge
            IF2,            //Bridge
            IF3,            //Bridge
            IF4,            //Bridge
            VR1,            //Bridge
            VR2,            //Bridge
            VR3,            //Bridge
            VR4,            //Bridge

            //Optocoupler
            VCEO,           //Optocoupler, OptocouplerNPN
            VECO,           //Optocoupler, OptocouplerNPN
            VCBO,           //OptocouplerNPN
            VEBO,           //OptocouplerNPN

            //Varistor
            ITM,            //Varistor

            //Thyristor
            IGM,            //Thyristor
            IT,             //Thyristor
            VDRM,           //Thyristor
            VRRM,           //Thyristor

            //Transformer
            Primary_Current,           //Transformer, DoubleTransformer
            Secondary_Current,         //Transformer
            Isolation_Voltage,         //Transformer

            Isolation_Voltage1,        //DoubleTransformer
            Isolation_Voltage2,        //DoubleTransformer
            Secondary_one_Current,     //DoubleTransformer
            Secondary_two_Current,     //DoubleTransformer

            /// <summary>
            /// In CollectSmokeParameters every member after this one is added with
            /// SmokeMeasurementType.None, so IsMeasurementValid returns false for all of them.
            /// </summary>
            EndOfLimits,

            //Additional info
            SLP,            //Resistor, Capacitor
            TBRK,           //Capacitor
            ESR,            //Capacitor, Inductor
            RTH,            //Capacitor, Inductor
            RJC,            //Diode, BJT, JFET, MESFET, MOSFET, Bridge, IGBT, Varistor, Thyristor
            RCA,            //Diode, BJT, JFET, MESFET, MOSFET, Bridge, IGBT, Varistor, Thyristor
        }

        /// <summary>
        /// The table builders loop from Resistor up to one below TotalTypes, so a new type must be
        /// placed in that range to get parameters or pin names; Unknown (-1) is never visited.
        /// </summary>
        public enum SmokeDeviceType
        {
            Unknown = -1,

            Resistor = 0,
            Capacitor,
            Inductor,
            Diode,
            BJT,
            JFET,
            MESFET,
            MOSFET,
            Switch,
            IGBT,
            OpAmp3,
            OpAmp5,
            CurrentSource,
            VoltageSource,
            Bridge,
            Optocoupler,
            OptocouplerNPN,
            Varistor,
            Thyristor,
            Transformer,
            DoubleTransformer,
            // The netlist generator's (289) multi-terminal devices with no declared type of the same
            // meaning; they have no smoke parameters.
            Zener,
            Jfet2,

            /// <summary>
            /// Loop bound only; it is not a device and has no table entries.
            /// </summary>
            TotalTypes
        };

        /// <summary>
        /// One row of the parameter table: a parameter and the mask of measurement kinds that may
        /// be reported for it. Both values are fixed at construction.
        /// </summary>
        internal class SmokeParameter
        {
            public SmokeParameter(SmokeDeviceParameterType type, SmokeMeasurementType validMeasurements)
            {
                Type = type;
                ValidMeasurements = validMeasurements;
            }

            public SmokeDeviceParameterType Type { get; }
            public SmokeMeasurementType ValidMeasurements { get; }
        }

        /// <summary>
        /// Carrier for one device's smoke data; CastFromObject fills it from any object whose
        /// fields have matching names.
        /// </summary>
        public class SmokeParameterInfo
        {
            public bool IsSubckt { get; set; }
            public SmokeDeviceType DeviceType { get; set; }
            public string DeviceName { get; set; }
            public SmokeDeviceParameterType[] ParameterTypes { get; set; }
            public double[] ParameterValues { get; set; }
            public double[] ParameterDeratings { get; set; }
            public string[] NetNames { get; set; }

            /// <summary>
            /// Copies every instance field of the source onto a new SmokeParameterInfo where a
            /// field of the same name exists; source fields with no match are ignored, and target
            /// fields with no match keep their defaults (null arrays, false, and DeviceType 0,
            /// which is Resistor rather than Unknown). A null source gives null.
            /// </summary>
            public static SmokeParameterInfo CastFromObject(object source)
            {
                if (source == null)
                    return null;

                var result = new SmokeParameterInfo();
                // NonPublic is needed because the auto-properties here are backed by private
                // fields; matching on those backing fields lets a source type with same-named
                // auto-properties map across.
                var type1Fields = source.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                var type2Fields = typeof(SmokeParameterInfo).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

                foreach (var sourceField in type1Fields)
                {
                    // Matching is by name only; the field types are not compared here.
                    var targetField = type2Fields.FirstOrDefault(x => x.Name == sourceField.Name);
                    if (targetField != null)
                    {
                        // FieldInfo.SetValue throws ArgumentException if the source value cannot
                        // be assigned to the target field's type; arrays are assigned by
                        // reference, so the result shares them with the source.
                        targetField.SetValue(result, sourceField.GetValue(source));
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Returns how much of the limit the measured value uses, as a percentage, with separate
        /// rules for negative and non-negative limits; values outside the accepted range give 0.
        /// </summary>
        public static double CalcSmokePercentage(double limit, double measured)
        {
            if (limit < 0)
            {
                // Negative limit: the scale runs from 2 * limit (0%) up through limit (100%).
                // Example: limit -5, measured -8 gives (-8 + 10) * 100 / 5 = 40; measured -5 gives
                // 100; measured 0 gives 200; anything below -10 falls through to 0.
                if (measured >= 2 * limit)
                {
                    return (measured - 2 * limit) * 100.0 / -limit;
                }
            }
            else
            {
                // Non-negative limit: a plain ratio, e.g. limit 5, measured 4 gives 80. Negative
                // measured values give 0. With limit 0, floating-point division gives +Infinity
                // for a positive measured value and NaN for 0.
                if (measured >= 0)
                {
                    return measured * 100.0 / limit;
                }
            }

            // Reached when the measured value lies below the accepted range for the limit's sign.
            return 0.0;
        }

        /// <summary>
        /// Maps a SPICE element name to a device type by its first letter only, case-insensitive,
        /// so "q2n2222" gives BJT. Types such as Bridge, IGBT or the transformers are never
        /// returned here.
        /// </summary>
        public static SmokeDeviceType SpicePrefixToDeviceType(string spicePrefix)
        {
            // FirstOrDefault gives '\0' for an empty string, which matches no case and ends as
            // Unknown; a null string makes the LINQ call throw ArgumentNullException.
            var firstChar = char.ToUpperInvariant(spicePrefix.FirstOrDefault());

            switch (firstChar)
            {
                case 'R':
                    return SmokeDeviceType.Resistor;
                case 'C':
                    return SmokeDeviceType.Capacitor;
                case 'L':
                    return SmokeDeviceType.Inductor;
                case 'D':
                    return SmokeDeviceType.Diode;
                case 'Q':
                    return SmokeDeviceType.BJT;
                case 'J':
                    return SmokeDeviceType.JFET;
                case 'Z':
                    return SmokeDeviceType.MESFET;
                case 'M':
                    return SmokeDeviceType.MOSFET;
                // Both S and W prefixes map to the same Switch type.
                case 'S':
                case 'W':
                    return SmokeDeviceType.Switch;
                case 'I':
                    return SmokeDeviceType.CurrentSource;
                case 'V':
                    return SmokeDeviceType.VoltageSource;
            }

            return SmokeDeviceType.Unknown;
        }

        /// <summary>
        /// The enum member name is also the key that GetSmokeDeviceTypeByName parses back.
        /// </summary>
        public static string GetSmokeDeviceTypeName(SmokeDeviceType deviceType)
        {
            return deviceType.ToString();
        }

        public static SmokeDeviceType GetSmokeDeviceTypeByName(string deviceName)
        {
            // Case-insensitive parse; Enum.TryParse also accepts numeric strings, so "3" gives
            // Diode and an undefined number such as "99" parses to an unnamed value instead of
            // Unknown. Null or unmatched text gives Unknown.
            if (Enum.TryParse<SmokeDeviceType>(deviceName, true, out SmokeDeviceType result))
            {
                return result;
            }
            return SmokeDeviceType.Unknown;
        }

        /// <summary>
        /// GuessDeviceType compares this name, ignoring case, against the supplied parameter names.
        /// </summary>
        public static string GetSmokeDeviceParameterTypeName(SmokeDeviceParameterType param)
        {
            return param.ToString();
        }

        /// <summary>
        /// The parameter table: for each device type, its parameters in report order and the
        /// measurement mask allowed for each. Within one type each parameter appears once, so
        /// lookups by parameter type find a single row.
        /// </summary>
        private static List<SmokeParameter> CollectSmokeParameters(SmokeDeviceType deviceType)
        {
            var result = new List<SmokeParameter>();
            switch (deviceType)
            {
                case SmokeDeviceType.Resistor:
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.PDM, SmokeMeasurementType.AR));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.RV, SmokeMeasurementType.PAR));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.TMAX, SmokeMeasurementType.PA));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.SLP, SmokeMeasurementType.None));
                    break;
                case SmokeDeviceType.Capacitor:
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.CI, SmokeMeasurementType.PAR));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.CV, SmokeMeasurementType.PAR));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.CVP, SmokeMeasurementType.PAR));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.CVN, SmokeMeasurementType.PAR));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.PDML, SmokeMeasurementType.AR));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.TMAX, SmokeMeasurementType.PA));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.SLP, SmokeMeasurementType.None));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.TBRK, SmokeMeasurementType.None));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.ESR, SmokeMeasurementType.None));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.RTH, SmokeMeasurementType.None));
                    break;
                case SmokeDeviceType.Inductor:
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.LI, SmokeMeasurementType.PAR));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.LV, SmokeMeasurementType.PAR));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.PDML, SmokeMeasurementType.AR));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.TMAX, SmokeMeasurementType.PA));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.ESR, SmokeMeasurementType.None));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.RTH, SmokeMeasurementType.None));
                    break;
                case SmokeDeviceType.Diode:
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.IF, SmokeMeasurementType.PA));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.IFD, SmokeMeasurementType.PA));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.IFS, SmokeMeasurementType.PA));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.IRMX, SmokeMeasurementType.PA));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.PDM, SmokeMeasurementType.AR));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.VR, SmokeMeasurementType.Rms));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.VD, SmokeMeasurementType.None));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.TJ, SmokeMeasurementType.PA));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.RJC, SmokeMeasurementType.None));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.RCA, SmokeMeasurementType.None));
                    break;
                case SmokeDeviceType.BJT:
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.IB, SmokeMeasurementType.Avg));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.IC, SmokeMeasurementType.PA));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.PDM, SmokeMeasurementType.AR));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.VCB, SmokeMeasurementType.Peak));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.VCE, SmokeMeasurementType.Peak));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.VEB, SmokeMeasurementType.Peak));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.TJ, SmokeMeasurementType.Peak));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.RJC, SmokeMeasurementType.None));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.RCA, SmokeMeasurementType.None));
                    break;
                case SmokeDeviceType.JFET:
                case SmokeDeviceType.MESFET:
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.ID, SmokeMeasurementType.PA));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.IG, SmokeMeasurementType.Avg));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.PDM, SmokeMeasurementType.AR));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.VDG, SmokeMeasurementType.Peak));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.VDS, SmokeMeasurementType.Peak));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.VGS, SmokeMeasurementType.Peak));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.TJ, SmokeMeasurementType.Peak));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.RJC, SmokeMeasurementType.None));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.RCA, SmokeMeasurementType.None));
                    break;
                case SmokeDeviceType.MOSFET:
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.ID, SmokeMeasurementType.PA));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.IG, SmokeMeasurementType.Avg));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.PDM, SmokeMeasurementType.AR));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.VDG, SmokeMeasurementType.Peak));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.VDS, SmokeMeasurementType.Peak));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.VGSF, SmokeMeasurementType.Peak));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.VGSR, SmokeMeasurementType.Peak));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.TJ, SmokeMeasurementType.Peak));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.RJC, SmokeMeasurementType.None));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.RCA, SmokeMeasurementType.None));
                    break;
                case SmokeDeviceType.Switch:
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.PDSW, SmokeMeasurementType.PAR));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.SI, SmokeMeasurementType.PAR));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.SV, SmokeMeasurementType.PAR));
                    break;
                case SmokeDeviceType.IGBT:
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.IC, SmokeMeasurementType.PA));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.IG, SmokeMeasurementType.Avg));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.PDM, SmokeMeasurementType.AR));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.VCE, SmokeMeasurementType.Peak));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.VCG, SmokeMeasurementType.Peak));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.VGEF, SmokeMeasurementType.Peak));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.VGER, SmokeMeasurementType.Peak));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.TJ, SmokeMeasurementType.Peak));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.RJC, SmokeMeasurementType.None));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.RCA, SmokeMeasurementType.None));
                    break;
                case SmokeDeviceType.OpAmp5:
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.VSMAX, SmokeMeasurementType.Peak));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.VSMIN, SmokeMeasurementType.Peak));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.VPMAX, SmokeMeasurementType.Peak));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.VPMIN, SmokeMeasurementType.Peak));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.VMMAX, SmokeMeasurementType.Peak));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.VMMIN, SmokeMeasurementType.Peak));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.VEEMAX, SmokeMeasurementType.Peak));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.VCCMAX, SmokeMeasurementType.Peak));
                    // OpAmp5 adds its eight supply limits and then continues into OpAmp3's four,
                    // giving 12 parameters with the supply ones first.
                    goto case SmokeDeviceType.OpAmp3;
                case SmokeDeviceType.OpAmp3:
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.IPLUS, SmokeMeasurementType.Peak));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.IMINUS, SmokeMeasurementType.Peak));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.IOUT, SmokeMeasurementType.Peak));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.VDIFF, SmokeMeasurementType.Peak));
                    break;
                case SmokeDeviceType.CurrentSource:
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.IV, SmokeMeasurementType.PAR));
                    break;
                case SmokeDeviceType.VoltageSource:
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.VI, SmokeMeasurementType.PAR));
                    break;
                case SmokeDeviceType.Bridge:
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.IF1, SmokeMeasurementType.PAR));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.IF2, SmokeMeasurementType.PAR));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.IF3, SmokeMeasurementType.PAR));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.IF4, SmokeMeasurementType.PAR));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.PDM, SmokeMeasurementType.AR));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.VR1, SmokeMeasurementType.PAR));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.VR2, SmokeMeasurementType.PAR));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.VR3, SmokeMeasurementType.PAR));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.VR4, SmokeMeasurementType.PAR));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.TJ, SmokeMeasurementType.PA));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.RJC, SmokeMeasurementType.None));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.RCA, SmokeMeasurementType.None));
                    break;
                case SmokeDeviceType.Optocoupler:
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.IC, SmokeMeasurementType.PA));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.IFD, SmokeMeasurementType.PAR));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.PDM, SmokeMeasurementType.AR));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.VCEO, SmokeMeasurementType.PAR));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.VD, SmokeMeasurementType.PAR));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.VECO, SmokeMeasurementType.PAR));
                    break;
                case SmokeDeviceType.OptocouplerNPN:
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.IC, SmokeMeasurementType.PA));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.IFD, SmokeMeasurementType.PAR));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.PDM, SmokeMeasurementType.AR));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.VCEO, SmokeMeasurementType.PAR));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.VD, SmokeMeasurementType.PAR));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.VECO, SmokeMeasurementType.PAR));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.VCBO, SmokeMeasurementType.PAR));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.VEBO, SmokeMeasurementType.PAR));
                    break;
                case SmokeDeviceType.Varistor:
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.ITM, SmokeMeasurementType.Peak));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.TJ, SmokeMeasurementType.Peak));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.RJC, SmokeMeasurementType.None));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.RCA, SmokeMeasurementType.None));
                    break;
                case SmokeDeviceType.Thyristor:
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.IGM, SmokeMeasurementType.PAR));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.IT, SmokeMeasurementType.PAR));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.VDRM, SmokeMeasurementType.PAR));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.VRRM, SmokeMeasurementType.Peak));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.TJ, SmokeMeasurementType.Peak));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.RJC, SmokeMeasurementType.None));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.RCA, SmokeMeasurementType.None));
                    break;
                case SmokeDeviceType.Transformer:
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.Primary_Current, SmokeMeasurementType.PAR));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.Secondary_Current, SmokeMeasurementType.PAR));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.Isolation_Voltage, SmokeMeasurementType.PAR));
                    break;
                case SmokeDeviceType.DoubleTransformer:
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.Primary_Current, SmokeMeasurementType.PAR));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.Isolation_Voltage1, SmokeMeasurementType.PAR));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.Isolation_Voltage2, SmokeMeasurementType.PAR));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.Secondary_one_Current, SmokeMeasurementType.PAR));
                    result.Add(new SmokeParameter(SmokeDeviceParameterType.Secondary_two_Current, SmokeMeasurementType.PAR));
                    break;
            }
            // Types with no case (Unknown, Zener, Jfet2, TotalTypes) return an empty list, which
            // the Lazy builder drops.
            return result;
        }

        /// <summary>
        /// Candidate device types for each pin count, read only by GuessDeviceType. Some types
        /// appear under several counts (e.g. Optocoupler under 4, 5 and 6), and list order decides
        /// ties there.
        /// </summary>
        private static readonly Dictionary<int, List<SmokeDeviceType>> deviceTypesByPinCount =
            new Dictionary<int, List<SmokeDeviceType>>
            {
                { 2, new List<SmokeDeviceType> {
                        SmokeDeviceType.Resistor,
                        SmokeDeviceType.Capacitor,
                        SmokeDeviceType.Inductor,
                        SmokeDeviceType.Diode,
                        SmokeDeviceType.Switch,
                        SmokeDeviceType.CurrentSource,
                        SmokeDeviceType.VoltageSource,
                        SmokeDeviceType.Varistor,
                        SmokeDeviceType.Thyristor
                    }
                },
                { 3, new List<SmokeDeviceType> {
                        SmokeDeviceType.BJT,
                        SmokeDeviceType.JFET,
                        SmokeDeviceType.MESFET,
                        SmokeDeviceType.MOSFET,
                        SmokeDeviceType.IGBT,
                        SmokeDeviceType.OpAmp3,
                        SmokeDeviceType.Thyristor
                    }
                },
                { 4, new List<SmokeDeviceType> {
                        SmokeDeviceType.BJT,
                        SmokeDeviceType.MOSFET,
                        SmokeDeviceType.Switch,
                        SmokeDeviceType.Bridge,
                        SmokeDeviceType.Optocoupler,
                        SmokeDeviceType.Transformer
                    }
                },
                { 5, new List<SmokeDeviceType> {
                        SmokeDeviceType.OpAmp5,
                        SmokeDeviceType.Optocoupler,
                        SmokeDeviceType.OptocouplerNPN,
                        SmokeDeviceType.DoubleTransformer
                    }
                },
                { 6, new List<SmokeDeviceType> {
                        SmokeDeviceType.Optocoupler,
                        SmokeDeviceType.OptocouplerNPN,
                        SmokeDeviceType.DoubleTransformer
                    }
                }
            };

        /// <summary>
        /// Built once on first Value access; Lazy&lt;T&gt; with a factory uses its default
        /// thread-safe mode, so concurrent first calls share one dictionary.
        /// </summary>
        private static readonly Lazy<Dictionary<SmokeDeviceType, List<SmokeParameter>>> smokeParametersByType =
            new Lazy<Dictionary<SmokeDeviceType, List<SmokeParameter>>>(() =>
            {
                var result = new Dictionary<SmokeDeviceType, List<SmokeParameter>>();
                // Enum values are ints underneath, so ++ steps through Resistor, Capacitor, ... in
                // declaration order.
                for (SmokeDeviceType i = SmokeDeviceType.Resistor; i < SmokeDeviceType.TotalTypes; i++)
                {
                    var parameters = CollectSmokeParameters(i);
                    // Only types with at least one parameter get an entry, so a missing key means
                    // the type has no smoke parameters.
                    if (parameters.Count > 0)
                    {
                        result.Add(i, parameters);
                    }
                }
                return result;
            });

        /// <summary>
        /// Same build pattern as the parameter table, keyed by device type and holding the display
        /// strings from CollectSmokePinNames.
        /// </summary>
        private static readonly Lazy<Dictionary<SmokeDeviceType, List<string>>> smokePinNamesByType =
            new Lazy<Dictionary<SmokeDeviceType, List<string>>>(() =>
            {
                var result = new Dictionary<SmokeDeviceType, List<string>>();
                for (SmokeDeviceType i = SmokeDeviceType.Resistor; i < SmokeDeviceType.TotalTypes; i++)
                {
                    var pinNames = CollectSmokePinNames(i);
                    if (pinNames.Count > 0)
                    {
                        result.Add(i, pinNames);
                    }
                }
                return result;
            });
        /// <summary>
        /// Internal pin identities; GetSmokePinName turns each into the string that appears in
        /// results.
        /// </summary>
        private enum SmokePin
        {
            Pin1 = 0,
            Pin2,
            Pin3,
            Pin4,
            Pin5,
            Pin6,
            Pos,
            Neg,
            VPos,
            VNeg,
            Anode,
            Cathode,
            Emitter,
            Collector,
            Base,
            Substrate,
            Drain,
            Gate,
            Source,
            Bulk,
            Term1,
            Term2,
            AC1,
            AC2,
            OUT
        }

        /// <summary>
        /// Collects the list of pin names used in the Smoke analysis results for the given <see cref="SmokeDeviceType"/>.
        /// </summary>
        private static List<string> CollectSmokePinNames(SmokeDeviceType deviceType)
        {
            // List order is the reported pin order for the type, e.g. BJT is Collector, Base,
            // Emitter, Substrate.
            var result = new List<SmokePin>();
            switch (deviceType)
            {
                case SmokeDeviceType.Resistor:
                case SmokeDeviceType.Capacitor:
                case SmokeDeviceType.Inductor:
                case SmokeDeviceType.Switch:
                case SmokeDeviceType.CurrentSource:
                case SmokeDeviceType.Varistor:
                    result.Add(SmokePin.Pin1);
                    result.Add(SmokePin.Pin2);
                    break;
                case SmokeDeviceType.Diode:
                    result.Add(SmokePin.Anode);
                    result.Add(SmokePin.Cathode);
                    break;
                case SmokeDeviceType.BJT:
                    result.Add(SmokePin.Collector);
                    result.Add(SmokePin.Base);
                    result.Add(SmokePin.Emitter);
                    result.Add(SmokePin.Substrate);
                    break;
                case SmokeDeviceType.JFET:
                case SmokeDeviceType.MESFET:
                    result.Add(SmokePin.Drain);
                    result.Add(SmokePin.Gate);
                    result.Add(SmokePin.Source);
                    break;
                case SmokeDeviceType.MOSFET:
                    result.Add(SmokePin.Drain);
                    result.Add(SmokePin.Gate);
                    result.Add(SmokePin.Source);
                    result.Add(SmokePin.Bulk);
                    break;
                case SmokeDeviceType.IGBT:
                    result.Add(SmokePin.Collector);
                    result.Add(SmokePin.Gate);
                    result.Add(SmokePin.Emitter);
                    break;
                case SmokeDeviceType.OpAmp3:
                    result.Add(SmokePin.Pos);
                    result.Add(SmokePin.Neg);
                    result.Add(SmokePin.OUT);
                    break;
                case SmokeDeviceType.OpAmp5:
                    result.Add(SmokePin.Pos);
                    result.Add(SmokePin.Neg);
                    result.Add(SmokePin.VPos);
                    result.Add(SmokePin.VNeg);
                    result.Add(SmokePin.OUT);
                    break;
                case SmokeDeviceType.VoltageSource:
                    result.Add(SmokePin.Pos);
                    result.Add(SmokePin.Neg);
                    break;
                case SmokeDeviceType.Bridge:
                    result.Add(SmokePin.AC1);
                    result.Add(SmokePin.AC2);
                    result.Add(SmokePin.Pos);
                    result.Add(SmokePin.Neg);
                    break;
                case SmokeDeviceType.Optocoupler:
                    result.Add(SmokePin.Anode);
                    result.Add(SmokePin.Cathode);
                    result.Add(SmokePin.Term1);
                    result.Add(SmokePin.Term2);
                    break;
                case SmokeDeviceType.OptocouplerNPN:
                    result.Add(SmokePin.Anode);
                    result.Add(SmokePin.Cathode);
                    result.Add(SmokePin.Emitter);
                    result.Add(SmokePin.Collector);
                    result.Add(SmokePin.Base);
                    break;
                case SmokeDeviceType.Thyristor:
                    result.Add(SmokePin.Anode);
                    result.Add(SmokePin.Gate);
                    result.Add(SmokePin.Cathode);
                    break;
                case SmokeDeviceType.Transformer:
                    result.Add(SmokePin.Pin1);
                    result.Add(SmokePin.Pin2);
                    result.Add(SmokePin.Pin3);
                    result.Add(SmokePin.Pin4);
                    break;
                case SmokeDeviceType.DoubleTransformer:
                    result.Add(SmokePin.Pin1);
                    result.Add(SmokePin.Pin2);
                    result.Add(SmokePin.Pin3);
                    result.Add(SmokePin.Pin4);
                    result.Add(SmokePin.Pin5);
                    result.Add(SmokePin.Pin6);
                    break;
            }
            // Converts each pin to its display string, e.g. OpAmp5 gives "+", "-", "V+", "V-",
            // "OUT".
            return result.Select(GetSmokePinName).ToList();
        }

        /// <summary>
        /// Numbered pins become digits and the supply and polarity pins become sign strings; every
        /// other pin uses its enum name.
        /// </summary>
        private static string GetSmokePinName(SmokePin pin)
        {
            switch (pin)
            {
                case SmokePin.Pin1: return "1";
                case SmokePin.Pin2: return "2";
                case SmokePin.Pin3: return "3";
                case SmokePin.Pin4: return "4";
                case SmokePin.Pin5: return "5";
                case SmokePin.Pin6: return "6";
                case SmokePin.VPos: return "V+";
                case SmokePin.VNeg: return "V-";
                case SmokePin.Pos: return "+";
                case SmokePin.Neg: return "-";

                // Named pins use the enum text as written, e.g. "Anode", "AC1", "OUT".
                default: return pin.ToString();
            }

        }

        /// <summary>
        /// Returns the pin name list for a type, or a new empty list when the type has no entry.
        /// </summary>
        public static List<string> GetSmokePinNames(SmokeDeviceType deviceType)
        {
            if (smokePinNamesByType.Value.TryGetValue(deviceType, out var pinNames))
            {
                // This is the list stored in the Lazy dictionary, so the same instance is handed
                // to every caller and a change to it is seen by later calls.
                return pinNames;
            }

            return new List<string>();
        }

        /// <summary>
        /// Returns only the parameter types of a device, in table order, dropping the measurement
        /// masks.
        /// </summary>
        public static List<SmokeDeviceParameterType> GetSmokeParameters(SmokeDeviceType deviceType)
        {
            if (smokeParametersByType.Value.TryGetValue(deviceType, out var smokeParams))
            {
                // Select/ToList builds a fresh list on each call, so callers get their own copy.
                return smokeParams.Select(x => x.Type).ToList();
            }

            return new List<SmokeDeviceParameterType>();
        }

        /// <summary>
        /// True when the device type has the parameter and the requested measurement shares at
        /// least one bit with its allowed mask.
        /// </summary>
        public static bool IsMeasurementValid(SmokeDeviceType deviceType, SmokeDeviceParameterType paramType, SmokeMeasurementType measType)
        {
            if (!smokeParametersByType.Value.TryGetValue(deviceType, out var smokeParams))
                return false;

            // If the parameter is not listed, ?. yields null and the result is false. Example:
            // Resistor PDM allows AR; asking for Peak gives None, so false; asking for PAR gives
            // Avg | Rms, so true because any overlap is enough.
            var common = smokeParams.FirstOrDefault(x => x.Type == paramType)?.ValidMeasurements & measType;
            return common.HasValue && common.Value != SmokeMeasurementType.None;
        }

        /// <summary>
        /// Picks, among the candidates for the pin count, the type whose parameter list shares the
        /// most names with parameterNames. Pin counts outside 2 to 6 give Unknown without looking
        /// at the names.
        /// </summary>
        public static SmokeDeviceType GuessDeviceType(List<string> parameterNames, int pinCount)
        {
            if (!deviceTypesByPinCount.TryGetValue(pinCount, out var list))
                return SmokeDeviceType.Unknown;

            int maxMatchingCount = 0;
            SmokeDeviceType maxDeviceType = SmokeDeviceType.Unknown;
            foreach (var deviceType in list)
            {
                int matchingCount = 0;
                foreach (var paramType in GetSmokeParameters(deviceType))
                {
                    string paramTypeName = GetSmokeDeviceParameterTypeName(paramType);
                    // Matching ignores case, and each device parameter is counted at most once, so
                    // duplicates in parameterNames do not raise the score.
                    if (parameterNames.Contains(paramTypeName, StringComparer.OrdinalIgnoreCase))
                    {
                        matchingCount++;
                    }
                }

                // Strict greater-than keeps the earlier candidate on a tie. Example: 2 pins with
                // names ["PDM"] scores 1 for both Resistor and Diode, and Resistor wins because it
                // is listed first; ["PDM", "RV"] scores Resistor 2 and Diode 1.
                if (matchingCount > maxMatchingCount)
                {
                    maxMatchingCount = matchingCount;
                    maxDeviceType = deviceType;
                }
            }

            // Unknown when no candidate matched any name, since the best score has to rise above
            // 0.
            return maxDeviceType;
        }

        public static class SmokeImplementationParameters
        {
            public const string PortMapParameterName = "PortMap";
        }

        /// <summary>
        /// Parameter names with a shared prefix, e.g. TypeParameterName is "Stress DeviceType" and
        /// PortMapParameterName is "Stress PortMap", while the unprefixed PortMap name above is
        /// plain "PortMap".
        /// </summary>
        public static class ServerParameters
        {
            public const string Prefix = "Stress ";
            public const string TypeParameterName = Prefix + "DeviceType";
            public const string PortMapParameterName = Prefix + "PortMap";
        }

        public const int GndNetID = -2;
    }
}
