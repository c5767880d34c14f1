using System;
using System.Collections;
using System.Collections.Generic;

// Stand-in for OccProxy.GeomCurveList (part 267): the curves a projection gives.
namespace OccProxy
{
    public class GeomCurveList : IEnumerable<OCCGeomCurve>, IDisposable
    {
        private readonly List<OCCGeomCurve> curves = new List<OCCGeomCurve>();

        public IEnumerator<OCCGeomCurve> GetEnumerator() => curves.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public void Dispose()
        {
            curves.Clear();
        }
    }
}
