/*
 * Holds the mapping between schematic pins and model pins. It is parsed from and written back to
 * text of the form (1:2),(2:NC), where the text before each colon is the key and the text after it
 * is a list of pins separated by commas or spaces. schematicPinList keeps the keys in order and
 * drives the output, while modelPinList maps each key to its pin list. The map can also be rebuilt
 * from PinModel entries or filled with a one-to-one default.
 */
using SimModel.Infrastructure;
using SimModel.Models.Parts;
using System;
using System.Collections.Generic;
using SimModelProperties = SimModel.Properties;

namespace SimModel.DataModels.ImplementationsData
{
    public class PortMapping
    {
        private const string PinNotConnectedTagKey = "NC";
        /// <summary>
        /// Key is the text before the colon of each pair and the value is the pins after it, in
        /// parse order; lookups are case-sensitive.
        /// </summary>
        private readonly Dictionary<string, List<string>> modelPinList;
        private readonly List<string> schematicPinList;

        /// <summary>
        /// Each pass takes the first pair in the text: the key lies between the first '(' and the
        /// first ':', and the values lie between that ':' and the first ')'. The pair is then
        /// deleted along with one comma after it, and the loop ends once no ':' remains. For (1:2
        /// 3),(2:NC) the first pass maps 1 to 2 and 3 and leaves (2:NC); the second pass maps 2 to
        /// NC.
        /// </summary>
        public PortMapping(string portMapStr)
        {
            string schPinStr = string.Empty;
            string modelPinStr = string.Empty;
            this.modelPinList = [];
            this.schematicPinList = [];
            string PortMapStr = portMapStr;

            int i = 1;
            while (i > 0)
            {
                i = StringUtils.Pos(":", PortMapStr);

                if (i > 0)
                {
                    int j = StringUtils.Pos("(", PortMapStr);
                    if (j > 0)
                        modelPinStr = StringUtils.Copy(PortMapStr, j + 1, i - j - 1);
                    int k = StringUtils.Pos(")", PortMapStr);
                    if (k > 0)
                        schPinStr = StringUtils.Copy(PortMapStr, i + 1, k - i - 1);


                    if (this.schematicPinList.IndexOf(modelPinStr) < 0)
                        this.schematicPinList.Add(modelPinStr);

                    if (!this.modelPinList.ContainsKey(modelPinStr))
                        this.modelPinList.Add(modelPinStr, []);

                    foreach (string pinStr in schPinStr.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        this.modelPinList[modelPinStr].Add(pinStr);
                    }

                    // Deleting from the '(' through the ')' removes the pair just parsed, so the
                    // next pass finds the following pair instead of the same one again.
                    StringUtils.Delete(ref PortMapStr, j, k - j + 1);

                    if (StringUtils.Pos(",", PortMapStr) == 1)
                    {
                        StringUtils.Delete(ref PortMapStr, 1, 1);
                    }
                }
            }
        }

        public List<string> GetModelPinListForSchematicPin(string schematicPin)
        {
            if (!this.modelPinList.TryGetValue(schematicPin, out List<string>? pin))
                return [];
            return pin;
        }

        /// <summary>
        /// Converts each pin of the key to a zero-based index, so 3 becomes 2. Text that Val
        /// reports an error for, such as NC, or a value of zero or less becomes -1.
        /// </summary>
        public List<int> GetModelPinIdList(string schematicPin)
        {
            List<int> ret = [];
            int i = 0;
            int j = 0;
            foreach (string pin in GetModelPinListForSchematicPin(schematicPin))
            {
                StringUtils.Val(pin, ref i, ref j);
                if (j != 0 || i <= 0)
                {
                    ret.Add(-1);
                }
                else
                {
                    ret.Add(i - 1);
                }
            }
            return ret;
        }

        /// <summary>
        /// Writes the pairs in key order, joining values with commas. A key with no values is
        /// written with the not-connected text, and then every occurrence of that resource text in
        /// the result is replaced by NC. So key 1 with 2 and 3 and key 2 with nothing give
        /// (1:2,3),(2:NC).
        /// </summary>
        public string GetPortMapAsString()
        {
            string ret = string.Empty;
            foreach (string schPin in schematicPinList)
            {
                List<string> modPins = GetModelPinListForSchematicPin(schPin);
                string modelPins = string.Empty;

                foreach (string pin in modPins)
                {
                    modelPins += "," + pin;
                }
                modelPins = modelPins.TrimStart(',');
                if (string.IsNullOrEmpty(modelPins))
                {
                    modelPins = SimModelProperties.Resources.Model_PinNotConnected;
                }
                ret += $",({schPin}:{modelPins})";
            }
            ret = ret.TrimStart(',');
            ret = ret.Replace(SimModelProperties.Resources.Model_PinNotConnected, PortMapping.PinNotConnectedTagKey);
            return ret;
        }

        /// <summary>
        /// The first pass creates or empties the list of every schematic pin named in pinModelList,
        /// so the second pass rebuilds the lists without old entries and never meets a missing key.
        /// The empty-pin placeholder gets a list but is not added to schematicPinList, so it never
        /// appears in GetPortMapAsString.
        /// </summary>
        public void SetMap(List<PinModel> pinModelList)
        {
            foreach (PinModel pin in pinModelList)
            {
                string schPin = GetPinNumFromName(pin.SchPin);
                if (schPin != SimModelProperties.Resources.Model_EmptySchPin && this.schematicPinList.IndexOf(schPin) < 0)
                    this.schematicPinList.Add(schPin);
                if (!this.modelPinList.ContainsKey(schPin))
                {
                    this.modelPinList.Add(schPin, []);
                }
                else
                {
                    this.modelPinList[schPin].Clear();
                }
            }

            foreach (PinModel pin in pinModelList)
            {
                string schPin = GetPinNumFromName(pin.SchPin);
                string modelPin = GetPinNumFromName(pin.ModelPin);
                this.modelPinList[schPin].Add(modelPin);
            }
        }

        /// <summary>
        /// Keeps the text before the first space, so 3 OUT gives 3, while the two placeholder names
        /// pass through unchanged. Any other name must contain a space, because Substring throws
        /// when IndexOf returns -1.
        /// </summary>
        private string GetPinNumFromName(string pinName)
        {
            if (pinName == SimModelProperties.Resources.Model_PinNotConnected || pinName == SimModelProperties.Resources.Model_EmptySchPin)
                return pinName;
            return pinName.Substring(0, pinName.IndexOf(' '));
        }

        /// <summary>
        /// Checks only the pin lists; schematicPinList is not consulted.
        /// </summary>
        public bool IsEmpty()
        {
            return this.modelPinList.Count == 0;
        }

        /// <summary>
        /// Discards the current map and maps schematic pin n to model pin n, giving NC to pins past
        /// modelPinCount; counts 3 and 2 give 1:1, 2:2 and 3:NC.
        /// </summary>
        public void SetDefaultMap(int schematicPinCount, int modelPinCount)
        {
            this.schematicPinList.Clear();
            this.modelPinList.Clear();
            for (int i = 1; i <= schematicPinCount; i++)
            {
                string schPin = i.ToString();
                this.schematicPinList.Add(schPin);

                string modPin = i <= modelPinCount ? i.ToString() : PinNotConnectedTagKey;
                this.modelPinList.Add(schPin, [modPin]);
            }
        }
    }
}
