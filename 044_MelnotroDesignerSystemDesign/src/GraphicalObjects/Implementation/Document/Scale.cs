// A drawing document's scale (drawn length to real length, as 1:1), which no file of the tree held: written from its
// callers.
namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document
{
    public struct Scale
    {
        public Scale(double drawn, double real)
        {
            Drawn = drawn;
            Real = real;
        }

        public double Drawn { get; }

        public double Real { get; }

        public override string ToString() => $"{Drawn}:{Real}";
    }
}
