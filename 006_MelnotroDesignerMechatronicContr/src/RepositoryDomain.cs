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
}
