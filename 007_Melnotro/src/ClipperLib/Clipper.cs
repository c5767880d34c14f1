namespace ClipperLib {
    /// <summary>
    /// Enum members get implicit values from zero in declaration order, so reordering them changes
    /// their numbers.
    /// </summary>
    internal enum Direction { dRightToLeft, dLeftToRight };
    internal enum EdgeSide { esLeft, esRight };

    public enum JoinType { jtSquare, jtRound, jtMiter };
    public enum EndType { etClosedPolygon, etClosedLine, etOpenButt, etOpenSquare, etOpenRound };

    public enum ClipType { ctIntersection, ctUnion, ctDifference, ctXor };
    public enum PolyType { ptSubject, ptClip };
    //By far the most widely used winding rules for polygon filling are EvenOdd & NonZero (GDI, GDI+, XLib, OpenGL, Cairo, AGG, Quartz, SVG, Gr32)
    //Others rules include Positive, Negative and ABS_GTR_EQ_TWO (only in OpenGL)
    //see http://glprogramming.com/red/chapter11.html
    public enum PolyFillType { pftEvenOdd, pftNonZero, pftPositive, pftNegative };
}
