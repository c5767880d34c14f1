
namespace SDKImporter.SMB
{
    /// <summary>
    /// Represents sheet pin
    /// </summary>
    internal class PinSMB : SMBBase
    {
        private int index;
        /// <summary>
        /// Prase PinSMB
        /// </summary>
        /// <param name="node">Pin branch</param>
        /// <param name="index">Tracking index of pin</param>
        public PinSMB(SMBNode node, int index) : base(node)
        {
            Properties = new List<PropertySMB>();
            Boxes = new List<BoxSMB>();
            this.index = index;
            // Row 1 holds pin id, bit count and the X and Y of the attachment point, in that
            // order.
            PinId = Convert.ToInt32(Data[1][0]);
            BitCount = Convert.ToInt32(Data[1][1]);
            Position = new rt_basic.TLocation { X = SMBToMelnotro.Convert(Data[1][2]), Y = SMBToMelnotro.Convert(Data[1][3]) };

            foreach (SMBNode nodePins in node.Childs)
            {
                // An unnamed child holds $Property and $PropBox nodes directly; here names are
                // compared with case.
                if (string.IsNullOrEmpty(nodePins.Name))
                {
                    foreach (SMBNode nodeProperty in nodePins.Childs)
                    {
                        if (nodeProperty.Name.Equals("$Property"))
                        {
                            PropertySMB pr = new PropertySMB(nodeProperty);
                            Properties.Add(pr);
                        }
                        else
                        if (nodeProperty.Name.Equals("$PropBox"))
                        {
                            BoxSMB box = new BoxSMB(nodeProperty);
                            Boxes.Add(box);
                        }
                    }
                }
                else
                {
                    // Every child of a list block is parsed, whatever its name.
                    if (nodePins.Name.Equals("$LexPropertyList"))
                    {
                        foreach (SMBNode nodeProperty in nodePins.Childs)
                        {
                            PropertySMB pr = new PropertySMB(nodeProperty);
                            Properties.Add(pr);
                        }
                    }
                    else
                    if (nodePins.Name.Equals("$LexPropBoxList"))
                    {
                        foreach (SMBNode nodeBox in nodePins.Childs)
                        {
                            BoxSMB box = new BoxSMB(nodeBox);
                            Boxes.Add(box);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns properties of the pin
        /// </summary>
        public List<PropertySMB> Properties { get; }

        /// <summary>
        /// Returns boxes with visible state of the property of the pin
        /// </summary>
        public List<BoxSMB> Boxes { get; }

        /// <summary>
        /// Id of the pin
        /// </summary>
        public int PinId { get; }

        /// <summary>
        /// Width of the pin
        /// </summary>
        public int BitCount { get; }

        /// <summary>
        /// Position of attachment of the pin
        /// </summary>
        public rt_basic.TLocation Position { get; }

        /// <summary>
        /// Rotation of the pin
        /// </summary>
        public TRotationBy90 Rot { get; set; }

        /// <summary>
        /// Returns value of property 'PinLabel'
        /// </summary>
        /// <returns></returns>
        public string PinLabel()
        {
            foreach (PropertySMB property in Properties)
            {
                if (property.Name.Equals("PinLabel", StringComparison.OrdinalIgnoreCase))
                {
                    return property.Value;
                }
            }

            // With no PinLabel property the 1-based place of the pin in its list is used, so the
            // third pin gives "3".
            return this.index.ToString();
        }

        /// <summary>
        /// Returns value of property 'PinNumber'
        /// </summary>
        /// <returns></returns>
        public string PinNumber()
        {
            foreach (PropertySMB property in Properties)
            {
                if (property.Name.Equals("PinNumber", StringComparison.OrdinalIgnoreCase))
                {
                    return property.Value;
                }
            }

            // PinNumber falls back to the same 1-based index as PinLabel.
            return this.index.ToString();
        }
    }
}
