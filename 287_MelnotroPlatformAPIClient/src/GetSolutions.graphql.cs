/*
 * Declares a parameterless solutions query whose result is a flat list of solutions, each with id,
 * name, description and an IsScaffolding flag. PlatformAPIClientSM reaches it through
 * QuerySolutionsAsync, which returns this result type. GetSolutionsAsync instead returns the
 * fuller ISolSolutionsResult.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Text.Json;
using System.Text.Json.Serialization;
using StrawberryShake;
using StrawberryShake.Transport;
using StrawberryShake.Serialization;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Melnotro.PlatformAPIClient;
using Melnotro.PlatformAPIClient.Classes;

namespace Melnotro.PlatformAPIClient;
 [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
 public interface IGetSolutionsQuery : global::StrawberryShake.IOperationRequestFactory
{

    Task<global::StrawberryShake.IOperationResult<IGetSolutionsResult>> ExecuteAsync(CancellationToken cancellationToken = default);
    global::System.IObservable<global::StrawberryShake.IOperationResult<IGetSolutionsResult>> Watch(
        global::StrawberryShake.ExecutionStrategy? strategy = null);
}

[global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
public interface IGetSolutionsResult
{
    global::System.Collections.Generic.IReadOnlyList<global::Melnotro.PlatformAPIClient.IGetSolutions_SolSolutions> SolSolutions { get; }
}

[global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
public interface IGetSolutions_SolSolutions
{
    global::System.String Id { get; }
    global::System.String Name { get; }
    global::System.String Description { get; }
    /// <summary>
    /// IsScaffolding is a non-nullable bool, so every solution in the list reports either true or
    /// false.
    /// </summary>
    global::System.Boolean IsScaffolding { get; }
}
