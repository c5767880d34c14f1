/*
 * Gives a named list of points that adds nothing beyond List.
 */
namespace SimView;

using System.Collections.Generic;


internal class TPointList : List<TDoublePoint>
{
    public TPointList() : base()
    {
    }
}
