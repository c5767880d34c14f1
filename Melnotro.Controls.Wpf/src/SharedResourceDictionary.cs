using System;
using System.Collections.Generic;
using System.Windows;

namespace Melnotro.Controls.Wpf
{
    /// <summary>
    /// A resource dictionary that loads each source once: every later dictionary with the same
    /// <see cref="Source"/> merges the first one's content instead of parsing the file again.
    /// </summary>
    public class SharedResourceDictionary : ResourceDictionary
    {
        private static readonly Dictionary<Uri, ResourceDictionary> Loaded = new Dictionary<Uri, ResourceDictionary>();
        private Uri source;

        public new Uri Source
        {
            get => source;
            set
            {
                source = value;
                ResourceDictionary shared;
                lock (Loaded)
                {
                    if (!Loaded.TryGetValue(value, out shared))
                    {
                        shared = new ResourceDictionary { Source = value };
                        Loaded.Add(value, shared);
                    }
                }
                MergedDictionaries.Add(shared);
            }
        }
    }
}
