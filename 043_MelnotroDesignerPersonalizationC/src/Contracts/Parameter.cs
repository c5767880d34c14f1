using System.Runtime.Serialization;

namespace Melnotro.Designer.Personalization.Client.Contracts
{
    /// <summary>
    /// One key and value of a tracked action on the wire.
    /// </summary>
    [DataContract]
    internal class Parameter
    {
        [DataMember(Name = "key")]
        public string Key { get; set; }

        [DataMember(Name = "value")]
        public string Value { get; set; }
    }
}
