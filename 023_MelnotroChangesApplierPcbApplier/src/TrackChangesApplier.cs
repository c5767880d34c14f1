/*
 * Applies differences of kind "Track" to the destination board. A track is looked up first in the
 * parent object given by the caller and then in a handle-keyed dictionary that this class fills as
 * it adds tracks. An addition reuses a track that was found or creates a new track primitive, then
 * sets its properties inside a BeginModify/EndModify bracket. Only after that does it record the
 * handle, add the track to the board and attach it to the parent. Removal takes the track off the
 * board, and updates apply only the changed properties.
 */
using TeldeZa.Helpers;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using TeldeZa.Contracts;

namespace Melnotro.ChangesApplier.Pcb.Appliers
{
    /// <summary>
    /// Handles objects whose kind is exactly "Track".
    /// </summary>
    [ComVisible(false)]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Reliability", "CA2012:Use ValueTasks correctly", Justification = "<Pending>")]
    internal class TrackChangesApplier : BaseChangesApplier
    {
        // Cache tracks (note: linear search is too slow since there could be thousands of tracks)
        Dictionary<string, IPCB_Track> tracksDict = new Dictionary<string, IPCB_Track>();

        public TrackChangesApplier(IClient client, ILogger logger = null) : base(client, logger)
        {
        }

        public override bool IsSupportedObjectKind(string objectKind)
        {
            return objectKind == "Track";
        }

        /// <summary>
        /// The parent object is searched before the dictionary, so a track held by the given parent
        /// takes priority over a cached one. The result is null when neither has the handle.
        /// </summary>
        IPCB_Track FindTrackByHandle(string handle, object parentObject = null)
        {
            IPCB_Track track = FindInParent<IPCB_Track>(handle, parentObject);
            if (track != null)
            {
                return track;
            }

            if (tracksDict.TryGetValue(handle, out track))
            {
                return track;
            }

            return null;
        }
        protected override void HandleAddObject(ICMP_ObjectDifference changes, object parentObject = null)
        {
            var handle = changes.GetHandle();

            // The handle is checked before the lookup, because it is used as the dictionary key
            // and stored on the track.
            if (string.IsNullOrEmpty(handle))
            {
                LogWithCallback(changes, false, ErrorCodes.InvalidArgument, $"Cannot add \"{changes.GetDisplayText()}\" because object handle is empty");
                return;
            }

            // A track found by handle is reused, so repeating an add updates the existing track
            // instead of creating a duplicate.
            IPCB_Track track = FindTrackByHandle(handle, parentObject);
            if (track == null)
            {
                // A new primitive is bound to the destination board before any of its properties
                // are set.
                track = EdpHelper.CreatePrimitive(Client, TObjectId.eTrackObject) as IPCB_Track;
                track.SetState_Board(DestinationBoard);
            }

            var propertyValues = DiffHelper.EnumeratePropertyValues(changes).ToList();

            // On failure the method returns before the handle is set, the dictionary is updated or
            // the track is added to the board, so a newly created primitive is not attached.
            if (propertyValues.Any() && !SetTrackProperties(changes, track, propertyValues))
            {
                LogWithCallback(changes, false, ErrorCodes.UnknownError, $"Cannot add \"{changes.GetDisplayText()}\"");
                return;
            }

            // The handle is stamped and cached only after the properties succeed, which keeps the
            // dictionary to tracks that were fully applied.
            PcbHandles.SetHandle(track, handle);
            tracksDict[handle] = track;

            // Note: Track-like objects are attached to the board besides the one or more parent object(s) it is contained in
            DestinationBoard.AddPCBObject(track);

            // Attaches the track to the parent as well, when a parent was passed and needs it. The
            // track has already been added to the board above.
            CommonHelper.AddChildIfNeeded(parentObject, track);

            HasModifications = true;

            LogWithCallback(changes, true, ErrorCodes.Success, $"\"{changes.GetDisplayText()}\" added");
        }
        protected override void HandleRemoveObject(ICMP_ObjectDifference changes, object parentObject = null)
        {
            IPCB_Track track = FindTrackByHandle(changes.GetHandle(), parentObject);
            if (track == null)
            {
                LogWithCallback(changes, false, ErrorCodes.TargetNotFound, $"Cannot remove \"{changes.GetDisplayText()}\" because it was not found");
                return;
            }

            // Removal only detaches the track from the board.
            DestinationBoard.RemovePCBObject(track);

            HasModifications = true;

            LogWithCallback(changes, true, ErrorCodes.Success, $"\"{changes.GetDisplayText()}\" removed");
        }
        protected override void HandleUpdateObject(ICMP_ObjectDifference changes, object parentObject = null)
        {
            IPCB_Track track = FindTrackByHandle(changes.GetHandle(), parentObject);
            if (track == null)
            {
                LogWithCallback(changes, false, ErrorCodes.TargetNotFound, $"Cannot update \"{changes.GetDisplayText()}\" because it was not found");
                return;
            }

            // Only the differing properties are applied, so unchanged fields of the track stay as
            // they are.
            var propertyValues = DiffHelper.ConvertToPropertyValues(DiffHelper.EnumeratePropertyDifferences(changes)).ToList();

            if (propertyValues.Any() && !SetTrackProperties(changes, track, propertyValues))
            {
                LogWithCallback(changes, false, ErrorCodes.UnknownError, $"Cannot update \"{changes.GetDisplayText()}\"");
                return;
            }

            HasModifications = true;

            LogWithCallback(changes, true, ErrorCodes.Success, $"\"{changes.GetDisplayText()}\" updated");
        }

        /// <summary>
        /// The start point is set as X1 then Y1, for use as a two-argument location callback.
        /// </summary>
        void SetStart(IPCB_Track track, int x, int y)
        {
            track.SetState_X1(x);
            track.SetState_Y1(y);
        }

        /// <summary>
        /// The end point counterpart of SetStart, writing X2 and Y2.
        /// </summary>
        void SetEnd(IPCB_Track track, int x, int y)
        {
            track.SetState_X2(x);
            track.SetState_Y2(y);
        }

        /// <summary>
        /// Base properties are applied first and count as one applied change. The track-specific
        /// names are then dispatched. For example, base properties applied plus Width gives a count
        /// of 2 and a result of true. EndModify sits in a finally block, so the modify bracket is
        /// closed even when a setter throws.
        /// </summary>
        bool SetTrackProperties(ICMP_ObjectDifference changes, IPCB_Track track, IEnumerable<ICMP_PropertyValue> propertyValues)
        {
            if (!propertyValues.Any())
            {
                return false;
            }

            track.BeginModify();
            try
            {
                int countApplied = SetBaseProperties(changes, track, propertyValues) ? 1 : 0;
                foreach (var propVal in propertyValues)
                {
                    switch (propVal.GetName())
                    {
                        case "Width":
                            if (SetCoordValue(changes, propVal, new System.Action<int>((int value) => { track.SetState_Width(value); })))
                                ++countApplied;
                            break;
                        // Start and End each arrive as one location property whose two coordinates
                        // are given to the callback.
                        case "Start":
                            if (SetLocation(changes, propVal, new System.Action<int, int>((int x, int y) => { SetStart(track, x, y); })))
                                ++countApplied;
                            break;
                        case "End":
                            if (SetLocation(changes, propVal, new System.Action<int, int>((int x, int y) => { SetEnd(track, x, y); })))
                                ++countApplied;
                            break;
                        // The names from here down to the default case are recognized but not
                        // applied, and they are not reported as NotImplemented.
                        case "Layer":
                            break;
                        case "Net":
                            // Note: we don't use PROP_NET, to prevent modifying net when changing another property like width
                            break;
                        case "UniqueId":
                            break;
                        case "UnionIndex":
                            break;
                        case "IsTearDrop":
                            break;

                        case "Expansion.SolderMask.Mode":
                            break;
                        case "Expansion.SolderMask":
                            break;
                        case "Expansion.PasteMask.Mode":
                            break;
                        case "Expansion.PasteMask":
                            break;
                        case "IsKeepOut":
                            break;
                        case "IsKeepOutForTrack":
                            break;
                        case "IsKeepOutForTHPad":
                            break;
                        case "IsKeepOutForCopper":
                            break;
                        case "IsKeepOutForSMDPad":
                            break;
                        case "IsKeepOutForVia":
                            break;
                        // An unknown property is logged as not implemented, and the remaining
                        // properties are still applied.
                        default:
                            LogWithCallback(changes, false, ErrorCodes.NotImplemented, $"Applier for property \"{propVal.GetName()}\" of \"{changes.GetDisplayText()}\" not implemented");
                            break;
                    }
                }

                return countApplied > 0;
            }
            finally
            {
                track.EndModify();
            }
        }
    }
}
