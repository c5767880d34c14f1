using System;
using System.Collections.Generic;

namespace Melnotro.PCB.DocumentViews.RulesAndViolationsPanel.ViewModels
{
    /// <summary>The panel's lists walked with an action per item (DevExpress.Mvvm.Native's ForEach, which the stand-in lacks).</summary>
    internal static class CollectionExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (T item in source)
            {
                action(item);
            }
        }
    }
}
