/*
 * Narrows an imported section state's position into a single-precision SharpDX vector, copying X,
 * Y and Z.
 */
using SharpDX;

namespace CSharpPlugin
{
    public class CutPositionState
    {
        public CutPositionState(ViewerCallback.ImportedSectionState state)
        {
            Position = new Vector3((float)state.Position.X, (float)state.Position.Y, (float)state.Position.Z);
        }

        public Vector3 Position { get; set; }
    }
}
