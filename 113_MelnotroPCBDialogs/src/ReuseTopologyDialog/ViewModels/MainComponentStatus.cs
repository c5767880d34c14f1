/*
 * Three-way component status; Empty, as the first member, is the default value 0.
 */
namespace Melnotro.PCB.Dialogs.ReuseTopologyDialog.ViewModels
{
    public enum MainComponentStatus
    {
        Empty,
        Main,
        NonMain
    }
}
