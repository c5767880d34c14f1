/*
 * Applies added, removed and updated OLE metadata objects from a comparison result to the
 * destination PCB board. Adding creates an OLE smart union, gives it the difference's handle and
 * stores it in a handle-keyed dictionary, so later removes or updates by this applier find it
 * without scanning the board. Properties are written between BeginModify and EndModify. Each
 * handler reports its outcome through LogWithCallback and sets HasModifications only when it
 * succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RT_PCB;
using RT_Comparison.Interfaces;
using TeldeZa.Helpers;
using PcbHandles = TeldeZa.Helpers.PcbHandles;

namespace Melnotro.ChangesApplier.Pcb.Appliers
{
  internal class OLEMetadataChangesApplier : BaseChangesApplier
  {
    #region Public methods

    public OLEMetadataChangesApplier(RT_ClientServerInterface.IClient client, RT_LoggerInterfaces.ILogger logger = null)
      : base(client, logger)
    {
    }

    public override bool IsSupportedObjectKind(string objectKind)
    {
      // The match is exact and case-sensitive, so only the kind string "OLEMetadata" is handled
      // here.
      return objectKind == "OLEMetadata";
    }

    #endregion

    #region Protected methods

    private IPCB_OLEMetadata FindOleByHandle(string handle)
    {
      // A null handle gives null rather than an exception from the dictionary, and the caller
      // reports it as not found. An object this applier did not add is looked up on the board.
      return handle == null ? null : oleDict.TryGetValue(handle, out var ole) ? ole
        : DestinationBoard.GetBoardObjects2(null, prim => prim is IPCB_OLEMetadata && PcbHandles.GetHandle(prim) == handle).FirstOrDefault() as IPCB_OLEMetadata;
    }

    protected override void HandleAddObject(ICMP_ObjectDifference changes, object parentObject = null)
    {
      // The handle identifies the new object on the board and keys the dictionary, so an object
      // without one is rejected before anything is created.
      if (string.IsNullOrEmpty(changes.GetHandle()))
      {
        LogWithCallback(changes, false, "InvalidArgument", $"Cannot add \"{changes.GetDisplayText()}\" because object handle is empty");
        return;
      }

      // Full property values are used first. If the difference yields none, its property
      // differences are converted instead, which leaves the list empty only when both sources are
      // empty.
      var propertyValues = DiffHelper.EnumeratePropertyValues(changes).ToList();
      propertyValues = propertyValues.Any() ? propertyValues : DiffHelper.ConvertToPropertyValues(DiffHelper.EnumeratePropertyDifferences(changes)).ToList();

      // The union exists on the board before any property is applied, so a failed property set
      // below has to remove it again.
      var ole = EdpHelper.GetUnionManager(DestinationBoard).CreateSmartUnion(TSmartUnionObjectType.eSmartUnionObjectType_OLE) as IPCB_OLEMetadata;
      PcbHandles.SetHandle(ole, changes.GetHandle());
      oleDict[changes.GetHandle()] = ole;

      // With no property values the OLE object is still added and reported as a success, using
      // whatever state the union manager gave it.
      if (propertyValues.Any())
      {
        // A false result means not one property was applied, for example when every name fell into
        // the ignored or unknown cases.
        if (!SetOleProperties(changes, ole, propertyValues))
        {
          EdpHelper.GetUnionManager(DestinationBoard).RemoveSmartUnion(ole as IPCB_SmartUnionObject);
          LogWithCallback(changes, false, "UnknownError", $"Cannot add \"{changes.GetDisplayText()}\"");
          return;
        }
      }

      HasModifications = true;
      LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" added");
    }

    protected override void HandleRemoveObject(ICMP_ObjectDifference changes, object parentObject = null)
    {
      var ole = FindOleByHandle(changes.GetHandle());
      if (ole == null)
      {
        LogWithCallback(changes, false, "TargetNotFound", $"Cannot remove \"{changes.GetDisplayText()}\" because it was not found");
        return;
      }

      EdpHelper.GetUnionManager(DestinationBoard).RemoveSmartUnion(ole as IPCB_SmartUnionObject);

      HasModifications = true;
      LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" removed");
    }

    protected override void HandleUpdateObject(ICMP_ObjectDifference changes, object parentObject = null)
    {
      var ole = FindOleByHandle(changes.GetHandle());
      if (ole == null)
      {
        LogWithCallback(changes, false, "TargetNotFound", $"Cannot update \"{changes.GetDisplayText()}\" because it was not found");
        return;
      }

      // Updates apply only the changed properties, not the full value set used when adding.
      var propertyValues = DiffHelper.ConvertToPropertyValues(DiffHelper.EnumeratePropertyDifferences(changes)).ToList();
      // An empty difference list still counts as a successful update and sets HasModifications.
      if (propertyValues.Any())
      {
        if (!SetOleProperties(changes, ole, propertyValues))
        {
          LogWithCallback(changes, false, "UnknownError", $"Cannot update \"{changes.GetDisplayText()}\"");
          return;
        }
      }

      HasModifications = true;
      LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" updated");
    }

    private bool SetOleProperties(ICMP_ObjectDifference changes, IPCB_OLEMetadata ole, IEnumerable<ICMP_PropertyValue> propertyValues)
    {
      if (!propertyValues.Any()) 
        return false;

      // The try/finally ensures RebuildAfterUpdate and EndModify run even if a setter throws, so
      // the object is never left inside an open modify.
      ole.BeginModify();
      try
      {
        // Base properties count as one applied change in total, however many of them were set.
        var count = SetBaseProperties(changes, ole, propertyValues) ? 1 : 0;
        // DataBLOB, Location and Rotation are passed to PutPropertiesAtEnd so they are handled
        // after the other properties in the list.
        foreach (var propertyValue in CommonHelper.PutPropertiesAtEnd(propertyValues, "DataBLOB", "Location", "Rotation"))
        {
          switch (propertyValue.GetName())
          {
            case "Location":
            {
              // When the value cannot be applied, continue skips the count increment and moves to
              // the next property.
              if (!SetLocation(changes, propertyValue, (x, y) => { ole.SetState_LocationX(x); ole.SetState_LocationY(y); }))
                continue;
              count++;
              break;
            }
            case "Rotation":
            {
              if (!SetRotation(changes, propertyValue, value => { ole.SetState_Rotation(value); }))
                continue;
              count++;
              break;
            }
            case "Height":
            {
              if (!SetCoordValue(changes, propertyValue, value => { ole.SetState_Height(value); }))
                continue;
              count++;
              break;
            }
            case "Width":
            {
              if (!SetCoordValue(changes, propertyValue, value => { ole.SetState_Width(value); }))
                continue;
              count++;
              break;
            }
            case "DataBLOB":
            {
              // The content data is passed straight from the property value without conversion and
              // always counts as applied.
              ole.SetState_ContentData(propertyValue.GetValue());
              count++;
              break;
            }
            // This case and the ones below it accept the property name but do nothing, so they
            // neither count toward success nor log NotImplemented.
            case "UniqueId":
            {
              // unused
              break;
            }
            case "Layer":
            {
              // unused
              break;
            }
            case "Net":
            {
              // unused
              break;
            }
            case "UnionIndex":
            {
              // unused
              break;
            }
            case "IsTearDrop":
            {
              // unused
              break;
            }
            case "Expansion.SolderMask.Mode":
            {
              // unused
              break;
            }
            case "Expansion.SolderMask":
            {
              // unused
              break;
            }
            case "Expansion.PasteMask.Mode":
            {
              // unused
              break;
            }
            case "Expansion.PasteMask":
            {
              // unused
              break;
            }
            case "IsKeepOut":
            {
              // unused
              break;
            }
            case "IsKeepOutForTrack":
            {
              // unused
              break;
            }
            case "IsKeepOutForTHPad":
            {
              // unused
              break;
            }
            case "IsKeepOutForCopper":
            {
              // unused
              break;
            }
            case "IsKeepOutForSMDPad":
            {
              // unused
              break;
            }
            case "IsKeepOutForVia":
            {
              // unused
              break;
            }
            default:
            {
              // An unknown property is logged but does not abort the loop. The overall result
              // still depends only on count.
              LogWithCallback(changes, false, "NotImplemented", $"Applier for property \"{propertyValue.GetName()}\" of \"{changes.GetDisplayText()}\" not implemented");
              continue;
            }
          }
        }
        // Example: Height applied, Layer ignored and one unknown name give count 1 and true. Only
        // ignored names give 0 and false, which makes an add remove its new object.
        return count > 0;
      }
      finally
      {
        ole.RebuildAfterUpdate();
        ole.EndModify();
      }
    }

    #endregion

    /// <summary>
    /// Maps handles to OLE objects created by this applier instance; FindOleByHandle checks it
    /// before searching the board.
    /// </summary>
    private Dictionary<string, IPCB_OLEMetadata> oleDict = new Dictionary<string, IPCB_OLEMetadata>();
  }
}
