/*
 * Chains line segments, each a TrackInfo with endpoints P1 and P2, into connected paths.
 * GenerateTrackPaths sorts the tracks, drops consecutive identical ones and builds a dictionary
 * from each endpoint to the tracks touching it, with every track listed under both of its ends. It
 * then repeatedly takes a start track and extends it backward from P1 and forward from P2. That
 * dictionary is the shared state: every helper that hands out a track removes it from the lists at
 * both of its ends, so a track is not handed out twice. Points are matched by exact equality, so
 * ends that differ only slightly do not join.
 */
using System.Windows;
using System.Linq;
using System.Collections.Generic;
using Melnotro.Melmedex.Exporter.Types;
using DXP;

namespace Melnotro.Melmedex.Exporter
{
    static class PathUtils
    {
        public static void RemoveTrackFromDict(TrackInfo track, Dictionary<Point, List<TrackInfo>> tracksDict)
        { 
            List<TrackInfo> tracks;

            if(tracksDict.TryGetValue(track.P1, out tracks))
                tracks.Remove(track);

            if(tracksDict.TryGetValue(track.P2, out tracks))
                tracks.Remove(track);
        }

        public static TrackInfo GetAndRemoveStartTrack(Dictionary<Point, List<TrackInfo>> tracksDict)
        {
            TrackInfo startTrack = null;

            foreach (var tracks in tracksDict.Values)
            {
                // Keys whose lists have been emptied stay in the dictionary, so empty lists are
                // skipped; the start is the first track in the first non-empty list the
                // enumeration reaches.
                startTrack = tracks.FirstOrDefault();

                if(startTrack != null)
                {
                    RemoveTrackFromDict(startTrack, tracksDict);
                    break;
                }
            }

            return startTrack;
        }

        public static TrackInfo GetAndRemoveTrackAtPoint(Point point, Dictionary<Point, List<TrackInfo>> tracksDict)
        {
            List<TrackInfo> tracks;
            if(tracksDict.TryGetValue(point, out tracks))
            {
                var track = tracks.FirstOrDefault();

                if(track != null)
                {
                    RemoveTrackFromDict(track, tracksDict);
                    return track;
                }
            }

            return null;
        }
        public static Point GetTrackOppositeEnd(Point point, TrackInfo track)
        {
            // If point matches neither end, P1 is returned.
            return track.P1 == point ? track.P2 : track.P1;
        }

        public static Point GetTracksCommonPoint(TrackInfo track1, TrackInfo track2)
        {
            if (track1.P1 == track2.P1 || track1.P1 == track2.P2)
                return track1.P1;
            else if (track1.P2 == track2.P1 || track1.P2 == track2.P2)
                return track1.P2;

            // When the tracks share no endpoint, the result is the default Point (0,0).
            return new Point();
        }
        public static List<TrackInfo> CollectTracks(Point startPoint, Dictionary<Point, List<TrackInfo>> tracksDict, bool reverse)
        { 
            List<TrackInfo> tracksList = new List<TrackInfo>();
            TrackInfo track;

            // Walks from point to point, each time taking the first remaining track at the current
            // point and moving to its other end, until no track is left there; at a branch the
            // other tracks stay for later paths.
            while ((track = GetAndRemoveTrackAtPoint(startPoint, tracksDict)) != null)
            {
                tracksList.Add(track);
                startPoint = GetTrackOppositeEnd(startPoint, track);
            }

            // Reversing the backward walk makes it run from its far end toward the start track, so
            // it can be put in front of that track.
            if (reverse)
                tracksList.Reverse();

            return tracksList;
        }

        public static List<List<TrackInfo>> GenerateTrackPaths(IEnumerable<TrackInfo> inputTracks)
        { 
            List<TrackInfo> tracksList = inputTracks.ToList();
            // sort tracks
            tracksList.Sort((t1, t2) =>
            {
                int compRes = t1.P1.X.CompareTo(t2.P1.X);
                if (compRes != 0)
                    return compRes;

                compRes = t1.P1.Y.CompareTo(t2.P1.Y);
                if (compRes != 0)
                    return compRes;

                compRes = t1.P2.X.CompareTo(t2.P2.X);
                if (compRes != 0)
                    return compRes;

                compRes = t1.P2.Y.CompareTo(t2.P2.Y);

                return compRes;
            });

            Dictionary<Point, List<TrackInfo>> tracksDict = new Dictionary<Point, List<TrackInfo>>();

            TrackInfo prevTrack = null;
            // filter duplicated tracks
            foreach (var track in tracksList)
            {
                // Only tracks whose P1 and P2 both match the previous sorted track are dropped; a
                // copy with P1 and P2 swapped sorts elsewhere and is kept.
                if (prevTrack == null || prevTrack.P1 != track.P1 || prevTrack.P2 != track.P2)
                {
                    List<TrackInfo> trackConnections;

                    if(!tracksDict.TryGetValue(track.P1, out trackConnections))
                    {
                        trackConnections = new List<TrackInfo>();
                        tracksDict.Add(track.P1, trackConnections);
                    }

                    trackConnections.Add(track);

                    if(!tracksDict.TryGetValue(track.P2, out trackConnections))
                    { 
                        trackConnections = new List<TrackInfo>();
                        tracksDict.Add(track.P2, trackConnections);
                    }

                    trackConnections.Add(track);
                }

                prevTrack = track;
            }

            // process paths
            List<List<TrackInfo>> trackPaths = new List<List<TrackInfo>>();

            var startTrack = GetAndRemoveStartTrack(tracksDict);

            while (startTrack != null)
            {
                var trackPath = new List<TrackInfo>();
                trackPaths.Add(trackPath);

                // For tracks A (0,0)-(1,0), B (1,0)-(2,0) and C (2,0)-(3,0) with B as start, the
                // backward walk from (1,0) takes A, the forward walk from (2,0) takes C, and the
                // path is A, B, C. Each track keeps its own P1 and P2 order.
                var backwardTracks = CollectTracks(startTrack.P1, tracksDict, true);
                var forwardTracks = CollectTracks(startTrack.P2, tracksDict, false);

                trackPath.AddRange(backwardTracks);
                trackPath.Add(startTrack);
                trackPath.AddRange(forwardTracks);

                startTrack = GetAndRemoveStartTrack(tracksDict);
            }

            return trackPaths;
        }
    }
}
