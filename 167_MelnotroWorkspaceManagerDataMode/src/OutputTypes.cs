/*
 * Groups two small enums used as output values. In each enum the first member, Undefined or eNone,
 * is zero, so it is the default for any unassigned field.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    internal static class OutputTypes
        {
            public enum TSupportStatus
            {
                Undefined,
                Supported,
                NotSupported
            }
    
            public enum TConfirmedModifiedPolygons
            {
                eNone,
                eConfirmedYes,
                eConfirmedNo
            }
        }
    }
