/*
 * Loads two WPF resource dictionaries from XAML compiled into the PDNAnalyzer assembly. Each one
 * is created on first access and then cached in a static field for the rest of the process.
 * SchematicDrawingResourceHelper reads from the global dictionary to turn a DeviceType into the
 * Drawing used as its schematic symbol, so every lookup after the first reuses the same loaded
 * dictionary.
 */
using System;
using System.Windows;

using PDNAnalyzer.WPF;
using PDNA.DataModel;
using PDNAnalyzer.Common;

namespace PDNAnalyzer.WPF
{
    internal static class GlobalResourceUtil
    {
        /// <summary>
        /// Null until GlobalResourceDictionary is first read; after that every caller shares this
        /// one instance.
        /// </summary>
        private static ResourceDictionary globalResourceDictionary;
        public static ResourceDictionary GlobalResourceDictionary
        {
            get
            {
                if (globalResourceDictionary == null)
                {
                    globalResourceDictionary = new ResourceDictionary();
                    // Setting Source makes WPF load and parse the referenced XAML, which the pack
                    // URI locates as a resource inside the named assembly.
                    globalResourceDictionary.Source = new Uri(@"pack://application:,,,/PDNAnalyzer;component/WPF/GlobalResourceDictionary.xaml");
                }
                return globalResourceDictionary;
            }
        }

        private static ResourceDictionary commonResourceDictionary;
        public static ResourceDictionary CommonResourceDictionary
        {
            get
            {
                if (commonResourceDictionary == null)
                {
                    commonResourceDictionary = new ResourceDictionary();
                    // Same lazy pattern as the global dictionary, applied to the common theme
                    // XAML.
                    commonResourceDictionary.Source = new Uri(@"pack://application:,,,/PDNAnalyzer;component/WPF/Resource/Theme/Common.xaml");
                }
                return commonResourceDictionary;
            }
        }
    }

    internal static class SchematicDrawingResourceHelper
    {
        public static System.Windows.Media.Drawing GetSchematicDrawing(DeviceType deviceType)
        {
            System.Windows.Media.Drawing testDrawing = null;
            // Each listed DeviceType maps to one resource key; the as cast yields null when the
            // stored entry is not a Drawing, so callers can receive null as well as an exception.
            switch (deviceType)
            {
                case DeviceType.VoltageSource:
                    testDrawing = GlobalResourceUtil.GlobalResourceDictionary["VoltageSchematicDrawing"] as System.Windows.Media.Drawing;
                    break;
                case DeviceType.LinearVRM:
                    testDrawing = GlobalResourceUtil.GlobalResourceDictionary["LinearSchematicDrawing"] as System.Windows.Media.Drawing;
                    break;
                case DeviceType.SMPSVRM:
                    testDrawing = GlobalResourceUtil.GlobalResourceDictionary["SMPSSchematicDrawing"] as System.Windows.Media.Drawing;
                    break;
                case DeviceType.SMPSVRMSense:
                    testDrawing = GlobalResourceUtil.GlobalResourceDictionary["SMPSSenseSchematicDrawing"] as System.Windows.Media.Drawing;
                    break;
                case DeviceType.ICCurrent:
                    testDrawing = GlobalResourceUtil.GlobalResourceDictionary["CurrentSchematicDrawing"] as System.Windows.Media.Drawing;
                    break;
                case DeviceType.Resistor:
                    testDrawing = GlobalResourceUtil.GlobalResourceDictionary["ResistorSchematicDrawing"] as System.Windows.Media.Drawing;
                    break;
                case DeviceType.SeriesElement:
                    testDrawing = GlobalResourceUtil.GlobalResourceDictionary["SeriesElementSchematicDrawing"] as System.Windows.Media.Drawing;
                    break;
                default:
                    // Any DeviceType not listed above ends here with an exception rather than a
                    // null drawing.
                    throw new Exception("Invalid device type");
            }
            return testDrawing;
        }
    }
}
