/*
 * Reports one parameter that appears with different kinds across its owners. The location in the
 * message is the first owner's descriptor. The differing kinds are turned into display strings
 * through cParameterKindStrings and formatted by GetMultipleValuesString.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.SignalCreator.Model;
using static RT_Workspace.Consts;

namespace Melnotro.Sch.Validation.Violations.Parameters
{
    public class SameParameterWithDifferentTypes : ParametersViolationBase
    {
        private readonly IReadOnlyList<RT_Workspace.TParameterKind> differentTypes;

        public SameParameterWithDifferentTypes(
            RT_Workspace.TErrorKind errorKind,
            IReadOnlyList<(Parameter Parameter, CoreObject ParentObject)> parameters,
            IReadOnlyList<RT_Workspace.TParameterKind> differentTypes)
            : base(errorKind, parameters)
        {
            this.differentTypes = differentTypes;
        }

        public override string Description()
        {
            // Only the first entry's owner is described, even when Parameters holds entries from
            // several owners.
            string locationDescriptor = ObjectsDescriptorsUtils.GetObjectDescriptor(Parameters[0].ParentObject, true);
            // The kinds keep their given order when they are turned into text, so the listed
            // strings follow the order of differentTypes.
            string differentTypesString = GetMultipleValuesString(differentTypes
                                                                      .Select((diffType) => cParameterKindStrings[diffType])
                                                                      .ToList());
            return $"Same parameter contains different types {locationDescriptor} {differentTypesString}";
        }
    }
}
