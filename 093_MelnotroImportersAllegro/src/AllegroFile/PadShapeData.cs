/*
 * Describes one pad shape's geometry and attributes and decides whether two such shapes can be
 * treated as identical. AreTheSame compares scalar fields exactly except rotation, which uses a
 * tolerance, then compares custom outlines as unordered sets of line shape data, caching this
 * object's set on first use.
 */
using RT_PCB;

namespace Melnotro.Importers.Allegro.AllegroFile;

public class PadShapeData
{
    /// <summary>
    /// Rotation tolerance: 10.0 and 10.0000005 count as equal, while 10.0 and 10.00001 do not.
    /// </summary>
    private const double EPS = 1e-6;
    private HashSet<(int, int, int, int, int?, int?, int?)> customShapeObjSet;
    public string          ShapeStr        { get; }
    public TShape          PadShape        { get; set; }
    public int             Width           { get; set; }
    public int             Height          { get; set; }
    public int             Radius          { get; set; }
    public byte            Crnrpct         { get; set; }
    public bool            IsCon2Pln       { get; set; }
    public double          PadRotation     { get; set; }
    public TExtendedHoleType? HoleType     { get; set; }
    public bool CustomShapeForFingerPad    { get; set; }
    public IPCB_Region?    CustomShapeRegion { get; set; }
    public List<TAllegroObj>? CustomShapeObjList { get; set; }

    public PadShapeData(string shapeStr)
    {
        ShapeStr = shapeStr;
    }
    /// <summary>
    /// Returns false for null or when either side has a region, even when comparing an object with
    /// itself; otherwise every listed field must match before the outlines are compared.
    /// </summary>
    public bool AreTheSame(PadShapeData? b)
    {
        if (b == null)
        {
            return false;
        }

        // Do not merge the voids in the copper
        if ((CustomShapeRegion != null) || (b.CustomShapeRegion != null))
        {
            return false;
        }

        if (PadShape == b.PadShape
            && Width == b.Width
            && Height == b.Height
            && Radius == b.Radius
            && Crnrpct == b.Crnrpct
            && IsCon2Pln == b.IsCon2Pln
            && (Math.Abs(PadRotation - b.PadRotation) < EPS)
            && HoleType == b.HoleType
            && CustomShapeForFingerPad == b.CustomShapeForFingerPad)
        {
            return CompareCustomShapeObj(b);
        }
        return false;
    }

    /// <summary>
    /// Both lists null counts as equal and exactly one null as different; otherwise only
    /// TAllegroLine entries are compared, as sets, so order and repeated lines do not matter.
    /// </summary>
    private bool CompareCustomShapeObj(PadShapeData b)
    {
        if (CustomShapeObjList != null && (b.CustomShapeObjList != null))
        {
            HashSet<(int, int, int, int, int?, int?, int?)> tSpettedSet = GetCustomShapeObjSet();
            IEnumerable<(int, int, int, int, int?, int?, int?)> singleRegionSet = b.CustomShapeObjList.OfType<TAllegroLine>().Select(c => c.GetShapeData());
            return tSpettedSet.SetEquals(singleRegionSet);
        }
        return (CustomShapeObjList == null) && (b.CustomShapeObjList == null);
    }

    private HashSet<(int, int, int, int, int?, int?, int?)> GetCustomShapeObjSet()
    {
        // Built once and cached; later changes to CustomShapeObjList or its items do not alter the
        // cached set.
        return customShapeObjSet ?? (customShapeObjSet = CustomShapeObjList == null
                   ? new HashSet<(int, int, int, int, int?, int?, int?)>()
                   : CustomShapeObjList.OfType<TAllegroLine>().Select(c => c.GetShapeData()).DefaultIfEmpty().ToHashSet());
    }
}
