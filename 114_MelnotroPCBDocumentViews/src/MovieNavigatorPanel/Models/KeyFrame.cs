using Melnotro.Dxp.Classes.Wpf;
using RT_PCB3DMovieMakerInterface;

namespace Melnotro.PCB.DocumentViews.MovieNavigatorPanel.Models
{
    /// <summary>A key frame of a 3D movie: the host's key frame and its place in the movie.</summary>
    public sealed class KeyFrame : NotifyPropertyChangedBase
    {
        public KeyFrame(IPCB_3DKeyFrame pcb3DKeyFrame, int position)
        {
            Pcb3DKeyFrame = pcb3DKeyFrame;
            Position = position;
        }

        public IPCB_3DKeyFrame Pcb3DKeyFrame { get; }

        public int Position { get; }

        public override string ToString() => $"KeyFrame({Position})";
    }
}
