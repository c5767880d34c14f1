/*
 * Five enum values with explicit numbers 0 to 4, each marked EnumMember so DataContractSerializer
 * can write it.
 */
namespace Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page
{
    using System.Runtime.Serialization;

    [DataContract]
    public enum Dock
    {
        [EnumMember]
        Left = 0,
        [EnumMember]
        Top = 1,
        [EnumMember]
        Right = 2,
        [EnumMember]
        Bottom = 3,
        [EnumMember]
        Center = 4
    }
}
