/*
 * Abstract pin-model record that adds minimum and maximum voltage criteria on top of the
 * power/ground terminal data. ResisterLoadModelData derives from it.
 */
using System.Runtime.Serialization;
using PDNA.DataModel;

namespace PDNAnalyzer.Serialization.Data
{
    [DataContract]
    abstract class PowerGroundLoadCompPinModelData : PowerGroundCompPinModelData
    {
        [DataMember] public double MinVoltageCriteria { get; set; }
        [DataMember] public double MaxVoltageCriteria { get; set; }
    }
}
