/*
 * Wraps an ImpedanceProfileData instance, passing its Id and Name through read-only and returning
 * the Name from ToString.
 */
namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    using Abstractions.DataModel;
    using System;

    public class ImpedanceProfile
    {
        public ImpedanceProfile(ImpedanceProfileData data)
        {
            Data = data;
        }
        public ImpedanceProfileData Data { get; }
        public Guid Id => Data.Id;
        public string Name => Data.Name;

        public override string ToString() => Name;
    }
}
