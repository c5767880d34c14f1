/*
 * Base for violations about a list of parameters, each paired with its owning object. The first
 * pair's owner gives the document path. The affected objects are produced by walking the list,
 * yielding each distinct owner once plus a newly created parameter for every entry.
 */
using System.Collections.Generic;
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Validation;
using Melnotro.Sch.Validation;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations
{
    public abstract class ParametersViolationBase : SchViolation
    {
        protected readonly IReadOnlyList<(Parameter Parameter, CoreObject ParentObject)> Parameters;

        protected ParametersViolationBase(RT_Workspace.TErrorKind errorKind,
                                          IReadOnlyList<(Parameter Parameter, CoreObject ParentObject)> parameters)
            : base(errorKind)
        {
            Parameters = parameters;
        }

        public override string DocumentPath()
        {
            return Parameters[0].ParentObject.GetSchematicFilePath();
        }

        public override IEnumerable<ICoreObject> AffectedObjects
        {
            get
            {
                // Owners are de-duplicated by Id. Example: the pairs (A, P1), (B, P1) yield P1,
                // then a copy for A, then a copy for B.
                HashSet<Layer2Id> returnedAssociatedObjectsIds = new HashSet<Layer2Id>();
                foreach ((Parameter parameter, CoreObject parameterOwner) in Parameters)
                {
                    if (returnedAssociatedObjectsIds.Add(parameterOwner.Id))
                    {
                        yield return parameterOwner;
                    }

                    // A new parameter is built from the original's SchData with three empty
                    // strings and attached to the owner. The yielded item is that new object, not
                    // the stored parameter.
                    Parameter parameterCopy = DataModelUtils.CreateParameter(parameter.SchData, string.Empty, string.Empty,
                                                                             string.Empty);
                    parameterCopy.SetOwner(parameterOwner);
                    yield return parameterCopy;
                }
            }
        }
    }
}
