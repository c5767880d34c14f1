namespace Melnotro.Sch.Annotation.LogicalAnnotation;

/// <summary>
/// Values the logical annotation starts from: the first part of a multi-part component is part 1.
/// </summary>
internal static class AnnotationConstants
{
    public const int InitialPartId = 1;
}
