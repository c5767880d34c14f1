/*
 * Three view kinds, Main, History and Merge, carried by ChangeViewMessage.
 */
namespace Melnotro.PCB.CollaborateMerge.Module.Models;

public enum ViewModelKind
{
    Main = 0,
    History = 1,
    Merge = 2,
}
