/*
 * Lists the film placement choices: absolute origin, relative origin or centre.
 */
namespace Melnotro.PCB.Dialogs.FabricationDialog.Models
{
    public enum PositionOnFilm
    {
        AbsOrigin,
        RelativeOrigin,
        Center
    }
}
