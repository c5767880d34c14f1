/*
 * Holds one bend line of the board: two end points, a radius, an angle and a fold index, with no
 * behaviour.
 */
using CSharpPlugin.PCBLoad.Board;

namespace CSharpPlugin.PCBLoad.Board.Items
{
    //класс описывает линии сгиба
    public class BoardBendingLine
    {
        public BoardPoint From { get; set; }

        public BoardPoint To { get; set; }

        public int Radius { get; set; }

        public double Angle { get; set; }

        public int FoldIndex { get; set; }
    }
}
