/*
 * Reports one parameter that holds different values across its owners. The message names the first
 * owner's object as the location and appends the differing values, formatted by
 * GetMultipleValuesString. ParametersViolationBase supplies the document path and the affected
 * objects.
 */
using System.Collections.Generic;
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.SignalCreator.Model;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Parameters
{
    public class SameParameterWithDifferentValues : ParametersViolationBase
    {
        private readonly IReadOnlyList<string> differentValues;

        public SameParameterWithDifferentValues(
            RT_Workspace.TErrorKind errorKind,
            IReadOnlyList<(Parameter Parameter, CoreObject ParentObject)> parameters,
            IReadOnlyList<string> differentValues)
            : base(errorKind, parameters)
        {
            this.differentValues = differentValues;
        }

        public override string Description()
        {
            // Only the first entry's owner is described, even if later entries belong to other
            // objects.
            string locationDescriptor = ObjectsDescriptorsUtils.GetObjectDescriptor(Parameters[0].ParentObject, true);
            string differentValuesString = GetMultipleValuesString(differentValues);
            return $"Same parameter contains different values {locationDescriptor} {differentValuesString}";
        }
    }
}
