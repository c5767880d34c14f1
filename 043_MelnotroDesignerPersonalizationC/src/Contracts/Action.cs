/*
 * Serializable form of one tracked action, holding its type and key-value parameters under
 * lowercase JSON names.
 */
using System.Runtime.Serialization;

namespace Melnotro.Designer.Personalization.Client.Contracts
{
    [DataContract]
    internal class Action
    {
        [DataMember(Name = "type")]
        public ActionType Type { get; set; }

        [DataMember(Name = "parameters")]
        public Parameter[] Parameters { get; set; }
    }
}
