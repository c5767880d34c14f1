/*
 * Lists ESD JSON object kinds; Unknown comes first, so it is the default value, while None is a
 * separate member.
 */
namespace Melnotro.Sch.DataModel.EsdJsonImporter
{
    public enum EsdJsonObjectType
    {
        Unknown,
        FunctionalBlock,
        Connection,
        Parameter,
        Image,
        KeyComponent,
        PinConfiguration,
        Text,
        Primitive,
        Group,
        None
}
}
