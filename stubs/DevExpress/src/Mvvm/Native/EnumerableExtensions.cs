// Stand-in for DevExpress.Mvvm.Native.EnumerableExtensions (DevExpress MVVM): the called members only.
using System;
using System.Collections.Generic;

namespace DevExpress.Mvvm.Native {
    public static class EnumerableExtensions {
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action) {
            if (source == null) return;
            foreach (var item in source) action(item);
        }
    }
}
