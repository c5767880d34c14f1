/*
 * Recognises and supplies the system parameter that marks a project as using simple sync.
 */
using System;
using System.Linq;
using Melnotro.ProjectDialogs.Interfaces.Dto;
using Melnotro.ProjectDialogs.Interfaces.Enums;
using Melnotro.ProjectDialogs.Interfaces.Mappers;

namespace Melnotro.ProjectDialogs.X2.Mappers
{
    public class ProjectParameterToFeatureMapper : IProjectParameterToFeatureMapper
    {
        private static readonly ManagedProjectParameter simpleSyncParameter =
            new ManagedProjectParameter
            {
                ParameterName = "UseSimpleSync",
                ParameterValue = "True",
                ParameterSource = ProjectParameterSource.System
            };

        public bool HasSimpleSyncParameter(ManagedProjectParameter[] parameters)
        {
            if (parameters == null)
            {
                throw new ArgumentNullException(nameof(parameters));
            }

            // Name and value are compared ignoring case, the source must match exactly, and
            // ObjectGuid is ignored. So a parameter named "usesimplesync" with value "TRUE" and
            // source System matches, but the same pair with any other source does not; an empty
            // array returns false.
            return parameters.Any(p =>
                string.Equals(p.ParameterName, simpleSyncParameter.ParameterName, StringComparison.OrdinalIgnoreCase) &&
                string.Equals(p.ParameterValue, simpleSyncParameter.ParameterValue, StringComparison.OrdinalIgnoreCase) &&
                p.ParameterSource == simpleSyncParameter.ParameterSource);
        }

        /// <summary>
        /// Returns the same static value on every call.
        /// </summary>
        public ManagedProjectParameter SimpleSyncParameter => simpleSyncParameter;
    }
}
