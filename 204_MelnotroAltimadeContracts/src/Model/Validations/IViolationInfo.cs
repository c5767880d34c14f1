/*
 * One design or BOM violation with its severity, group, description and value, plus a named action
 * to invoke.
 */
using Melnotro.Altimade.Contracts.Enums;
using System;

namespace Melnotro.Altimade.Contracts.Model.Validations
{
    public interface IViolationInfo
    {
        ViolationSeverity Severity { get; }
        string Group { get; }
        string Description { get; }
        string Value { get; }

        string ActionName { get; }
        /// <summary>
        /// A System.Action, so it is a callback with no arguments.
        /// </summary>
        Action Action { get; }
    }
}
