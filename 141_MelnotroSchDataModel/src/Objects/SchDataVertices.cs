/*
 * Stores an ordered list of points addressed by 1-based index. Setting an index past the end pads
 * with zero points, and reading past the end returns a zero point. Points are written through a
 * serializer with the first 50 under X/Y keys and the rest under EX/EY keys with their own count.
 */
using System.Collections.Generic;
using RT_SchDataModel;
using Math = System.Math;
using rt_basic;
using Melnotro.Sch.DataModel.Utils;

namespace Melnotro.Sch.DataModel.Objects;

public class SchDataVertices : ISchDataVertices
{
    /// <summary>
    /// Replaces the content with the source's points 1 through its Count, in order.
    /// </summary>
    public void Assign(ISchDataVertices source)
    {
        list.Clear();
        for (int i = 1; i <= source.Count(); i++)
        {
            list.Add(source.GetLocation(i));
        }
    }

    public void Clear() => list.Clear();

    public int Count() => list.Count;

    public TLocation GetLocation(int index)
    {
        // Reading past the end yields (0,0) rather than failing; with 3 points, GetLocation(5)
        // returns (0,0).
        if (index > list.Count)
        {
            return new TLocation
            {
                X = 0,
                Y = 0
            };
        }
        return list[index - 1];
    }

    public void Insert(int index, TLocation location)
    {
        // Pads so the new point can land at position index: on an empty list, Insert(3, p) adds
        // two zero points and p becomes point 3.
        ResizeListUp(index - 1);
        list.Insert(index - 1, location);
    }

    public void Remove(int index)
    {
        // Indices past the end are ignored.
        if (index <= list.Count)
        {
            list.RemoveAt(index - 1);
        }
    }

    public void SetLocation(int index, TLocation location)
    {
        // Grows to at least index points first; with 2 points, SetLocation(5, p) adds zero points
        // 3 and 4 and makes p point 5.
        ResizeListUp(index);
        list[index - 1] = location;
    }

    public void SetCount(int value)
    {
        // Grows with zero points or trims from the end; a negative value empties the list.
        ResizeListUp(value);
        ResizeListDown(value);
    }

    public void ExportToFile(ISchDataSerializer serializer)
    {
        // With 53 points this writes LocationCount 50 and X1..Y50, then EXTRALOCATIONCOUNT 3 and
        // EX51..EY53; the extra points keep numbering from 51.
        int locationCount = Math.Min(Count(), 50);
        serializer.Export_ShortInt(locationCount, "LocationCount");
        for (int i = 1; i <= locationCount; i++)
        {
            string pointNumber = i.ToString();
            TLocation location = GetLocation(i);
            serializer.Export_Coord(location.X, "X" + pointNumber);
            serializer.Export_Coord(location.Y, "Y" + pointNumber);
        }
        if (locationCount == Count())
        {
            return;
        }
        serializer.Export_ShortInt(Count() - locationCount, "EXTRALOCATIONCOUNT");
        for (int j = locationCount + 1; j <= Count(); j++)
        {
            string pointNumber = j.ToString();
            TLocation location = GetLocation(j);
            serializer.Export_Coord(location.X, "EX" + pointNumber);
            serializer.Export_Coord(location.Y, "EY" + pointNumber);
        }
    }

    public void ImportFromFile(ISchDataSerializer serializer, bool includeExLocations)
    {
        Clear();
        int locationCount = 0;
        serializer.Import_ShortInt(ref locationCount, "LocationCount");
        int extraLocationCount = 0;
        // The extra count is read only when requested; otherwise only the first block is loaded.
        if (includeExLocations)
        {
            serializer.Import_ShortInt(ref extraLocationCount, "EXTRALOCATIONCOUNT");
        }
        // Sizing up front lets the loops below set each point by index.
        SetCount(locationCount + extraLocationCount);
        for (int i = 1; i <= locationCount; i++)
        {
            string pointNumber = i.ToString();
            TLocation location;
            location.X = 0;
            location.Y = 0;
            serializer.Import_Coord(ref location.X, "X" + pointNumber);
            serializer.Import_Coord(ref location.Y, "Y" + pointNumber);
            SetLocation(i, location);
        }
        if (!includeExLocations)
        {
            return;
        }
        for (int j = locationCount + 1; j <= locationCount + extraLocationCount; j++)
        {
            string pointNumber = j.ToString();
            TLocation location;
            location.X = 0;
            location.Y = 0;
            serializer.Import_Coord(ref location.X, "EX" + pointNumber);
            serializer.Import_Coord(ref location.Y, "EY" + pointNumber);
            SetLocation(j, location);
        }
    }

    public void CopyFrom(ISchDataVertices source, int startIndex, int count)
    {
        Clear();
        // Copies the inclusive range startIndex..startIndex+count-1, clipped to the source: with
        // 10 source points, start 8 and count 5 copy points 8 to 10.
        int lastIndex = Math.Min(source.Count(), startIndex + count - 1);
        for (int i = startIndex; i <= lastIndex; i++)
        {
            list.Add(source.GetLocation(i));
        }
    }

    private void ResizeListUp(int count)
    {
        // Capacity is raised once before padding so the Add loop does not reallocate repeatedly.
        if (list.Capacity < count)
        {
            list.Capacity = count;
        }
        while (count > list.Count)
        {
            list.Add(new TLocation
            {
                X = 0,
                Y = 0
            });
        }
    }

    private void ResizeListDown(int count)
    {
        count = Math.Max(0, count);
        while (count < list.Count)
        {
            list.RemoveAt(list.Count - 1);
        }
    }

    public void Add(TLocation location)
    {
        list.Add(location);
    }

    public void Reverse()
    {
        list.Reverse();
    }

    private readonly List<TLocation> list = new List<TLocation>();
}
