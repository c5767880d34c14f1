using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's RichTextDocument object (implemented by Melnotro.Sch.DataModel's SchDataRichTextDocument).
    /// </summary>
    public interface ISchDataRichTextDocument : ISchDataRectangle
    {
        byte[] GetData();
        bool GetShowBorder();
        void SetData(byte[] value);
        void SetShowBorder(bool argValue);
    }
}
