/*
 * Extends the rectangle contract with image data: file name, embed flag, aspect lock and a
 * 90-degree orientation, plus a check for the raw bytes and a way to clear them.
 */
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's Image object (implemented by Melnotro.Sch.DataModel's SchDataImage).
    /// </summary>
    public interface ISchDataImage : ISchDataRectangle
    {
        void ClearData();
        bool DataExists();
        /// <summary>
        /// No matching setter is declared; callers read the bytes here, test for them with
        /// DataExists and drop them with ClearData.
        /// </summary>
        byte[] GetData();
        bool GetEmbedImage();
        string GetFileName();
        bool GetKeepAspect();
        TRotationBy90 GetOrientation();
        void SetEmbedImage(bool argValue);
        void SetFileName(string argValue);
        void SetKeepAspect(bool argValue);
        void SetOrientation(TRotationBy90 argValue);
    }
}
