/*
 * Checks placed objects and their pins for lying outside the sheet and, when the document's snap
 * grid is on, for lying off every grid. Visit(CompiledData) caches the enabled project grid sizes
 * for each unit system, and Visit(SchematicData) caches the sheet's grid and size settings, so
 * both must run before any object visit. Each object visit calls Check on the object, and for
 * parts, sheet symbols and harness connectors also on their pins. One location can produce both
 * violations.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Compilation.Compiler.Settings;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.DesignUtils;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.CheckEngine.Attributes;
using Melnotro.Sch.Validation.Violations.Others;
using Rt_Schematic;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.Others;

/// <summary>
/// Determines whether a design object is either off-grid and/or placed outside the boundaries of a design document.
/// </summary>
[CheckInfo(TErrorKind.TE_OFFDOCUMENT, TErrorKind.TE_OFFGRID)]
public class OffGridAndDocumentObjectCheck(): SchematicViolationCheck(TErrorKind.TE_OFFDOCUMENT, TErrorKind.TE_OFFGRID)
{
  private IReadOnlyDictionary<TUnitSystem, IEnumerable<int>> projectGridData = null!;

  private bool offGridCheckEnabled;
  private TUnitSystem documentDisplaySystem;
  private int documentSnapGridSize;
  private int sheetSizeX;
  private int sheetSizeY;
  private int maxLocationDelta;

  public override void Visit(CompiledData compiledData)
  {
    ICompilationSettings settings = compiledData.CompilationSettings;
    // The Where and Select filters are deferred, so they run again each time LocationIsOnGrid
    // enumerates a list.
    projectGridData = new Dictionary<TUnitSystem, IEnumerable<int>>
    {
      [TUnitSystem.eImperial] = settings
        .GetGrids(TUnitSystem.eImperial)
        .Where(g => g.On)
        .Select(g => g.Size),
      [TUnitSystem.eMetric] = settings
        .GetGrids(TUnitSystem.eMetric)
        .Where(g => g.On)
        .Select(g => g.Size)
    };
  }

  public override void Visit(SchematicData schematic)
  {
    base.Visit(schematic);

    offGridCheckEnabled = schematic.SnapGridOn;
    documentDisplaySystem = schematic.GetDisplaySystem();
    documentSnapGridSize = schematic.SnapGridSize;
    sheetSizeX = schematic.SheetSizeX;
    sheetSizeY = schematic.SheetSizeY;
    // The tolerance passed to every grid test is chosen by the document's display system.
    maxLocationDelta = Rt_Schematic.Consts.cSchInternalTolerance[documentDisplaySystem];
  }

  /// <summary>
  /// Used to determine if a given location is on any of the enabled project grids or on the document snap grid.
  /// </summary>
  private bool LocationIsOnGrid(Point location)
  {
    // Only the project grids of the document's display system are tried, and the first grid that
    // fits ends the search. The document snap grid is tried last.
    foreach (int projectGridSize in projectGridData[documentDisplaySystem])
    {
      if (SchematicUtils.IsLocationOnGrid(location, projectGridSize, maxLocationDelta))
      {
        return true;
      }
    }

    return SchematicUtils.IsLocationOnGrid(location, documentSnapGridSize, maxLocationDelta);
  }

  /// <summary>
  /// Used to determine if a given location is placed on a sheet.
  /// </summary>
  private bool LocationIsOnDocument(Point location)
  {
    // The bounds are inclusive. On a 1000 by 800 sheet, (1000, 800) is on the document and (-1, 0)
    // is not.
    return location.X >= 0 && location.Y >= 0 && location.X <= sheetSizeX && location.Y <= sheetSizeY;
  }

  private void Check(SchematicObject schematicObject)
  {
    if (!LocationIsOnDocument(schematicObject.Location))
    {
      AddViolation(new OffDocumentObject(schematicObject.Location, schematicObject), Suppression.GetNoErcsCollectiveInfo(schematicObject));
    }

    // When the snap grid is off, only the off-document test applies.
    if (!offGridCheckEnabled || LocationIsOnGrid(schematicObject.Location))
    {
      return;
    }

    AddViolation(new OffGridObject(schematicObject.Location, schematicObject), Suppression.GetNoErcsCollectiveInfo(schematicObject));
  }

  private void Check(IEnumerable<PinBase> pins)
  {
    foreach (PinBase pin in pins)
    {
      if (!LocationIsOnDocument(pin.Location))
      {
        AddViolation(new OffDocumentObject(pin.Location, pin), Suppression.GetNoErcsCollectiveInfo(pin));
      }

      if (!offGridCheckEnabled || LocationIsOnGrid(pin.Location))
      {
        continue;
      }

      AddViolation(new OffGridObject(pin.Location, pin), Suppression.GetNoErcsCollectiveInfo(pin));
    }
  }

  public override void Visit(CrossSheetConnector crossSheet)
  {
    Check(crossSheet);
  }

  public override void Visit(DifferentialPair diffPair)
  {
    Check(diffPair);
  }

  public override void Visit(HarnessConnector harnessConnector)
  {
    Check(harnessConnector);
    // Each pin is checked at its own location and suppressed separately, so an on-grid connector
    // can still report off-grid pins.
    Check(harnessConnector.GetPinsBase(false));
  }

  public override void Visit(NetLabel netLabel)
  {
    Check(netLabel);
  }

  public override void Visit(NoErc noErc)
  {
    Check(noErc);
  }

  public override void Visit(ParameterSet parameterSet)
  {
    Check(parameterSet);
  }

  public override void Visit(Part part)
  {
    Check(part);
    Check(part.GetPinsBase(false));
  }

  public override void Visit(Port port)
  {
    Check(port);
  }

  public override void Visit(PowerObject powerObject)
  {
    Check(powerObject);
  }

  public override void Visit(SheetSymbol sheetSymbol)
  {
    Check(sheetSymbol);
    Check(sheetSymbol.GetPinsBase(false));
  }
}
