/*
 * Data shapes that describe drawing items and small geometry values for JSON serialization with
 * Newtonsoft.Json, in the V1 format. Item classes carry DrawingItemTypeSerialization with their
 * DrawingDocumentItemType, and geometry classes turn themselves back into WPF structs through
 * ToObject. Styles are stored as integer ids, not as style objects. A static helper turns a
 * schematic component into a byte array and back through a memory-mapped file of the schematic
 * server, so the component can be kept as plain bytes.
 */
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.Board;
using Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;
using Melnotro.Sch.DataModel.Serialization;
using Newtonsoft.Json;
using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;

#nullable disable
namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Serialization.V1
{
  [JsonObject]
  [DrawingItemTypeSerialization(DrawingDocumentItemType.Rectangle)]
  internal class RectangleDocumentItemData : DrawingDocumentItemData
  {
    public RectData Rect { get; set; }

    public int LineStyleId { get; set; }

    public int FillStyleId { get; set; }
  }

  [JsonObject]
  public class RectData
  {
    public double X { get; set; }

    public double Y { get; set; }

    public double Width { get; set; }

    public double Height { get; set; }

    /// <summary>
    /// Rebuilds the WPF Rect from the stored fields; Rect rejects a negative Width or Height by
    /// throwing.
    /// </summary>
    public Rect ToObject() => new Rect(this.X, this.Y, this.Width, this.Height);
  }

  [JsonObject]
  [DrawingItemTypeSerialization(DrawingDocumentItemType.Region)]
  internal class RegionDocumentItemData : DrawingDocumentItemData
  {
    public int Version { get; set; }

    public int LineStyleId { get; set; }

    public int FillStyleId { get; set; }

    public DrawingPolySegmentData[] Segments { get; set; }
  }

  [JsonObject]
  public class ScaleData
  {
    /// <summary>
    /// Numenator is the serialized property name as written, so renaming it would change the JSON
    /// key.
    /// </summary>
    public double Numenator { get; set; }

    public double Denominator { get; set; }
  }

  internal static class SchComponentSerializationHelper
  {
    /// <summary>
    /// The server saves the component to a memory-mapped file, and its whole view is copied into a
    /// buffer sized to the stream length. The finally block closes the file even when the copy
    /// throws.
    /// </summary>
    public static byte[] GetBytes(Rt_Schematic.ISch_Component component)
    {
      RT_CommonInterfaces.IMemoryMappedFile file = SCH.GlobalVars.SchServer.SaveComponentToMemoryFile(component);
      try
      {
        using (MemoryFileWrapper memoryFileWrapper = new MemoryFileWrapper(file))
        {
          using (System.IO.MemoryMappedFiles.MemoryMappedViewStream viewStream = memoryFileWrapper.File.CreateViewStream())
          {
            byte[] buffer = new byte[viewStream.Length];
            viewStream.Read(buffer, 0, buffer.Length);
            return buffer;
          }
        }
      }
      finally
      {
        file.Close();
      }
    }

    /// <summary>
    /// Reverse of GetBytes: a memory file of exactly bytes.Length is filled from the array, then
    /// the wrapper itself is handed to the server to load the component.
    /// </summary>
    public static Rt_Schematic.ISch_Component LoadFromBytes(byte[] bytes)
    {
      using (MemoryFileWrapper memoryFileWrapper = new MemoryFileWrapper((long) bytes.Length))
      {
        using (System.IO.MemoryMappedFiles.MemoryMappedViewStream viewStream = memoryFileWrapper.File.CreateViewStream())
        {
          viewStream.Write(bytes, 0, bytes.Length);
          return SCH.GlobalVars.SchServer.LoadComponentFromMemoryFile((RT_CommonInterfaces.IMemoryMappedFile) memoryFileWrapper);
        }
      }
    }
  }

  [JsonObject]
  public class SizeData
  {
    public double Width { get; set; }

    public double Height { get; set; }

    /// <summary>
    /// Rebuilds the WPF Size; Size throws on a negative Width or Height.
    /// </summary>
    public Size ToObject() => new Size(this.Width, this.Height);
  }

  [JsonObject]
  [DrawingItemTypeSerialization(DrawingDocumentItemType.Text)]
  public class TextData : DrawingDocumentItemData
  {
    public RectData Rect { get; set; }

    public string Text { get; set;  }

    public bool UseDocumentFont { get; set; }

    public Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment.HorizontalAlignment HorizontalAlignment { get; set; }

    public Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment.VerticalAlignment VerticalAlignment { get; set; }

    public OrthogonalRotation Rotation { get; set; }

    public int FontStyleId { get; set; }

    public bool ClipToBounds { get; set; }

    public ColorData Color { get; set; }
  }

  [JsonObject]
  public class VectorData
  {
    public double X { get; set; }

    public double Y { get; set; }

    public System.Windows.Vector ToObject() => new System.Windows.Vector(this.X, this.Y);
  }

  [JsonObject]
  [DrawingItemTypeSerialization(DrawingDocumentItemType.VirtualModule)]
  public class VirtualModuleData : DrawingDocumentItemData
  {
    /// <summary>
    /// Nullable, so a module with no logical object can be stored as null.
    /// </summary>
    public int? LogicalObjectId { get; set; }

    public RectData Rect { get; set; }

    public int LineStyleId { get; set; }

    public int FillStyleId { get; set; }

    public int RotationPointIndex { get; set; }
  }
}
