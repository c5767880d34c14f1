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
/// shared. Restore writes the snapshot's fields back into the original objects it was taken from
/// (the top one and those it held), so references to them stay valid, a later step recorded on
/// one of them still finds it, and the snapshot can be restored again (undo, redo, undo ...).
/// </summary>
internal static class StateCopier
{
    private static readonly Assembly ModuleAssembly = typeof(StateCopier).Assembly;
    private static readonly Assembly ContractsAssembly = typeof(IScopeData).Assembly;

    public static object Snapshot(object target)
    {
        var copies = new Dictionary<object, object>(ReferenceComparer.Instance);
        var copy = Copy(target, true, copies);
        var originals = new Dictionary<object, object>(ReferenceComparer.Instance);
        foreach (var pair in copies)
        {
            originals.Add(pair.Value, pair.Key);
        }

        return new State(copy, originals);
    }

    public static void Restore(object target, object snapshot)
    {
        if (target == null || snapshot is not State state || state.Copy == null || target.GetType() != state.Copy.GetType() ||
            !state.Originals.TryGetValue(state.Copy, out var original) || !ReferenceEquals(original, target))
        {
            return;
        }

        Rebuild(state.Copy, state, new Dictionary<object, object>(ReferenceComparer.Instance));
    }

    /// <summary>
    /// The live value of a snapshot's value: an object the snapshot copied gets the copy's fields
    /// back and is returned itself; arrays and values (a dictionary's entries) are made anew of
    /// such values; what the snapshot shared is returned as it is.
    /// </summary>
    private static object Rebuild(object value, State state, Dictionary<object, object> done)
    {
        if (value == null)
        {
            return null;
        }

        var type = value.GetType();
        if (type.IsValueType)
        {
            // A value is boxed anew each time it is read, so it is known by its type, not by identity.
            if (type.IsPrimitive || type.IsEnum || !(IsCollection(type) || IsModel(type)))
            {
                return value;
            }

            var fresh = FormatterServices.GetUninitializedObject(type);
            foreach (var field in GetFields(type))
            {
                var fieldValue = field.GetValue(value);
                field.SetValue(fresh, IsCopiedField(field) ? Rebuild(fieldValue, state, done) : fieldValue);
            }

            return fresh;
        }

        if (!state.Originals.TryGetValue(value, out var original))
        {
            return value;
        }

        if (done.TryGetValue(value, out var rebuilt))
        {
            return rebuilt;
        }

        if (value is Array array)
        {
            var arrayCopy = (Array)array.Clone();
            done.Add(value, arrayCopy);
            for (var i = 0; i < arrayCopy.Length; i++)
            {
                arrayCopy.SetValue(Rebuild(array.GetValue(i), state, done), i);
            }

            return arrayCopy;
        }

        var target = original;
        done.Add(value, target);
        foreach (var field in GetFields(type))
        {
            var fieldValue = field.GetValue(value);
            field.SetValue(target, IsCopiedField(field) ? Rebuild(fieldValue, state, done) : fieldValue);
        }

        return target;
    }

    /// <summary>A snapshot: the copy, and for each object it copied the original it was copied from.</summary>
    private sealed class State
    {
        public State(object copy, Dictionary<object, object> originals)
        {
            Copy = copy;
            Originals = originals;
        }

        public object Copy { get; }

        public Dictionary<object, object> Originals { get; }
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
