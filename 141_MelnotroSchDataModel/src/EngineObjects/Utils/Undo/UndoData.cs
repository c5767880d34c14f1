/*
 * Holds the plain data carried by an undo/redo record: the container and position an object held,
 * the before and after objects of a modification, a colour delta and a move offset. Each class has
 * a copy constructor that copies one level deep, so the nested data objects are new instances
 * while the container references inside them are shared.
 */
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.Undo
{
    public class UndoData
    {
        public UndoData()
        {
        }

        /// <summary>
        /// The source and its ModifyData, ColorData and MoveData must all be non-null, because each
        /// nested copy constructor reads from its argument.
        /// </summary>
        public UndoData(UndoData undoData)
        {
            this.LastContainer = undoData.LastContainer;
            this.ContainerPosition = undoData.ContainerPosition;
            this.ModifyData = new ModifyData(undoData.ModifyData);
            this.ColorData = new ColorData(undoData.ColorData);
            this.MoveData = new MoveData(undoData.MoveData);
        }

        /// <summary>
        /// LastContainer and ContainerPosition are filled in for place, delete and replace records
        /// so the object can be put back at the same slot.
        /// </summary>
        public IBasicContainer LastContainer { get; set; }

        public int ContainerPosition { get; set; }

        public ModifyData ModifyData { get; set; } = new ModifyData();

        public ColorData ColorData { get; set; } = new ColorData();

        public MoveData MoveData { get; set; } = new MoveData();
    }

    public class ModifyData
    {
        public ModifyData()
        {
        }

        public ModifyData(ModifyData modifyData)
        {
            this.Before = modifyData.Before;
            this.After = modifyData.After;
        }

        public IBasicContainer Before { get; set; }

        public IBasicContainer After { get; set; }
    }

    public class ColorData
    {
        public ColorData()
        {
        }

        public ColorData(ColorData colorData)
        {
            this.DeltaColor = colorData.DeltaColor;
        }

        public int DeltaColor { get; set; }
    }

    public class MoveData
    {
        public MoveData()
        {
        }

        public MoveData(MoveData moveData)
        {
            this.Dx = moveData.Dx;
            this.Dy = moveData.Dy;
        }

        public int Dx { get; set; }

        public int Dy { get; set; }
    }
}
