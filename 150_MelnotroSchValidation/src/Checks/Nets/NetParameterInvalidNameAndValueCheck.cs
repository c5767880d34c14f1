/*
 * Checks the parameters held by differential-pair directives and parameter sets. Both Visit
 * overloads route to Check, which walks the parameters of the set. It reports at most one bad-name
 * violation, for an empty name, and at most one bad-value violation, for empty or asterisk text.
 * Both violations are raised against the whole set rather than the offending parameter.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Extensions;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.Data.Project;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.Violations.Nets;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.Nets
{
    public class NetParameterInvalidNameAndValueCheck : SchematicViolationCheck
    {
        public NetParameterInvalidNameAndValueCheck()
            : base(TErrorKind.eParamDeclBadName, TErrorKind.eParamDeclBadValue)
        {
        }

        public override void Visit(DifferentialPair diffPair)
        {
            Check(diffPair);
        }

        public override void Visit(ParameterSet parameterSet)
        {
            Check(parameterSet);
        }

        private void Check(ParameterSetBase parameterSetBase)
        {
            // Each flag stops further tests of its kind once it has fired. For example, parameters
            // (no name, "5") and (no name, "") give one bad-name report from the first and one
            // bad-value report from the second.
            bool isBadNameViolated = false;
            bool isBadValueViolated = false;

            foreach (Parameter param in parameterSetBase.Parameters)
            {
                if (!isBadNameViolated)
                {
                    isBadNameViolated = CheckInvalidName(param.SchData, parameterSetBase);
                }

                if (!isBadValueViolated)
                {
                    isBadValueViolated = CheckInvalidValue(param.SchData, parameterSetBase);
                }
            }
        }

        private bool CheckInvalidName(ISchDataParameter parameterData, ParameterSetBase parameterSetBase)
        {
            // IsNullOrEmpty lets a whitespace-only name pass as valid.
            if (string.IsNullOrEmpty(parameterData.GetName()))
            {
                AddViolation(
                    new NetParameterInvalidNameAndValue(TErrorKind.eParamDeclBadName, parameterSetBase),
                    Suppression.GetNoErcsCollectiveInfo(parameterSetBase));

                return true;
            }

            return false;
        }

        private bool CheckInvalidValue(ISchDataParameter parameterData, ParameterSetBase parameterSetBase)
        {
            string parameterText = parameterData.GetText();

            // Text for which IsAsterisk holds is treated the same as missing text.
            if (string.IsNullOrEmpty(parameterText) || parameterText.IsAsterisk())
            {
                AddViolation(
                    new NetParameterInvalidNameAndValue(TErrorKind.eParamDeclBadValue, parameterSetBase),
                    Suppression.GetNoErcsCollectiveInfo(parameterSetBase));

                return true;
            }

            return false;
        }
    }
}
