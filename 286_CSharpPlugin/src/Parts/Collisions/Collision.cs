using CSharpPlugin.ViewerCallback;

namespace CSharpPlugin.Parts.Collisions
{
    /// <summary>
    /// One side of a collision: a part's component (0: the board itself).
    /// </summary>
    public class CollidedItem
    {
        public int SuperassemblyUID { get; set; }
        public int ComponentUID { get; set; }

        public CollidedItem(ImportedCollidedItem imported)
        {
            SuperassemblyUID = imported.SuperassemblyUID;
            ComponentUID = imported.ComponentUID;
        }
    }

    /// <summary>
    /// Two items of the assembly the 3D viewer found intersecting (Command_CheckCollisions).
    /// </summary>
    public class Collision
    {
        public CollidedItem ItemA { get; set; }
        public CollidedItem ItemB { get; set; }

        public Collision(ImportedCollision imported)
        {
            ItemA = new CollidedItem(imported.ItemA);
            ItemB = new CollidedItem(imported.ItemB);
        }
    }
}
