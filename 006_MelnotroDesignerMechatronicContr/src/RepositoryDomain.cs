/*
 * Repository domains marked with Flags, so values can be combined bitwise.
 */
namespace Melnotro.Designer.Mechatronic.Contracts;

[Flags]
public enum RepositoryDomain
{
    Ecad = 1,
    Mcad = 2,
    Develop,
    Eda,
    Pcb,
    Platform,
    // Another version's name that part 195 reads.
    MyCloud,
}
