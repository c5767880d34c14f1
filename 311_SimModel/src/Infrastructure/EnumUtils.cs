namespace SimModel.Infrastructure;

/// <summary>The values of an enum, in declaration order (the model editor lists its syntaxes).</summary>
public static class EnumUtils<T> where T : struct, Enum
{
    public static IEnumerable<T> GetValues() => Enum.GetValues(typeof(T)).Cast<T>();
}
