/*
 * An extra parameter definition with an id alias, a name alias and a SolutionIdx.
 */
namespace Melnotro.BOM.PartExtraData
{
    public interface IParameterAliasInfo
    {
        IPartExtraParameterDefinition Definition { get; }
        string IdAlias { get; }
        string NameAlias { get; }
        int SolutionIdx { get; }
    }
}
