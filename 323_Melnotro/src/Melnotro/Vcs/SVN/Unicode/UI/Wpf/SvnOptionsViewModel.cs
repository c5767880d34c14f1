/*
 * Describes one version choice on the SVN options page, and adds an enum of the three supported
 * versions.
 */
using Melnotro.Vcs.SVN.Unicode.Common.UI;

using Melnotro.Vcs.SVN.Unicode.Properties;

namespace Melnotro.Vcs.SVN.Unicode.UI.Wpf;

public class SvnVersionViewModel
{
    public string Id { get; init; }
    public string Caption { get; init; }
    public bool IsChecked { get; set; }
}

public enum SvnVersion
{
    Version19,
    Version18,
    Version17,
}
