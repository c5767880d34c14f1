/*
 * Wire-level action types, marked for data-contract serialization with the names login and
 * license.
 */
using System.Runtime.Serialization;

namespace Melnotro.Designer.Personalization.Client.Contracts
{
    [DataContract]
    internal enum ActionType
    {
        [EnumMember(Value = "login")] Login,
        [EnumMember(Value = "license")] License
    }
}
