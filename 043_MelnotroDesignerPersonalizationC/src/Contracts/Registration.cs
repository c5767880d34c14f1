/*
 * Root JSON body of a tracking request, holding the live identifier, the installation identifier
 * and the array of reported actions.
 */
using System;
using System.Runtime.Serialization;

namespace Melnotro.Designer.Personalization.Client.Contracts
{
    [DataContract]
    internal class Registration
    {
        [DataMember(Name = "live")]
        public Guid Live { get; set; }

        [DataMember(Name = "installation")]
        public Guid Installation { get; set; }

        [DataMember(Name = "actions")]
        public Action[] Actions { get; set; }
    }
}
