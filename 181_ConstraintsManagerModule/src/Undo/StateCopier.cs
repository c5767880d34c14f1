using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Scopes;

namespace ConstraintsManager.Module.Undo;

/// <summary>
/// The state copies the undo manager keeps. A snapshot copies the object's fields; the model
/// objects and collections it holds are copied too (so later edits do not reach the snapshot),
/// except scopes and layers below the top, which are identities that maps are keyed by and stay
/// shared. Restore writes a fresh copy of a snapshot's fields back into the original object, so
/// references to it stay valid and the snapshot can be restored again (undo, redo, undo ...).
/// </summary>
internal static class StateCopier
{
    private static readonly Assembly ModuleAssembly = typeof(StateCopier).Assembly;
    private static readonly Assembly ContractsAssembly = typeof(IScopeData).Assembly;

    public static object Snapshot(object target) => Copy(target, true, new Dictionary<object, object>(ReferenceComparer.Instance));

    public static void Restore(object target, object snapshot)
    {
        if (target == null || snapshot == null || target.GetType() != snapshot.GetType())
        {
            return;
        }

        var fresh = Copy(snapshot, true, new Dictionary<object, object>(ReferenceComparer.Instance));
        foreach (var field in GetFields(target.GetType()))
        {
            field.SetValue(target, field.GetValue(fresh));
        }
    }

    private static object Copy(object value, bool isTop, Dictionary<object, object> copies)
    {
        if (value == null)
        {
            return null;
        }

        var type = value.GetType();
        if (type.IsPrimitive || type.IsEnum || value is string || value is Delegate || type.IsPointer)
        {
            return value;
        }

        if (copies.TryGetValue(value, out var existing))
        {
            return existing;
        }

        if (!isTop && (value is IScopeData || value is ILayerData))
        {
            return value;
        }

        if (value is Array array)
        {
            var arrayCopy = (Array)array.Clone();
            copies.Add(value, arrayCopy);
            for (var i = 0; i < arrayCopy.Length; i++)
            {
                arrayCopy.SetValue(Copy(array.GetValue(i), false, copies), i);
            }

            return arrayCopy;
        }

        if (IsCollection(type) || IsModel(type))
        {
            var copy = FormatterServices.GetUninitializedObject(type);
            copies.Add(value, copy);
            foreach (var field in GetFields(type))
            {
                var fieldValue = field.GetValue(value);
                field.SetValue(copy, IsCopiedField(field) ? Copy(fieldValue, false, copies) : fieldValue);
            }

            return copy;
        }

        return value;
    }

    /// <summary>Comparers and the like inside collections are shared; items and buckets are copied.</summary>
    private static bool IsCopiedField(FieldInfo field) =>
        !typeof(IEqualityComparer).IsAssignableFrom(field.FieldType) &&
        !(field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(IEqualityComparer<>)) &&
        !typeof(IComparer).IsAssignableFrom(field.FieldType) &&
        !(field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(IComparer<>));

    private static bool IsModel(Type type) => type.Assembly == ModuleAssembly || type.Assembly == ContractsAssembly;

    private static bool IsCollection(Type type) =>
        type.Namespace == "System.Collections.Generic" || type.Namespace == "System.Collections.ObjectModel" ||
        type.Namespace == "System.Collections";

    private static IEnumerable<FieldInfo> GetFields(Type type)
    {
        for (var t = type; t != null && t != typeof(object); t = t.BaseType)
        {
            foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                yield return field;
            }
        }
    }
}

/// <summary>Keys objects by identity, whatever their Equals says.</summary>
internal sealed class ReferenceComparer : IEqualityComparer<object>
{
    public static readonly ReferenceComparer Instance = new();

    public new bool Equals(object x, object y) => ReferenceEquals(x, y);

    public int GetHashCode(object obj) => RuntimeHelpers.GetHashCode(obj);
}
