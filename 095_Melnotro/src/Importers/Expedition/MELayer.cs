/*
 * Describes one imported layer: its name, description, stack position, thickness, electrical
 * values, type, plane polarity and net name. It also holds the target board layer, which starts as
 * the mechanical layer partition until it is set. A table of user layer numbers keyed by string is
 * reached through the UserLayerNumber indexer. The indexer returns -1 for a key it has not seen
 * and keeps the first value written for each key.
 */
namespace Melnotro.Importers.Expedition
{
    public static class MELayer
    {
        public const sbyte cDefaultLayerMapCount = 12;

        public class TMELayer
        {
            string fDescription;
            string fName;
            PCB.V7_Layer fADLayer;
            int fThickNess;
            int fStackPos;
            int fConductiveLayerNumber;
            System.Collections.Generic.Dictionary<string, int> fUserLayerNumber;
            double fDielectricConstant = 0;
            double fResistivity = 0;
            MELayer.TMELayerType fLayerType;
            MELayer.TMEPlanePolarity fPlanePolarity;
            string fNetName;

            string GetDescription() => fDescription;

            /// <summary>
            /// Keys are compared with the dictionary's default string comparer, so "Top" and "top"
            /// are different keys. -1 marks a key that has no number.
            /// </summary>
            int GetUserLayerNumber(string index)
            {
                int Result;
                if (fUserLayerNumber.ContainsKey(index))
                {
                    Result = fUserLayerNumber[index];
                }
                else
                {
                    Result = -1;
                }

                return Result;
            }
            /// <summary>
            /// Write-once per key: setting a key that already exists is silently ignored. Setting
            /// "A" to 2 and then to 5 leaves 2.
            /// </summary>
            void SetUserLayerNumber(string index, int value)
            {
                if (!fUserLayerNumber.ContainsKey(index))
                {
                    fUserLayerNumber.Add(index, value);
                }
            }

            /// <summary>
            /// userLayerNumber is bound before fUserLayerNumber is created. This works because the
            /// struct only stores the owner and reaches the dictionary when indexed. A new layer
            /// defaults to a signal layer with negative plane polarity and empty name and net.
            /// </summary>
            public TMELayer(string description)
            {
                userLayerNumber = new TMELayer._UserLayerNumber(this);
                fDescription = description;
                fADLayer = Common.Utils.V7LayerHelper.ToV7(RT_PCB.TLayerPartition.eMechanicalLayers);
                fThickNess = 0;
                fStackPos = 0;
                fConductiveLayerNumber = 0;
                fUserLayerNumber = new System.Collections.Generic.Dictionary<string, int>();
                fDielectricConstant = 0.0;
                fResistivity = 0.0;
                fLayerType = MELayer.TMELayerType.eMESignalLayer;
                fPlanePolarity = MELayer.TMEPlanePolarity.eMENegativePlane;
                fNetName = "";
                fName = "";
            }

            /// <summary>
            /// Returns an empty string for eMEUserLayer, because only the other three types have a
            /// case.
            /// </summary>
            public string GetLayerTypeDescription()
            {
                string Result = "";
                switch (fLayerType)
                {
                    case MELayer.TMELayerType.eMEDielectricLayer:
                        {
                            Result = "Dielectric";
                            break;
                        }

                    case MELayer.TMELayerType.eMESignalLayer:
                        {
                            Result = "Signal";
                            break;
                        }

                    case MELayer.TMELayerType.eMEPlaneLayer:
                        {
                            Result = "Plane";
                            break;
                        }
                }

                return Result;
            }

            public string Name { get => fName; set => fName = value; }
            public string Description => GetDescription();
            public PCB.V7_Layer ADLayer { get => fADLayer; set => fADLayer = value; }
            public int StackPos { get => fStackPos; set => fStackPos = value; }
            public int ThickNess { get => fThickNess; set => fThickNess = value; }
            public int ConducitveLayerNumber { get => fConductiveLayerNumber; set => fConductiveLayerNumber = value; }
            public double DielectricConstant { get => fDielectricConstant; set => fDielectricConstant = value; }
            public double Resistivity { get => fResistivity; set => fResistivity = value; }
            public MELayer.TMELayerType LayerType { get => fLayerType; set => fLayerType = value; }
            public MELayer.TMEPlanePolarity PlanePolarity { get => fPlanePolarity; set => fPlanePolarity = value; }
            public string Netname { get => fNetName; set => fNetName = value; }
            /// <summary>
            /// Returned by ref so the indexer acts on the stored struct. Because the struct only
            /// holds the owning layer, a copy would reach the same dictionary.
            /// </summary>
            public ref TMELayer._UserLayerNumber UserLayerNumber => ref userLayerNumber;

            TMELayer._UserLayerNumber userLayerNumber;
            public struct _UserLayerNumber
            {
                TMELayer outer;

                public _UserLayerNumber(TMELayer outer)
                {
                    this.outer = outer;
                }

                public int this[string index]
                {
                    get => outer.GetUserLayerNumber(index);
                    set => outer.SetUserLayerNumber(index, value);
                }
            }
        }


        public enum TMELayerType
        {
            eMEDielectricLayer,
            eMESignalLayer,
            eMEPlaneLayer,
            eMEUserLayer
        }

        public enum TMEPlanePolarity
        {
            eMENegativePlane,
            eMEPositivePlane
        }

    }
}
