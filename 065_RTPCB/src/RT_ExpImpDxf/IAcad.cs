/*
 * Declares the IUnknown COM contracts for reading and writing drawing-exchange geometry. For
 * reading, IAcadImporter opens a file and hands out IAcadBlock objects, each block hands out
 * IAcadEntity items, and a caller narrows an item to a concrete interface such as IAcadArc or
 * IAcadLWPolyline to read its geometry. For writing, IAcadExporter takes layers, extents and
 * primitives one call at a time, builds region, hatch and polyline inputs from list objects it
 * creates itself, and receives a file name and type in Save. Every interface has a fixed GUID, so
 * native and managed code bind by identifier and by method order rather than by name.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ExpImpDxf
{
  /// <summary>
  /// Acad curve
  /// </summary>
  [ComVisible(true)]
  [Guid("FAAFCE7E-3176-488D-B497-4A6465A21452")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IAcadCurve : IAcadEntity
  {
    /// <summary>
    /// .NET builds an IUnknown interface's vtable only from the members that interface itself
    /// declares, so each derived interface repeats the IAcadEntity members. These two slots must
    /// stay first and in this order, or native callers will reach the wrong method.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetEntityName();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetLayer();
    /// <summary>
    /// Points are set and read as x/y pairs only, so this interface carries no z coordinate for a
    /// curve.
    /// </summary>
    void SetStartPoint([In] double argx, [In] double argy);
    void SetEndPoint([In] double argx, [In] double argy);
    /// <summary>
    /// The getters are grouped as both X values and then both Y values rather than point by point,
    /// and that order is part of the binary layout, so don't regroup them.
    /// </summary>
    double GetStartPointX();
    double GetEndPointX();
    double GetStartPointY();
    double GetEndPointY();
  }
  /// <summary>
  /// Acad arc
  /// </summary>
  [ComVisible(true)]
  [Guid("3CA8CA8A-85D2-4D1D-B08A-3120A3CF3781")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IAcadArc : IAcadCurve
  {
    /// <summary>
    /// IAcadArc derives from IAcadCurve but still repeats both the entity and the curve members
    /// ahead of its own, so its vtable matches the full inheritance chain.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetEntityName();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetLayer();
    void SetStartPoint([In] double argx, [In] double argy);
    void SetEndPoint([In] double argx, [In] double argy);
    double GetStartPointX();
    double GetEndPointX();
    double GetStartPointY();
    double GetEndPointY();
    /// <summary>
    /// Beyond the curve members, the arc also exposes angles, centre and radius, plus a
    /// three-component normal, which is the only z information in the curve chain.
    /// </summary>
    double GetStartAngle();
    double GetEndAngle();
    double GetNormalX();
    double GetNormalY();
    double GetNormalZ();
    double GetCenterX();
    double GetCenterY();
    double GetRadius();
    /// <summary>
    /// Reverse takes and returns nothing, so a caller can see its effect only by reading the point
    /// and angle getters again.
    /// </summary>
    void Reverse();
  }
  /// <summary>
  /// IAcadCircle derives from IAcadEntity directly rather than from IAcadCurve, so a circle cannot
  /// be used as a curve or have its points set through this contract.
  /// </summary>
  [ComVisible(true)]
  [Guid("3FBE68E5-D7F5-4C03-BCBD-8AAB3CCFD722")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IAcadCircle : IAcadEntity
  {
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetEntityName();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetLayer();
    double GetCenterX();
    double GetCenterY();
    double GetRadius();
  }
  /// <summary>
  /// IAcadEllipse also sits outside the curve chain and is read-only. It reports axis components,
  /// both radii and their ratio, and gives its start and end both as angles and as parameters.
  /// </summary>
  [ComVisible(true)]
  [Guid("5F5F4512-5C75-4E7C-ACFB-061F6DF2BFFB")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IAcadEllipse : IAcadEntity
  {
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetEntityName();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetLayer();
    double GetCenterX();
    double GetCenterY();
    double GetMajorAxisX();
    double GetMajorAxisY();
    double GetMajorRadius();
    double GetMinorAxisX();
    double GetMinorAxisY();
    double GetMinorRadius();
    double GetStartAngle();
    double GetEndAngle();
    double GetRadiusRatio();
    double GetNormalZ();
    double GetStartParameter();
    double GetEndParameter();
  }
  /// <summary>
  /// Hatch
  /// </summary>
  [ComVisible(true)]
  [Guid("DCF60C87-CF10-4300-9984-A369A916F24A")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IAcadHatch : IAcadEntity
  {
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetEntityName();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetLayer();
    /// <summary>
    /// GetNumberOfLoops pairs with GetLoop as a count-and-index accessor, and each loop comes back
    /// as an IBulgeVertexList.
    /// </summary>
    int GetNumberOfLoops();
    [return: MarshalAs(UnmanagedType.Interface)]
    IBulgeVertexList GetLoop([In] int argIndex);
  }

  /// <summary>
  /// IAcadDimension exposes a rotation, a block name and two x/y point pairs, all read-only.
  /// </summary>
  [ComVisible(true)]
  [Guid("A4EC977B-8EAB-4F56-8B9C-F4E3AC7CDDD7")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IAcadDimension : IAcadEntity
  {
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetEntityName();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetLayer();
    double GetRotation();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetBlockName();
    double GetInsertClonePointX1();
    double GetInsertClonePointY1();
    double GetInsertClonePointX2();
    double GetInsertClonePointY2();
  }

  /// <summary>
  /// Insertion point
  /// </summary>
  [ComVisible(true)]
  [Guid("36488CD7-578A-4437-99CE-48E3DF6EE360")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IAcadBlockReference : IAcadEntity
  {
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetEntityName();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetLayer();
    /// <summary>
    /// GetName is a third string slot, separate from GetEntityName and GetLayer. Together with the
    /// insertion point, the rotation and the separate X and Y scale factors, it describes what is
    /// placed and how.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetName();
    double GetRotation();
    double GetInsertionPointX();
    double GetInsertionPointY();
    double GetXScaleFactor();
    double GetYScaleFactor();
  }

  [ComVisible(true)]
  [Guid("0151C915-E4D4-4DDB-88D8-FE965BD2054F")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IAcadLWPolyline : IAcadEntity
  {
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetEntityName();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetLayer();
    /// <summary>
    /// Like every bool in these interfaces, this is marshalled as a one-byte I1 value, matching a
    /// native one-byte boolean.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetClosed();
    /// <summary>
    /// GetCoordCount bounds the index passed to the five per-vertex getters below, so each vertex
    /// carries its own bulge and its own start and end width.
    /// </summary>
    int GetCoordCount();
    double GetCoordX([In] int argIndex);
    double GetCoordY([In] int argIndex);
    double GetBulge([In] int argIndex);
    double GetStartWidth([In] int argIndex);
    double GetEndWidth([In] int argIndex);
  }

  [ComVisible(true)]
  [Guid("A5333D07-42FE-4DAC-B884-EB8B690138EF")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IAcadLeader : IAcadEntity
  {
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetEntityName();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetLayer();
    /// <summary>
    /// The leader takes a 16-bit short index, unlike the int indices used elsewhere, so changing it
    /// to int would change the native signature. This interface declares no count getter.
    /// </summary>
    double GetCoordX([In] short argIndex);
    double GetCoordY([In] short argIndex);
  }

  /// <summary>
  /// Acad entity
  /// </summary>
  [ComVisible(true)]
  [Guid("977658F1-E4DA-49C0-9203-9BE001393560")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IAcadEntity
  {
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetEntityName();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetLayer();
  }

  /// <summary>
  /// Collection of entities
  /// </summary>
  [ComVisible(true)]
  [Guid("8B8F88E7-62B6-4829-B568-6BFAE7B228CF")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IAcadEntityList
  {
    /// <summary>
    /// GetCount and Get form a count-and-index accessor over IAcadEntity items, which callers
    /// narrow to concrete interfaces by casting, which queries the COM object for that interface.
    /// </summary>
    int GetCount();
    [return: MarshalAs(UnmanagedType.Interface)]
    IAcadEntity Get([In] int argIndex);
  }

  /// <summary>
  /// Importer of dxf file
  /// </summary>
  [ComVisible(true)]
  [Guid("12492325-EBB0-4E76-8EDE-DD592DD09649")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IAcadImporter
  {
    /// method Open
    void Open([In, MarshalAs(UnmanagedType.BStr)] string argFileName);
    /// method DisposeTeigha
    void DisposeTeigha();
    /// method GetBlockCount
    int GetBlockCount();
    /// method GetBlock
    [return: MarshalAs(UnmanagedType.Interface)]
    IAcadBlock GetBlock([In] int argIndex);
    /// method GetBlockByName
    [return: MarshalAs(UnmanagedType.Interface)]
    IAcadBlock GetBlockByName([In, MarshalAs(UnmanagedType.BStr)] string argName);
    /// method SetActiveSpace
    void SetActiveSpace([In] UInt32 argSpace);
    /// method GetMeasurement
    double GetMeasurement();
    /// method GetExtMinX
    double GetExtMinX();
    /// method GetExtMinY
    double GetExtMinY();
    /// method GetLimMinX
    double GetLimMinX();
    /// method GetLimMinY
    double GetLimMinY();
    /// method GetExtMaxX
    double GetExtMaxX();
    /// method GetExtMaxY
    double GetExtMaxY();
    /// method GetLimMaxX
    double GetLimMaxX();
    /// method GetLimMaxY
    double GetLimMaxY();
    /// method GetLayerCount
    int GetLayerCount();
    /// method GetLayerName
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetLayerName([In] int argIndex);
    /// method IsLayerOn
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsLayerOn([In, MarshalAs(UnmanagedType.BStr)] string argLayerName);
  }

  /// <summary>
  /// Exporter of dwg file
  /// </summary>
  [ComVisible(true)]
  [Guid("457A9158-A1B5-459F-8FC1-E0199DFE52AF")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IAcadExporter
  {
    /// <summary>
    /// A layer is declared by name with a 32-bit colour, and the Write methods below refer to
    /// layers by name through their argLayer strings.
    /// </summary>
    void WriteLayer([In, MarshalAs(UnmanagedType.BStr)] string argName, [In] UInt32 argColor);
    /// <summary>
    /// WriteMeasurement takes an int, while IAcadImporter.GetMeasurement returns a double, so a
    /// value read on import needs an explicit conversion before it is written.
    /// </summary>
    void WriteMeasurement([In] int argM);
    
    void WriteExtent([In] double argLx, [In] double argLy, [In] double argHx, [In] double argHy);
    void WritePoint([In] double argx, [In] double argy, [In] double argZ);

    /// <summary>
    /// WriteLine, WriteCircle and WriteArc take a width and an argIncludeToExport flag and return
    /// the created entity. That return value has the IAcadEntity type that the single-entity
    /// WriteHatch accepts as a contour.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IAcadLine WriteLine([In] double argX1, [In] double argY1, [In] double argX2, [In] double argY2, [In] double argW, [In, MarshalAs(UnmanagedType.BStr)] string argLayer, [In, MarshalAs(UnmanagedType.I1)] bool argIncludeToExport);
    [return: MarshalAs(UnmanagedType.Interface)]
    IAcadEntity WriteCircle([In] double argx, [In] double argy, [In] double argZ, [In] double argR, [In] double argW, [In, MarshalAs(UnmanagedType.BStr)] string argLayer, [In, MarshalAs(UnmanagedType.I1)] bool argIncludeToExport);
    /// <summary>
    /// WriteArc returns IAcadArc rather than IAcadEntity, so the caller gets the arc getters and
    /// Reverse without casting.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IAcadArc WriteArc([In] double argx, [In] double argy, [In] double argZ, [In] double argR, [In] double argSA, [In] double argEA, [In] double argW, [In, MarshalAs(UnmanagedType.BStr)] string argLayer, [In, MarshalAs(UnmanagedType.I1)] bool argIncludeToExport);

    /// <summary>
    /// Ellipses take three axis components and a ratio rather than two radii, and unlike lines and
    /// arcs they take no width or include flag.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IAcadEntity WriteEllipse([In] double argx, [In] double argy, [In] double argZ, [In] double argMX, [In] double argMY, [In] double argMZ, [In] double argRatio, [In, MarshalAs(UnmanagedType.BStr)] string argLayer);
    [return: MarshalAs(UnmanagedType.Interface)]
    IAcadEntity WriteEllipticalArc([In] double argx, [In] double argy, [In] double argZ, [In] double argMX, [In] double argMY, [In] double argMZ, [In] double argRatio, [In] double argSA, [In] double argEA, [In, MarshalAs(UnmanagedType.BStr)] string argLayer);

    /// <summary>
    /// WriteSolid takes four x/y/z points and a layer, and it returns nothing, so the solid cannot
    /// be used afterwards as a hatch contour.
    /// </summary>
    void WriteSolid([In] double argX1, [In] double argY1, [In] double argZ1, [In] double argX2, [In] double argY2, [In] double argZ2, [In] double argX3, [In] double argY3, [In] double argZ3, [In] double argX4, [In] double argY4, [In] double argZ4, [In, MarshalAs(UnmanagedType.BStr)] string argLayer);
    void WriteText([In, MarshalAs(UnmanagedType.BStr)] string argText, [In] double argInsX, [In] double argInsY, [In] double argInsZ, [In] double argH, [In] double argR, [In, MarshalAs(UnmanagedType.I1)] bool argMirror, [In, MarshalAs(UnmanagedType.I1)] bool argBold, [In, MarshalAs(UnmanagedType.I1)] bool argItalic, [In, MarshalAs(UnmanagedType.BStr)] string argLayer, [In, MarshalAs(UnmanagedType.BStr)] string argFontName);

    /// <summary>
    /// The coordinate and bulge lists are IDoubleListNet objects, the type that CreateNewDoubleList
    /// on this exporter returns. argWidth is one width for the whole polyline, unlike the
    /// per-vertex widths that IAcadLWPolyline reports on import.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IAcadEntity WriteLWPolyline([In, MarshalAs(UnmanagedType.Interface)] IDoubleListNet argrr, [In, MarshalAs(UnmanagedType.Interface)] IDoubleListNet argBulges, [In] double argWidth, [In, MarshalAs(UnmanagedType.I1)] bool argClosed, [In, MarshalAs(UnmanagedType.BStr)] string argLayer);

    /// <summary>
    /// WriteInsert places a named item with a rotation but no scale, whereas IAcadBlockReference
    /// reports separate X and Y scale factors on import.
    /// </summary>
    void WriteInsert([In] double argx, [In] double argy, [In] double argZ, [In, MarshalAs(UnmanagedType.BStr)] string argName, [In] double argR);

    // Related to region and hatch support.
    [return: MarshalAs(UnmanagedType.Interface)]
    IAcadEntity WriteRegion([In, MarshalAs(UnmanagedType.Interface)] IRegionEntityList argPrimList, [In, MarshalAs(UnmanagedType.BStr)] string argLayer, [In] UInt32 argRegionColor, [In, MarshalAs(UnmanagedType.I1)] bool argSuppressDrawingErrors);
    /// <summary>
    /// WriteHatch is overloaded, and on an IUnknown interface each overload takes its own vtable
    /// slot in declaration order. The single-entity form must therefore stay ahead of the list
    /// form.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IAcadEntity WriteHatch([In, MarshalAs(UnmanagedType.Interface)] IAcadEntity argInnerContour, [In, MarshalAs(UnmanagedType.Interface)] IAcadEntity argOuterContour, [In, MarshalAs(UnmanagedType.BStr)] string argLayer, [In] UInt32 argHatchColor);
    [return: MarshalAs(UnmanagedType.Interface)]
    IAcadEntity WriteHatch([In, MarshalAs(UnmanagedType.Interface)] IRegionEntityList argInnerContourList, [In, MarshalAs(UnmanagedType.Interface)] IRegionEntityList argOuterContourList, [In, MarshalAs(UnmanagedType.BStr)] string argLayer, [In] UInt32 argHatchColor);

    void WriteBlock([In, MarshalAs(UnmanagedType.BStr)] string argBlockName);

    /// <summary>
    /// Save is the only exporter member that takes a file name, and the file type is passed as a
    /// plain int.
    /// </summary>
    void Save([In, MarshalAs(UnmanagedType.BStr)] string argFileName, [In] int argFileType);

    /// <summary>
    /// These factories return the list types that WriteLWPolyline, WriteRegion and the list form of
    /// WriteHatch accept, so callers build those inputs through the same exporter.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IDoubleListNet CreateNewDoubleList();
    [return: MarshalAs(UnmanagedType.Interface)]
    IRegionEntityList CreateNewRegionEntityList();
  }

  /// <summary>
  /// Block
  /// </summary>
  [ComVisible(true)]
  [Guid("5DC43A14-8440-4825-8FE8-00D215F6C0CB")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IAcadBlock
  {
    /// <summary>
    /// A block reports an origin and two counts: GetItemsCount pairs with GetItem, while
    /// GetSplineCount has no matching indexed getter on this interface.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetName();
    double GetOriginX();
    double GetOriginY();
    int GetItemsCount();
    int GetSplineCount();
    [return: MarshalAs(UnmanagedType.Interface)]
    IAcadEntity GetItem([In] int argIndex);
  }
}
