/*
 * Describes one stackup template: its Uri, category and display name, plus default, printed and
 * single-layer flags.
 */
using System;
using Melnotro.LayerStackManager.DataModel.Documents;

namespace Melnotro.LayerStackManager
{
    public interface IStackupTemplate
    {
        Uri Uri { get; }

        string Category { get; }

        string DisplayName { get; }

        bool IsDefault { get; }

        bool IsPrinted { get; }

        bool IsSingleLayer { get; }
    }
}
