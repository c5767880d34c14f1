/*
 * Reads comma-separated result tables into lists of typed rows. Each loader class first rewrites
 * its file so semicolons become commas, then reads it back, skips the header line and drops every
 * row whose field count differs from its fixed layout. Numbers are parsed with the invariant
 * culture, and parse failures are not caught, so a bad number ends the constructor with an
 * exception. The via loader also places every layer on a stacked height axis, looks each row up in
 * the JSON result by position and layer heights to get its net and hole size, and derives a
 * current density from the hole geometry. VoltCurrentItem holds one device row as strings and
 * splits its pin fields into component and pin parts.
 */
using Newtonsoft.Json.Linq;
using PDNAnalyzer.Data.Common;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace PDNAnalyzer.Data
{
    public static class CsvFileUtils
    {
        /// <summary>
        /// Normalises a file to comma delimiters in place. The file is rewritten only when at least
        /// one line holds a semicolon, and then every semicolon on every line becomes a comma,
        /// including one inside a field value. Each loader below calls this before reading its
        /// file.
        /// </summary>
        public static void ReplaceSemicolonToComma(string csvFilePath)
        {
            string[] lines = File.ReadAllLines(csvFilePath);
            bool containSemiColon = lines.Any(x => x.Contains(';'));
            if (containSemiColon)
            {
                for (int i = 0; i < lines.Length; i++)
                {
                    lines[i] = lines[i].Replace(';', ',');
                }
                // An exception from writing is swallowed, so the file keeps its semicolons and the
                // caller's later read sees it unchanged.
                try
                {
                    File.WriteAllLines(csvFilePath, lines);
                }
                catch (Exception)
                {
                }
            }
        }
    }

    public class VoltCurrentItem
    {
        public string DeviceType { get; set; }
        public string PowerPin { get; set; }
        public string GroundPin { get; set; }
        public string Voltage { get; set; }
        public string DropOnPower { get; set; }
        public string DropOnGround { get; set; }
        public string Current { get; set; }

        /// <summary>
        /// Splits at the last underscore: "U1_A_3" gives component "U1_A" and pin "3", and "U1_"
        /// gives "U1" with an empty pin. Null, blank or underscore-free input leaves both outputs
        /// empty.
        /// </summary>
        private static void SplitToCompAndPin(string compPinString, out string comp, out string pin)
        {
            comp = "";
            pin = "";
            if (!string.IsNullOrWhiteSpace(compPinString))
            {
                int splitIdx = compPinString.LastIndexOf('_');
                if (splitIdx >= 0)
                {
                    comp = compPinString.Substring(0, splitIdx);
                    if (splitIdx < compPinString.Length - 1)
                    {
                        pin = compPinString.Substring(splitIdx + 1);
                    }
                }
            }
        }

        /// <summary>
        /// The component name is taken from PowerPin only; GroundPin is not consulted.
        /// </summary>
        public string GetCompName()
        {
            SplitToCompAndPin(PowerPin, out var comp, out var pin);
            return comp;
        }
        public string GetPowerPinId()
        {
            SplitToCompAndPin(PowerPin, out var comp, out var pin);
            return pin;
        }
        public string GetGroundPinId()
        {
            SplitToCompAndPin(GroundPin, out var comp, out var pin);
            return pin;
        }

        //For Log
        public override string ToString()
        {
            StringBuilder info = new StringBuilder();
            // Walks every public property through TypeDescriptor and writes one "Name : value"
            // line for each, so new properties appear in the log text without changing this
            // method.
            foreach (System.ComponentModel.PropertyDescriptor descriptor in System.ComponentModel.TypeDescriptor.GetProperties(typeof(VoltCurrentItem)))
            {
                info.AppendFormat("{0} : {1}\n", descriptor.Name, descriptor.GetValue(this));
            }
            return info.ToString();
        }

        public bool IsPowerSupply()
        {
            // Exact, case-sensitive comparison; any other spelling or casing counts as not a power
            // supply.
            return DeviceType == "Power Supply";
        }
        public double GetCurrentValue()
        {
            // Parsed with the invariant culture, so a decimal comma is not accepted; an empty or
            // non-numeric string throws FormatException, while a null string gives 0.
            return Convert.ToDouble(Current, CultureInfo.InvariantCulture);
        }

        public double GetVoltageValue()
        {
            // Same parsing rules as GetCurrentValue.
            return Convert.ToDouble(Voltage, CultureInfo.InvariantCulture);
        }
    }

    public class CsvPinResultItem
    {
        public string ComponentDesignator { get; set; }
        public string PinDesignator { get; set; }
        public double Voltage { get; set; }
        public double Current { get; set; }
    }

    public class CsvPinsResult
    {
        public IEnumerable<CsvPinResultItem> PinsResult => result;

        public CsvPinsResult(string pinsCsvResultFilePath)
        {
            LoadFromFile(pinsCsvResultFilePath);
        }

        private void LoadFromFile(string csvFilePath)
        {
            CsvFileUtils.ReplaceSemicolonToComma(csvFilePath);
            string[] lines = File.ReadAllLines(csvFilePath);
            // Starts at 1 to skip the header line; rows must have exactly four fields (component,
            // pin, voltage, current) or they are dropped without notice.
            for (int i = 1; i < lines.Length; i++)
            {
                var fields = lines[i].Split(',');
                if (fields.Length != 4)
                    continue;

                var resultItem = new CsvPinResultItem()
                {
                    ComponentDesignator = fields[0],
                    PinDesignator = fields[1],
                    Voltage = Convert.ToDouble(fields[2], CultureInfo.InvariantCulture),
                    Current = Convert.ToDouble(fields[3], CultureInfo.InvariantCulture),
                };
                result.Add(resultItem);
            }
        }

        /// <summary>
        /// Created by the field initializer, which runs before the constructor body, so
        /// LoadFromFile can already add to it.
        /// </summary>
        List<CsvPinResultItem> result = new List<CsvPinResultItem>();
    }

    public class CsvViaResultItem
    {
        public double LocationX { get; set; }
        public double LocationY { get; set; }

        public string StartLayer { get; set; }
        public string EndLayer { get; set; }

        public PDNA.DataModel.LayerObject StartLayerObject { get; set; }
        public PDNA.DataModel.LayerObject EndLayerObject { get; set; }

        public double StartLayerVoltage { get; set; }
        public double EndLayerVoltage { get; set; }
        public double Current { get; set; }
        public double MaxCurrentDensity { get; set; }
        public string Net { get; set; }
        public int HoleDiameter { get; set; }
        public ObjectPositionInfo ObjectPosition { get; set; }
    }

    public class CsvViasResult
    {
        public IEnumerable<CsvViaResultItem> ViasResult => result;

        /// <summary>
        /// Returns, in file order, each via whose Net matches the name of any ground or power net
        /// of the network, ignoring case under the invariant culture. The inner break keeps a via
        /// from being added twice when several nets share its name; a via with a null Net matches
        /// nothing.
        /// </summary>
        public List<CsvViaResultItem> GetResultItemsByNetwork(PDNA.DataModel.NetworkModel network)
        {
            List<CsvViaResultItem> resultItems = new List<CsvViaResultItem>();

            //Find target via's net
            List<PDNA.DataModel.NetObject> netList = new List<PDNA.DataModel.NetObject>();
            netList.AddRange(network.GroundNets);
            netList.AddRange(network.PowerNets);

            foreach (var resultItem in result)
            {
                string viaNetName = resultItem.Net;
                foreach (var net in netList)
                {
                    if (net.Name.Equals(viaNetName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        resultItems.Add(resultItem);
                        break;
                    }
                }
            }
            return resultItems;
        }

        List<CsvViaResultItem> result = new List<CsvViaResultItem>();
        public CsvViasResult(string viasCsvResultFilePath, RT_PCB.IPCB_Board board,
            IList<PDNA.DataModel.LayerObject> layers, JsonResult jsonResult, double viaWallThicknessInMil)
        {
            LoadFromFile(viasCsvResultFilePath, board, layers, jsonResult, viaWallThicknessInMil);
        }

        //Caculate Via current density
        private double CalculateViaCurrentDensity(double current, double holeDiameterInMil, double viaWallThicknessInMil)
        {
            // Lengths go from mils to board coordinates to millimetres through EDP.Utils and are
            // then divided by 1000. The variable named viaOuterDiameter holds half the hole
            // diameter, and viaInnerDiameter is that minus the wall thickness, so the area is the
            // plated ring between those two radii.
            double viaWallThickness = EDP.Utils.CoordToMMs(EDP.Utils.MilsToCoord(viaWallThicknessInMil)) / 1000;
            double viaOuterDiameter = EDP.Utils.CoordToMMs(EDP.Utils.MilsToCoord(holeDiameterInMil /2.0)) / 1000;
            double viaInnerDiameter = viaOuterDiameter - viaWallThickness;

            // Example: a 10 mil hole with a 1 mil wall gives radii 5 and 4 in the same unit, so
            // the area is π·(25−16) = 9π before unit scaling; Abs makes the resulting density
            // positive.
            double area = System.Math.PI * (viaOuterDiameter * viaOuterDiameter - viaInnerDiameter * viaInnerDiameter);
            return System.Math.Abs(current / area);
        }

        private Dictionary<PDNA.DataModel.LayerObject, double> GetFlatLayerZValueInMesh(IList<PDNA.DataModel.LayerObject> layers)
        {
            Dictionary<PDNA.DataModel.LayerObject, double> result = new Dictionary<PDNA.DataModel.LayerObject, double>();
            // Enumerable.Reverse yields a reversed sequence without altering the list. The last
            // layer in the list therefore sits at height 0, and each earlier layer at the summed
            // thickness of the layers after it. Example: thicknesses A=1, B=2, C=3 in list order
            // give C=0, B=3, A=5.
            var reversedCurrentLayersList = layers.Reverse();
            double currentZValue = 0.0;
            foreach (var layer in reversedCurrentLayersList)
            {
                // Layers with no Info get no entry, and via rows that start or end on them are
                // later rejected.
                if (layer.Info != null)
                {
                    result[layer] = currentZValue;
                    currentZValue += layer.Info.Thickness;
                }
            }
            return result;
        }

        private void LoadFromFile(string csvFilePath, RT_PCB.IPCB_Board board,
            IList<PDNA.DataModel.LayerObject> layers, JsonResult jsonResult, double viaWallThicknessInMil)
        {
            CsvFileUtils.ReplaceSemicolonToComma(csvFilePath);
            string[] lines = File.ReadAllLines(csvFilePath);
            int invalidResultCount = 0;
            Dictionary<PDNA.DataModel.LayerObject, double> dictLayerZValueInMesh = GetFlatLayerZValueInMesh(layers);
            // Rows need exactly seven fields: X, Y, start layer, end layer, start voltage, end
            // voltage and current. Other rows are skipped before any parsing.
            for (int i = 1; i < lines.Length; i++)
            {
                var fields = lines[i].Split(',');
                if (fields.Length != 7)
                    continue;

                // Skip if the layer z value not exist in mesh
                double positionX = Convert.ToDouble(fields[0], CultureInfo.InvariantCulture);
                double positionY = Convert.ToDouble(fields[1], CultureInfo.InvariantCulture);
                var startLayerName = fields[2];
                var endLayerName = fields[3];
                PDNA.DataModel.LayerObject startLayerObject = PDNA.DataModel.LayerObject.FindByOdbName(startLayerName, layers);
                PDNA.DataModel.LayerObject endLayerObject = PDNA.DataModel.LayerObject.FindByOdbName(endLayerName, layers);
                // A row is rejected when either layer name has no match in the list or the layer
                // has no height entry, because the lookup below needs both heights.
                if (startLayerObject == null || endLayerObject == null 
                    || dictLayerZValueInMesh.ContainsKey(startLayerObject) == false || dictLayerZValueInMesh.ContainsKey(endLayerObject) == false)
                {
                    ++invalidResultCount;
                    continue;
                }

                string netName = null;
                double holeDiameterInMil = double.MaxValue;
                double maxCurrentDensity = double.MaxValue;
                // Heights are multiplied by 1000 and converted from millimetres to mils, so the
                // thickness sums are handled as metres here.
                double zValueInStartLayerInMil = PDNAnalyzer.Data.Common.Math.ConvertMMsToMil(dictLayerZValueInMesh[startLayerObject] * 1000);
                double zValueInEndLayerInMil = PDNAnalyzer.Data.Common.Math.ConvertMMsToMil(dictLayerZValueInMesh[endLayerObject] * 1000);

                // Skip if not match any Via Sample
                if (!jsonResult.FindViasInfo(positionX, positionY, zValueInStartLayerInMil,
                    zValueInEndLayerInMil, out netName, out maxCurrentDensity, out holeDiameterInMil))
                {
                    ++invalidResultCount;
                    continue;
                }
                var resultItem = new CsvViaResultItem()
                {
                    LocationX = positionX,
                    LocationY = positionY,
                    StartLayer = startLayerName,
                    EndLayer = endLayerName,
                    StartLayerObject = startLayerObject,
                    EndLayerObject = endLayerObject,

                    MaxCurrentDensity = maxCurrentDensity,
                    StartLayerVoltage = Convert.ToDouble(fields[4], CultureInfo.InvariantCulture),
                    EndLayerVoltage = Convert.ToDouble(fields[5], CultureInfo.InvariantCulture),
                    Current = System.Math.Abs(Convert.ToDouble(fields[6], CultureInfo.InvariantCulture)),
                    Net = netName,
                    HoleDiameter = PDNAnalyzer.Data.Common.Math.ConvertMilToCoord(holeDiameterInMil)
                };
                // Built only after every other property is set, so it receives the filled item.
                resultItem.ObjectPosition = new ObjectPositionInfo(resultItem);
                // Replaces the density taken from the JSON lookup with one derived from this via's
                // current and geometry.
                resultItem.MaxCurrentDensity = CalculateViaCurrentDensity(resultItem.Current, holeDiameterInMil, viaWallThicknessInMil);

                result.Add(resultItem);
            }
        }
    }

    public class CsvPin2Pin
    {
        public string VirtualComponentDesignator { get; set; }
        public string VirtualPinDesignator { get; set; }
        public string ComponentDesignator { get; set; }
        public string PinDesignator { get; set; }
    }

    public class CsvPin2PinResult
    {
        public IEnumerable<CsvPin2Pin> Pin2Pins => result;

        public CsvPin2PinResult(string pin2PinResultFilePath)
        {
            LoadFromFile(pin2PinResultFilePath);
        }

        private void LoadFromFile(string csvFilePath)
        {
            CsvFileUtils.ReplaceSemicolonToComma(csvFilePath);
            string[] lines = File.ReadAllLines(csvFilePath);
            // Skips the header; rows with other than four fields are dropped, and all four are
            // kept as text, so no parsing can fail here.
            for (int i = 1; i < lines.Length; i++)
            {
                var fields = lines[i].Split(',');
                if (fields.Length != 4)
                    continue;

                var resultItem = new CsvPin2Pin()
                {
                    VirtualComponentDesignator = fields[0],
                    VirtualPinDesignator = fields[1],
                    ComponentDesignator = fields[2],
                    PinDesignator = fields[3]
                };
                result.Add(resultItem);
            }
        }

        List<CsvPin2Pin> result = new List<CsvPin2Pin>();
    }


    public class CsvVirtualPinResultItem: CsvPinResultItem
    {
        public double RPin { get; set; }
    }

    public class CsvVirtualPinsResult
    {
        public IEnumerable<CsvVirtualPinResultItem> VirtualPinsResult => result;

        public CsvVirtualPinsResult(string virtualPinsCsvResultFilePath)
        {
            LoadFromFile(virtualPinsCsvResultFilePath);
        }

        private void LoadFromFile(string csvFilePath)
        {
            CsvFileUtils.ReplaceSemicolonToComma(csvFilePath);
            string[] lines = File.ReadAllLines(csvFilePath);
            for (int i = 1; i < lines.Length; i++)
            {
                var fields = lines[i].Split(',');
                // Five fields: the four pin columns plus RPin, with every column after the
                // designators parsed with the invariant culture.
                if (fields.Length != 5)
                    continue;

                var resultItem = new CsvVirtualPinResultItem()
                {
                    ComponentDesignator = fields[0],
                    PinDesignator = fields[1],
                    Voltage = Convert.ToDouble(fields[2], CultureInfo.InvariantCulture),
                    Current = Convert.ToDouble(fields[3], CultureInfo.InvariantCulture),
                    RPin = Convert.ToDouble(fields[4], CultureInfo.InvariantCulture)
                };
                result.Add(resultItem);
            }
        }
        List<CsvVirtualPinResultItem> result = new List<CsvVirtualPinResultItem>();
    }


    public class CsvVCompIDItem
    {
        public string ComponentDesignator { get; set; }
        public string ID { get; set; }
    }

    public class CsvVirtualComponentIds
    {
        public IEnumerable<CsvVCompIDItem> VirtualCompIDs => result;

        public CsvVirtualComponentIds(string virtualCompIdsCsvResultFilePath)
        {
            LoadFromFile(virtualCompIdsCsvResultFilePath);
        }

        private void LoadFromFile(string csvFilePath)
        {
            CsvFileUtils.ReplaceSemicolonToComma(csvFilePath);
            string[] lines = File.ReadAllLines(csvFilePath);
            for (int i = 1; i < lines.Length; i++)
            {
                var fields = lines[i].Split(',');
                // Two fields, component designator and ID, both kept as text.
                if (fields.Length != 2)
                    continue;

                var resultItem = new CsvVCompIDItem()
                {
                    ComponentDesignator = fields[0],
                    ID = fields[1],
                };
                result.Add(resultItem);
            }
        }

        List<CsvVCompIDItem> result = new List<CsvVCompIDItem>();
    }


}
