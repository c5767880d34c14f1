/*
 * Describes a vault item that carries parameters: an optional comment parameter, description, the
 * parameter list, a database table name and optional implementations.
 */
using System.Collections.Generic;

#nullable enable
namespace Melnotro.Har.Base.Design.Interfaces;

public interface IHarnessParametrizedVaultItem : IHarnessVaultItem
{
    HarnessParameter? CommentParameter { get; }
    string? ComponentDescription { get; }
    IReadOnlyList<HarnessParameter> Parameters { get; }
    string? DatabaseTableName { get; }
    IReadOnlyList<HarnessImplementation>? Implementations { get; }
}
