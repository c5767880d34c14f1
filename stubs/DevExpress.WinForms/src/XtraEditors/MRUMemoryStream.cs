// Stand-in for DevExpress.XtraEditors.Controls.MRUMemoryStream of the DevExpress WinForms suite (see the README's
// stand-ins): a memory stream (044 saves a bitmap into one and decodes it again).
using System.IO;

namespace DevExpress.XtraEditors.Controls
{
    public class MRUMemoryStream : MemoryStream
    {
    }
}
