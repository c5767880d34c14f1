using System;
using System.Linq;
using TeldeZa.Helpers;
using Basic;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules
{
    /// <summary>
    /// Applier for changes in a base rule objects. Contains a common methods for setting rules' properties.
    /// </summary>
    internal partial class BaseRuleChangesApplier : BaseChangesApplier
    {
        /// <inheritdoc cref="BaseChangesApplier.BaseChangesApplier(IClient, ILogger?)"/>
        public BaseRuleChangesApplier(IClient client, ILogger? logger = null) : base(client, logger) { }

        /// <summary>
        /// Parses width for single layer from string with format 'layerId=WidthMil'
        /// </summary>
        /// <param name="item">String item with format 'layerId=WidthMil'.</param>
        /// <param name="layer">Returns parsed layer id.</param>
        /// <param name="widthMil">Returns parsed width in mils.</param>
        /// <returns>True if parsing was successfull. False otherwise.</returns>
        private bool ParseWidthValue(string item, out TV7_Layer layer, out double widthMil)
        {
            // Out values are reset first so callers get no-layer and zero when parsing fails.
            layer = EdpHelper.ToV7_Layer(TV6_Layer.eV6_NoLayer);
            widthMil = 0;

            string[]? parsedValues = item?.Split('=').ToArray();
            // Requires exactly one '=', e.g. "1=10" is accepted but "1=2=3" is rejected.
            if (parsedValues?.Length != 2)
            {
                return false;
            }

            // Parse layer id
            if (!int.TryParse(parsedValues[0]?.Trim(), out int layerId))
            {
                return false;
            }

            // Parse width
            if (!MathHelper.TryConvertToDouble(parsedValues[1], out widthMil))
            {
                return false;
            }

            // The parsed int is cast to uint without a range check, so a negative id wraps.
            layer = new TV7_Layer() { ID = (uint)layerId };
            return true;
        }

        /// <summary>
        /// Sets width value for rules' property.
        /// </summary>
        /// <param name="changes">Source change.</param>
        /// <param name="propValue">Source change property.</param>
        /// <param name="board">Source board.</param>
        /// <param name="setWidthCallback">Callback to save width.</param>
        /// <returns>True if value was set. False otherwise.</returns>
        protected bool SetWidthValue(ICMP_ObjectDifference changes, ICMP_PropertyValue propValue, IPCB_Board board, Action<TV7_Layer, int> setWidthCallback)
        {
            // Empty metadata is the only case that returns false; bad per-layer items are skipped
            // later.
            if (string.IsNullOrEmpty(propValue.GetMetadata()))
            {
                LogWithCallback(
                    changes,
                    false,
                    "InvalidArgument",
                    $"Cannot parse property \"{propValue.GetName()}\" of \"{changes.GetDisplayText()}\" because value \"{propValue.GetMetadata()}\" is invalid");
                return false;
            }

            // Value set for all layers
            if (MathHelper.TryConvertToDouble(propValue.GetMetadata(), out double value))
            {
                IPCB_LayerObjectIterator layersIterator = board.ElectricalLayerIterator();
                while (layersIterator.Next())
                {
                    IPCB_LayerObject layer = layersIterator.LayerObject();
                    setWidthCallback.Invoke(layer.V7_LayerID(), MathHelper.MilToCoord(value));
                }

                return true;
            }

            // Value set for exact layers
            string[] parsedMetadata = propValue.GetMetadata().Split(',').Select(s => s.Trim()).ToArray();
            foreach (string item in parsedMetadata)
            {
                // Malformed items are skipped without logging, and the method still returns true.
                if (ParseWidthValue(item, out TV7_Layer layer, out double val))
                {
                    setWidthCallback.Invoke(layer, MathHelper.MilToCoord(val));
                }
            }

            return true;
        }

        /// <summary>
        /// Sets clearance value for rules' property.
        /// </summary>
        /// <param name="changes">Source change.</param>
        /// <param name="propValue">Source change property.</param>
        /// <param name="setClearanceCallback">Callback to save clearance.</param>
        /// <returns>True if value was set. False otherwise.</returns>
        protected bool SetClearanceValue(ICMP_ObjectDifference changes, ICMP_PropertyValue propValue, Action<TObjectClearanceId, TObjectClearanceId, int> setClearanceCallback)
        {
            if (string.IsNullOrEmpty(propValue.GetMetadata()))
            {
                LogWithCallback(
                    changes,
                    false,
                    "InvalidArgument",
                    $"Cannot parse property \"{propValue.GetName()}\" of \"{changes.GetDisplayText()}\" because value \"{propValue.GetMetadata()}\" is invalid");
                return false;
            }

            // Each item is parsed into two object ids and a mil value, which is converted to
            // coordinates before the callback.
            string[] parsedMetadata = propValue.GetMetadata().Split(',').Select(s => s.Trim()).ToArray();
            foreach (string item in parsedMetadata)
            {
                if (ParseClearanceValue(item, out TObjectClearanceId objId1, out TObjectClearanceId objId2, out double value))
                {
                    setClearanceCallback.Invoke(objId1, objId2, MathHelper.MilToCoord(value));
                }
            }

            return true;
        }

        /// <summary>
        /// Set rule's property.
        /// </summary>
        /// <param name="changes">Source changes.</param>
        /// <param name="rule">Rule object.</param>
        /// <param name="propertyValue">Property value of rule.</param>
        /// <returns>True if property was set. False otherwise.</returns>
        public virtual bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propertyValue)
        {
            // The base applier recognises no properties; each subclass overrides this for its own
            // rule type.
            return false;
        }
    }
}
