/*
 * Shared color and name-suffix constants for serialized PCB views. The base color is almost
 * transparent at alpha 50 of 255, while the change and board-shape colors use alpha 200.
 * Color.FromArgb keeps the RGB of each named color and replaces only its alpha.
 */
using System.Drawing;

namespace TeldeZa.Pcb.Serialization
{
    /// <summary><inheritdoc/></summary>
    internal static class Consts
    //--------------------------------------------------------------------------------------------
    {
        public static readonly Color BaseColor = Color.FromArgb(50, Color.LightGray);
        public static readonly Color AddedColor = Color.FromArgb(200, Color.LightGreen);
        public static readonly Color RemovedColor = Color.FromArgb(200, Color.LightSalmon);
        public static readonly Color UpdatedBaseColor = Color.FromArgb(200, Color.Khaki);
        public static readonly Color UpdatedTargetColor = Color.FromArgb(200, Color.DarkOrange);
        public static readonly Color BoardShapeColor = Color.FromArgb(200, Color.Brown);

        public static readonly string AddedSuffix = "Added";
        public static readonly string RemovedSuffix = "Removed";
        public static readonly string UpdatedBaseSuffix = "ModifiedBase";
        public static readonly string UpdatedTargetSuffix = "ModifiedTarget";
    }
}
