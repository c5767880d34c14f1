using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Har.WiringDiagram.ECO
{
  /// <summary>
  /// Determines an object's position on the document.
  /// </summary>
  public class ObjectPositioner
  {
    /// <summary>
    /// Lays out registered objects in a near-square grid of equal cells over the sheet; each call
    /// to GetNextPosition hands out the next cell, row by row.
    /// </summary>
    private readonly int documentXSize;
    private readonly int documentYSize;
    private int rowsCount;
    private int columnsCount;
    private int startX;
    private int startY;
    private int rowSize;
    private int columnSize;
    private int lastRow;
    private int lastColumn;
    private readonly HashSet<string> objectsToPlace = new();

    public ObjectPositioner(int documentXSize, int documentYSize)
    {
    this.documentXSize = documentXSize;
    this.documentYSize = documentYSize;
    }

    /// <summary>
    /// Registers an unique object id.
    /// All registered objects are subsequently divided over the sheet before placement.
    /// </summary>
    public void RegisterObjectToPlace(string objectUniqueId)
  {
    objectsToPlace.Add(objectUniqueId);
  }

    /// <summary>
    /// Gets a position where to place the next object.
    /// </summary>
    /// <returns>Coordinates where to place the next object</returns>
    public (int X, int Y) GetNextPosition()
    {
      // A zero start is taken as not yet laid out, so the grid is computed once, from the count
      // registered so far.
      if (startX == 0 && startX == 0)
      {
        var objectsCount = objectsToPlace.Count;
        // Example: 5 objects on a 1000 by 600 sheet give 3 columns and 2 rows, cells of 333 by
        // 300, starting at 166,150.
        columnsCount = Math.Max(1, (int)Math.Ceiling(Math.Sqrt(objectsCount)));
        rowsCount = Math.Max(1, (int)Math.Ceiling((double)objectsCount / columnsCount));
        // The divisor is at least 2, so a single object gets a cell of half the sheet instead of
        // the full width.
        columnSize = documentXSize / Math.Max(2, columnsCount);
        rowSize = documentYSize / Math.Max(2, rowsCount);
        startX = documentXSize / (columnsCount * 2);
        startY = documentYSize / (rowsCount * 2);
      }

      // Positions past the registered count continue onto rows below the sheet's computed grid.
      var x = startX + columnSize * lastColumn;
      var y = startY + rowSize * lastRow;
      lastColumn++;
      if (lastColumn >= columnsCount)
      {
        lastColumn = 0;
        lastRow++;
      }

      return (x, y);
    }
  }
}
