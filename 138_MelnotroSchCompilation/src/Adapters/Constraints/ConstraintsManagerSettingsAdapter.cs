/*
 * Exposes the constraints manager's unit-system setting by passing each read and write straight to
 * the constraints data editor given at construction, with no caching and no change callback of its
 * own.
 */
using Melnotro.Sch.Core.Constraints.Interfaces;
using RT_SchConstraintsManager;

namespace Melnotro.Sch.Compilation.Adapters.Constraints
{
    internal class ConstraintsManagerSettingsAdapter : ISchConstraintsManagerSettings
    {
        private readonly IConstraintsDataEditor constraintsDataEditor;

        public ConstraintsManagerSettingsAdapter(IConstraintsDataEditor constraintsDataEditor)
        {
            this.constraintsDataEditor = constraintsDataEditor;
        }

        public string GetUnitSystem()
        {
            return constraintsDataEditor.GetUnitSystem();
        }

        public void SetUnitSystem(string unitSystem)
        {
            constraintsDataEditor.SetUnitSystem(unitSystem);
        }
    }
}
