// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System;
using System.Collections.Generic;

namespace DevExpress.Mvvm.Native {
    /// <summary>Null-safe chaining and sequence helpers (DevExpress.Mvvm.Native).</summary>
    public static class MayBe {
        /// <summary>The selector's result, or null when the input is null.</summary>
        public static TResult With<TInput, TResult>(this TInput o, Func<TInput, TResult> evaluator)
            where TInput : class where TResult : class {
            return o == null ? null : evaluator(o);
        }
        /// <summary>Runs the action on the input when it is not null; returns the input.</summary>
        public static TInput Do<TInput>(this TInput o, Action<TInput> action) where TInput : class {
            if(o != null)
                action(o);
            return o;
        }
    }
    public static class LinqExtensions {
        /// <summary>The items in a new observable collection.</summary>
        public static System.Collections.ObjectModel.ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> source) {
            return new System.Collections.ObjectModel.ObservableCollection<T>(source);
        }
        /// <summary>A sequence of the one item.</summary>
        public static IEnumerable<T> Yield<T>(this T item) {
            yield return item;
        }
        /// <summary>An array of the one item.</summary>
        public static T[] YieldToArray<T>(this T item) {
            return new[] { item };
        }
        /// <summary>Every item of the sequence and, depth first, every item below it.</summary>
        public static IEnumerable<T> Flatten<T>(this IEnumerable<T> source, Func<T, IEnumerable<T>> getItems) {
            var stack = new Stack<IEnumerator<T>>();
            stack.Push(source.GetEnumerator());
            try {
                while(stack.Count > 0) {
                    var top = stack.Peek();
                    if(!top.MoveNext()) {
                        stack.Pop().Dispose();
                        continue;
                    }
                    var item = top.Current;
                    yield return item;
                    var children = getItems(item);
                    if(children != null)
                        stack.Push(children.GetEnumerator());
                }
            } finally {
                while(stack.Count > 0)
                    stack.Pop().Dispose();
            }
        }
    }
}
