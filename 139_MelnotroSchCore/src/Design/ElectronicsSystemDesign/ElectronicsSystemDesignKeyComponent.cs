/*
 * Builds a key component from its engine data: the family description, the pin functions copied
 * into a multimap and the pin symbolic names copied into a dictionary, both exposed only through
 * read-only interfaces.
 */
using Melnotro.Sch.Base.Collections;
using Melnotro.Sch.Base.Collections.Interfaces;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.DataModel.EngineObjects.Data.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Layer2Base.Design;
using System.Collections.Generic;

namespace Melnotro.Sch.Core.Design.ElectronicsSystemDesign
{
    public class ElectronicsSystemDesignKeyComponent : IdentifiableObject
    {
        public string FamilyDescription { get; }
        public IReadOnlyMultiMap<string, string> PinFunctions { get; }
        public IReadOnlyDictionary<string, string> PinSymbolicNames { get; }

        public ElectronicsSystemDesignKeyComponent(Layer2Id id, ISchDataKeyComponent schData) : base(id)
        {
            FamilyDescription = schData.FamilyDescription;
            var pinFunctions = new MultiMap<string, string>();
            // A null source leaves the map empty; each entry's values are appended under its key,
            // so one pin can carry several functions.
            schData.PinFunctions?.ForEach(function => pinFunctions.AddRange(function.Key, function.Value));
            PinFunctions = pinFunctions;
            var pinSymbolicNames = new Dictionary<string, string>();
            // Dictionary.Add throws if the source yields the same pin name twice.
            schData.PinSymbolicNames?.ForEach(symbolicName => pinSymbolicNames.Add(symbolicName.Key, symbolicName.Value));
            PinSymbolicNames = pinSymbolicNames;

        }
    }
}
