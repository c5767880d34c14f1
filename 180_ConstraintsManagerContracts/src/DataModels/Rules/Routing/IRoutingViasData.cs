/*
 * Routing via rule data: a rule, copyable as IRuleData, that lists via templates and holds a via
 * type with minimum, maximum and preferred bounds for via diameter and hole size. Each template
 * links back to its owning rule and carries its own hole size and diameter range.
 */
using System.Collections.Generic;
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.Undo;

namespace ConstraintsManager.Contracts.DataModels.Rules.Routing;

public interface IRoutingViasTemplateData
{
    /// <summary>
    /// The via style rule that holds the template.
    /// </summary>
    IRuleData Rule { get; }

    string TemplateId { get; }
    string Name { get; }
    string Description { get; }
    string Library { get; }
    bool IsEnabled { get; }
    LengthValue HoleSize { get; }
    LengthValue MinDiameter { get; }
    LengthValue MaxDiameter { get; }
}

public interface IRoutingViasData : IRuleData, ICopyable<IRuleData>
{
    /// <summary>
    /// A read-only list, so callers can enumerate templates in order but cannot change them through
    /// this interface.
    /// </summary>
    IReadOnlyList<IRoutingViasTemplateData> Templates { get; }

    RoutingViaType ViaType { get; }

    LengthValue ViaDiameterMin { get; }
    LengthValue ViaDiameterMax { get; }
    LengthValue ViaDiameterPreferred { get; }

    LengthValue ViaHoleSizeMin { get; }
    LengthValue ViaHoleSizeMax { get; }
    LengthValue ViaHoleSizePreferred { get; }
}
