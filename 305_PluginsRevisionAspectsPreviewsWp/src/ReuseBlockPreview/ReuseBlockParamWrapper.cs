/*
 * Holds one reuse-block parameter (name, value, URL flag and parent name) as plain auto-properties
 * that raise no change notification of their own.
 */
using Melnotro.Controls.Wpf;

namespace Plugins.RevisionAspects.Previews.Wpf.ReuseBlockPreview
{
    public class ReuseBlockParamWrapper : NotifyPropertyChangedBase
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public bool IsURL { get; set; }
        public string ParentName { get; set; }
    }
}
