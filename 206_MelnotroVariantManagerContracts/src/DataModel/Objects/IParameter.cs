/*
 * A parameter's name and value, with flags for system use, variability and variation, its type,
 * and a set of entity values in which no value repeats.
 */
using System.Collections.Generic;
using Melnotro.VariantManager.Contracts.DataModel.Enums;

namespace Melnotro.VariantManager.Contracts.DataModel.Objects
{
    public interface IParameter
    {
        string Name { get; }

        string Value { get; }

        bool IsSystemParameter { get; }

        bool CanBeVaried { get; }

        bool IsVaried { get; }

        VariantParameterType Type { get; }

        HashSet<string> AvailableEntityValues { get; }
    }
}
