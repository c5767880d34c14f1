/*
 * Reports a bus, net or signal harness whose end lies inside a harness connector without joining
 * any of its entries. The constructor computes the connection-type label and the connector
 * descriptor once, and both feed the message and the sort key. The message takes the locations of
 * the first and last junctions of the connection, formatted for the schematic's display unit
 * system.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Converters;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Rt_Schematic;
using Melnotro.Sch.Core;
using Melnotro.Sch.Core.Design;
using RT_Workspace;
using Melnotro.Sch.Interfaces.Design;

namespace Melnotro.Sch.Validation.Violations.Harnesses
{
  public class InvalidHarnessConnectorConnection : SchViolation
  {
    private readonly Connection connection;
    private readonly string connectionDescriptor;
    private readonly string harnessDescriptor;
    private readonly HarnessConnector harnessConnector;
    private readonly SchematicData schematic;

    public InvalidHarnessConnectorConnection(Connection connection, HarnessConnector harnessConnector, SchematicData schematic) : base(TErrorKind.ERRR_INVALID_HARNESS_CONNECTOR_CONNECTION)
    {
      this.connection = connection;
      this.harnessConnector = harnessConnector;
      this.schematic = schematic;
      connectionDescriptor = GetConnectionType();
      harnessDescriptor = ObjectsDescriptorsUtils.GetHarnessConnectorDescriptor(harnessConnector);
    }

    public override IEnumerable<ICoreObject> AffectedObjects
    {
      get { yield return this.connection; }
    }

    /// <summary>
    /// Joining both descriptors with both locations keeps the keys distinct when several
    /// connections end inside the same connector.
    /// </summary>
    protected override string OrderByValue => this.harnessDescriptor + this.connectionDescriptor + this.connection.Location.ToString() + this.harnessConnector.Location.ToString();

    public override string Description()
    {
      // Needs at least one junction: with junctions at A, B and C the message reads "(A) To (C)",
      // and a single junction gives the same point twice.
      List<Point> points = ((IEnumerable<Junction>) this.connection.GetJunctions()).Select<Junction, Point>((Func<Junction, Point>) (junction => junction.Location)).ToList<Point>();
      TUnitSystem displaySystem = this.schematic.GetDisplaySystem();
      string locationInCorrectForm1 = GetLocationInCorrectForm(points[0], displaySystem);
      string locationInCorrectForm2 = GetLocationInCorrectForm(points[points.Count - 1], displaySystem);
      return $"{connectionDescriptor} (({locationInCorrectForm1}) To ({locationInCorrectForm2})) ends inside {harnessDescriptor} but it is not connected to any of its Harness Entries";
    }

    public override string DocumentPath()
    {
      return this.connection.GetSchematicFilePath();
    }

    /// <summary>
    /// Any connection type other than bus, net or signal harness falls back to a placeholder label
    /// rather than failing.
    /// </summary>
    private string GetConnectionType()
    {
      switch (this.connection.GetConnectionType())
      {
        case ConnectionType.eBus:
          return "Bus";
        case ConnectionType.eNet:
          return "Net";
        case ConnectionType.eSignalHarness:
          return "Signal Harness";
        default:
          return "(Unknown Connection Type)";
      }
    }
  }
}
