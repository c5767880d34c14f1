using System;
using System.Diagnostics;

namespace Melnotro.Edp.Search.Common.View.ViewModels.Parameters
{
    /// <summary>
    /// A parameter of two compared components: its value on each side, highlighted when they differ.
    /// </summary>
    [DebuggerDisplay("{Name}, {Value1}, {Value2}")]
    public class ComparedParameterViewModel : INamedParameter, IClipboardData
    {
        public string Name { get; set; }

        public string Value1 { get; set; }

        public string Value2 { get; set; }

        public bool IsHighlighted { get; set; }

        public bool IsExternal { get; set; }

        public Uri ExternalDataProviderIconUrl { get; set; }

        public string GetClipboardData() => Name + "\t" + Value1 + "\t" + Value2;
    }
}
