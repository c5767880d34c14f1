using System.Collections.Generic;
using TaskingPinMapper.Model.Genetate;


namespace TaskingPinMapper.Model.InputModel
{
    /// <summary>
    /// The information about correspondence of tasking pin mappings
    /// and sch chip symbol
    /// </summary>
    public class SchInfo
    {
        /// <summary>
        /// Transformation fills only the symbolic names here. Wire, harness and group items come
        /// later from FillPins.
        /// </summary>
        public SchModel Model { get; set; }
        /// <summary>
        /// The list of device ids; the routing output is expected 
        /// to contain a corresponding PinMapping file
        /// </summary>
        public List<DeviceInfo> Devices { get; set; }
        /// <summary>
        /// The TASKING NG Center pin mapping description file.
        /// </summary>
        public string TaskingPath { get; set; }
        /// <summary>
        /// Found sch component info
        /// </summary>
        public ComponentInfo CurrentComponentInfo { get; set; }
    }
}
