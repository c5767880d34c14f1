/*
 * Read-only constraint: a Guid id, an integer kind, name, comment, description, two scope
 * expression strings and attribute strings.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.Sch.Core.Constraints.Interfaces
{
    public interface IConstraint
    {
        Guid ObjectId { get; }
        int Kind { get; }
        string Name { get; }
        string Comment { get; }
        string Description { get; }
        string Scope1Expression { get; }
        string Scope2Expression { get; }
        List<string> Attributes { get; }
    }
}
