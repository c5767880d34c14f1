/*
 * Project kinds. Values 0 to 2 are explicit, and later members count on from there.
 */
namespace Melnotro.Designer.Mechatronic.Contracts;

public enum ProjectType
{
    Other = 0,
    PCB = 1,
    SystemDesign = 2,
    Board,
    MBA,
    MCAD,
}
