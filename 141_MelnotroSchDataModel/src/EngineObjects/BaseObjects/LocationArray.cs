/*
 * Holds an ordered list of points over an ISchDataVertices store, using 1-based positions. It
 * keeps its own count, locationCount, which can differ from the store's size. Methods that change
 * the count update locationCount next to the store call, and the Synchronize methods copy the
 * count in either direction. The object serves as its own enumerator, and the comparison and
 * reverse helpers read points by position through GetLocation.
 */
using Melnotro.Sch.DataModel.Objects;
using rt_basic;
using RT_SchDataModel;
using SCHInterfaces;
using System.Collections;
using System.Text;

namespace Melnotro.Sch.DataModel.EngineObjects.BaseObjects;

public class LocationArray : ILocationArray, System.Collections.IEnumerable, System.Collections.IEnumerator
{
    private int enumeratorIndex;
    private readonly ISchDataVertices locations;
    /// <summary>
    /// Logical number of points; loops and enumeration stop here, not at the store's size.
    /// </summary>
    private int locationCount;

    /// <summary>
    /// Конструктор.
    /// </summary>
    public LocationArray() : this(new SchDataVertices())
    {
    }

    public LocationArray(ISchDataVertices locations)
    {
        this.locations = locations;
        // Passing true only zeroes locationCount, so points already in a supplied store stay there
        // until the count is synchronized.
        this.SetState_Default(true);
    }

    /// <summary>
    /// Получение количества точек.
    /// </summary>
    /// <returns> - количество точек</returns>
    public int GetLocationCount() => locationCount;

    /// <summary>
    /// Получение точки в переданной позиции.
    /// </summary>
    /// <param name="index"> - индекс</param>
    /// <returns> - точка</returns>
    public TLocation GetLocation(int index) => locations.GetLocation(index);

    public void SetLocationCount(int value) => locationCount = value;

    /// <summary>
    /// Копирование текущего массива точек в переданный.
    /// </summary>
    /// <param name="array"> - массив точек</param>
    public void CopyTo(ILocationArray array)
    {
        array.SetLocationCount(locationCount);
        array.AssignLocations(locations);
    }

    public void AssignLocations(ISchDataVertices locations)
    {
        this.locations.Assign(locations);
    }

    /// <summary>
    /// Реверс массивы точек.
    /// </summary>
    public void ReverseLocationArrray()
    {
        // Swaps position i with position count - i + 1 up to the middle. With 5 points it swaps 1
        // with 5 and 2 with 4, and leaves 3 in place.
        for (var i = 1; i <= locationCount / 2; i++)
        {
            var locationTemp = GetLocation(i);
            SetLocation(i, GetLocation(locationCount - i + 1));
            SetLocation(locationCount - i + 1, locationTemp);
        }
    }

    /// <summary>
    /// Проверка, что текущий массив точек совпадает с переданным.
    /// </summary>
    /// <param name="p"> - массив точек</param>
    public bool SameAs(ILocationArray p)
    {
        if (locationCount != p.GetLocationCount())
        {
            return false;
        }

        for (var i = 1; i <= locationCount; i++)
        {
            if (GetLocation(i).X != p.GetLocation(i).X)
            {
                return false;
            }

            if (GetLocation(i).Y != p.GetLocation(i).Y)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Проверка, что текущий массив точек совпадает с переданным в обратном порядке.
    /// </summary>
    /// <param name="p"> - массив точек</param>
    public bool ReverseSameAs(ILocationArray p)
    {
        if (locationCount != p.GetLocationCount())
        {
            return false;
        }

        // Point i is compared with point count - i + 1 of p. With 3 points: 1 with 3, 2 with 2,
        // and 3 with 1.
        for (var i = 1; i <= locationCount; i++)
        {
            if (GetLocation(i).X != p.GetLocation(locationCount - i + 1).X)
            {
                return false;
            }

            if (GetLocation(i).Y != p.GetLocation(locationCount - i + 1).Y)
            {
                return false;
            }
        }

        return true;
    }

    public void SynchronizeLocationCountFromInner()
    {
        locationCount = locations.Count();
    }

    public void SynchronizeLocationCountToInner()
    {
        locations.SetCount(locationCount);
    }

    public void InsertLocation(int index, TLocation location)
    {
        locations.Insert(index, location);
        locationCount++;
    }

    public void SetLocation(int index, TLocation value)
    {
        locations.SetLocation(index, value);
    }

    public void AddLocation(TLocation location)
    {
        // The count is raised first so the new point lands at the next 1-based position. With 2
        // points, it goes to position 3.
        locationCount++;
        locations.SetLocation(locationCount, location);
    }

    public void RemoveLocation(int index)
    {
        locations.Remove(index);
        locationCount--;
    }

    public void CopyTo(LocationArray dstArray)
    {
        // Writes the target's fields directly rather than through its interface methods.
        dstArray.locationCount = locationCount;
        dstArray.locations.Assign(locations);
    }

    public void SetState_Default(bool isNewObject = false)
    {
        locationCount = 0;
        // New objects keep the store's contents; a reset also clears the store.
        if (!isNewObject)
        {
            locations.Clear();
        }
    }

    public void AddLocation(int x, int y)
    {
        AddLocation(new TLocation
        {
            X = x,
            Y = y
        });
    }

    #region IEnumerable Members

    /// <summary>
    /// Returns this same instance after resetting the shared index. Two loops over one
    /// LocationArray at the same time therefore share one position.
    /// </summary>
    public IEnumerator GetEnumerator()
    {
        Reset();
        return this;
    }

    public bool MoveNext()
    {
        // The index starts at 0 and is raised before the check, so the first Current is point 1
        // and the last is point locationCount.
        enumeratorIndex++;
        return enumeratorIndex <= locationCount;
    }

    public void Reset()
    {
        enumeratorIndex = 0;
    }

    public object Current => locations.GetLocation(enumeratorIndex);

    #endregion

    public override string ToString()
    {
        // Only the point entries end with a newline, so the first point is appended on the
        // header's own line. For example: "Count: 2 1, 2;" followed by " 3, 4;".
        var resBuilder = new StringBuilder($"Count: {locationCount}");

        for (var i = 0; i < locationCount; i++)
        {
            var location = GetLocation(i + 1);
            resBuilder.AppendLine($" {location.X}, {location.Y};");
        }

        return resBuilder.ToString();
    }
}
