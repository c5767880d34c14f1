/*
 * STEP model reference with a name, offsets and rotations, plus unnamed ints and doubles. All
 * values are set after construction through public setters.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData;

public class StepFile : BaseObject
{
    public StepFile() { }

    public string Name { get; set; }

    public int UnkIntX { get; set; }

    public int UnkIntY { get; set; }

    public int UnkIntZ { get; set; }

    public double UnkDoubleX { get; set; }

    public double UnkDoubleY { get; set; }

    public double UnkDoubleZ { get; set; }

    public int UnkInt { get; set; }

    public double OffsetX { get; set; }

    public double OffsetY { get; set; }

    public double OffsetZ { get; set; }

    public double RotationX { get; set; }

    public double RotationY { get; set; }

    public double RotationZ { get; set; }
}
