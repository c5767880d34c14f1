/*
 * Supporting types for a polygon clipper: a tree that owns every output polygon node, a comparer
 * that orders intersection nodes, and small linked records for local minima, scanbeams, maxima,
 * output points and joins.
 */
using System;
using System.Collections.Generic;

namespace ClipperLib
{
  #region PolyTree & PolyNode classes

  public class PolyTree : PolyNode
  {
    /// <summary>
    /// Holds every node in the tree, while m_Childs holds only the top-level ones.
    /// </summary>
    internal List<PolyNode> m_AllPolys = new List<PolyNode>();

    public void Clear()
    {
      // Entries are set to null before the list is cleared, which drops each reference held here.
      for (int i = 0; i < m_AllPolys.Count; i++)
        m_AllPolys[i] = null;
      m_AllPolys.Clear();
      m_Childs.Clear();
    }

    public PolyNode GetFirst()
    {
      if (m_Childs.Count > 0)
        return m_Childs[0];
      else
        return null;
    }

    public int Total
    {
      get
      {
        int result = m_AllPolys.Count;
        //with negative offsets, ignore the hidden outer polygon ...
        if (result > 0 && m_Childs[0] != m_AllPolys[0]) result--;
        return result;
      }
    }
  }
  #endregion

  public class IntersectNode
  {
    internal TEdge Edge1;
    internal TEdge Edge2;
    internal IntPoint Pt;
  }

  public class MyIntersectNodeSort : IComparer<IntersectNode>
  {
    public int Compare(IntersectNode node1, IntersectNode node2)
    {
      // Larger Y sorts first: with node1.Y = 5 and node2.Y = 10, i = 5 gives 1, so node1 is placed
      // after node2.
      Int64 i = node2.Pt.Y - node1.Pt.Y;
      if (i > 0) return 1;
      else if (i < 0) return -1;
      else return 0;
    }
  }

  internal class LocalMinima
  {
    internal Int64 Y;
    internal TEdge LeftBound;
    internal TEdge RightBound;
    /// <summary>
    /// Minima are chained through Next in a singly linked list.
    /// </summary>
    internal LocalMinima Next;
  }

  internal class Scanbeam
  {
    internal Int64 Y;
    internal Scanbeam Next;
  }

  internal class Maxima
  {
    internal Int64 X;
    internal Maxima Next;
    /// <summary>
    /// Unlike the other records, maxima are linked in both directions.
    /// </summary>
    internal Maxima Prev;
  }

  internal class OutPt
  {
    internal int Idx;
    internal IntPoint Pt;
    internal OutPt Next;
    internal OutPt Prev;
  }

  internal class Join
  {
    internal OutPt OutPt1;
    internal OutPt OutPt2;
    /// <summary>
    /// Pairs two output points with an offset point.
    /// </summary>
    internal IntPoint OffPt;
  }
}
