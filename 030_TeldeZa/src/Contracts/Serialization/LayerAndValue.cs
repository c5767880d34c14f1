/*
 * A layer id paired with a string value; ToString prints e.g. LayerId:3 Value:"10mil" for
 * diagnostics.
 */
namespace TeldeZa.Contracts.Serialization
{
    public class LayerAndValue
    {
        public LayerAndValue(uint layerId, string value)
        {
            LayerId = layerId;
            Value = value;
        }

        public uint LayerId { get; set; }
        public string Value { get; set; }

        public override string ToString()
        {
            return $"LayerId:{LayerId} Value:\"{Value}\"";
        }
    }
}
