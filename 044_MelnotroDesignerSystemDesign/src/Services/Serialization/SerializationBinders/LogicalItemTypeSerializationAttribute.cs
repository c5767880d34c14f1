using System;

namespace Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;

/// <summary>
/// The name under which a logical object's data class is stored in a document's logical part.
/// </summary>
[AttributeUsage(AttributeTargets.Class, Inherited = false)]
public sealed class LogicalItemTypeSerializationAttribute : Attribute
{
    public LogicalItemTypeSerializationAttribute(string typeName)
    {
        TypeName = typeName;
    }

    public string TypeName { get; }
}
