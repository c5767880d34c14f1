namespace Melnotro.Designer.Mechatronic.Contracts;

[Flags]
public enum RepositoryDomain
{
    Ecad = 1,
    Mcad = 2
}
