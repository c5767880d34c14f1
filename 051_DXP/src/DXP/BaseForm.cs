using System.Windows.Forms;

namespace DXP
{
    /// <summary>
    /// The SDK's base of a plug-in's own windows: a plain form that plug-ins derive from and fill.
    /// </summary>
    public class BaseForm : Form
    {
    }
}
