/*
 * An exception that carries a failed raw vault search result and takes its message from the
 * result's Message.
 */
using System;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;

namespace Melnotro.Edp.ComponentSearch.ServerWrapper.Services.VaultService;

public class FailedVaultRequest : Exception
{
    public ALU_RawSearchResult Result { get; }

    public FailedVaultRequest(ALU_RawSearchResult result)
        : base(result.Message)
    {
        Result = result;
    }
}
