using System.Collections.Generic;

namespace Melnotro.BOM.PartExtraData
{
    /// <summary>
    /// Set of parameter definitions.
    /// </summary>
    public interface IPartExtraParameterDefinitions : IEnumerable<IPartExtraParameterDefinition>
    {
        /// <summary>
        /// Find definition
        /// </summary>
        /// <param name="includingIdAlias">True if method include definition with ID alias for given ID</param>
        IPartExtraParameterDefinition Find(string parameterId, bool includingIdAlias);
        /// <summary>
        /// Get takes no alias flag, unlike Find.
        /// </summary>
        IPartExtraParameterDefinition Get(string parameterId);
        
        IEnumerable<string> Ids { get; }
        
        /// <summary>
        /// Compares with another definition set.
        /// </summary>
        bool IsEqualsTo(IPartExtraParameterDefinitions another);
    }
}
