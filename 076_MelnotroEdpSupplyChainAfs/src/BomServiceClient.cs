/*
 * Wraps the BOM service client so that exporting BOMs and reading BOM properties and health return
 * result objects instead of throwing. The constructor builds one underlying client, which every
 * method shares. Each public method awaits one remote call. It then either writes the returned
 * stream to a file or maps the returned DTO to a contract result through the FromDto overloads. On
 * success the result gets an empty message; any exception is caught and its message goes into the
 * same result type. The mapping turns many missing strings into empty strings and missing numbers
 * or flags into their type's default.
 */
using System.IO;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto.Bom;
using Melnotro.Edp.SupplyChain.Contracts.Resources;
using Melnotro.Services.Bom.Client.AD;
using DXP;
using ServiceStack;
using BomItemIssue = Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto.Bom.BomItemIssue;
using IssueLevel = Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto.Bom.IssueLevel;

namespace Melnotro.Edp.SupplyChain.Afs;

public class BomServiceClient : IBomServiceClient
{
    /// <summary>
    /// Created once in the constructor; every call in this class goes through this one instance,
    /// with the session values it was given then.
    /// </summary>
    private readonly BomAdClient client;
    public BomServiceClient(string serviceUrl)
    {
        var httpClient = new HttpClient();
        // The vault session id is read only once, here, when the client is built.
        var vaultSessionId = SupplyChainEntry.Instance.VaultHelper.GetActiveEnterpriseVaultSessionId();
        client = new BomAdClient(serviceUrl,
                                 httpClient,
                                 vaultSessionId,
                                 GlobalVars.Portal?.SessionHandle());
    }

    public async Task<BomServerResult> ExportSystemBomAsync(string bomGuid,
                                                            string resultFilePath,
                                                            CancellationToken cancellationToken)
    {
        try
        {
            // The response stream is read fully into memory before writing.
            var fileResponse = await client.ADExportSystemBomAsync(bomGuid, cancellationToken).ConfigureAwait(false);
            // WriteAllBytes replaces any existing file at the path, and a failure to write is
            // caught below like a failed remote call.
            File.WriteAllBytes(resultFilePath, fileResponse.Stream.ReadFully());
            return new BomServerResult("");
        }
        catch (Exception e)
        {
            // Catching Exception also catches OperationCanceledException, so a cancelled token
            // yields a failed result carrying the cancellation message rather than a thrown
            // cancellation.
            return new BomServerResult(e.Message);
        }
    }
    
    public async Task<BomServerResult> ExportSystemBomRevisionAsync(string bomGuid,
                                                                     string bomRevisionGuid,
                                                                     string resultFilePath,
                                                                     CancellationToken cancellationToken)
    {
        try
        {
            var fileResponse = await client.ADExportSystemBomRevisionAsync(bomGuid, bomRevisionGuid, cancellationToken)
                                           .ConfigureAwait(false);
            File.WriteAllBytes(resultFilePath, fileResponse.Stream.ReadFully());
            return new BomServerResult("");
        }
        catch (Exception e)
        {
            return new BomServerResult(e.Message);
        }
    }

    public async Task<BomPropertiesResult> GetBomPropertiesAsync(string bomGuid, CancellationToken cancellationToken)
    {
        try
        {
            var bomPropertiesDto = await client.ADGetBomPropertiesAsync(bomGuid, cancellationToken).ConfigureAwait(false);
            // A null DTO would make FromDto throw, which the catch below turns into a failed
            // result.
            return FromDto(bomPropertiesDto);
        }
        catch (Exception e)
        {
            return new BomPropertiesResult(e.Message);
        }
    }

    public async Task<BomDetailsResult> GetBomRevisionPropertiesAsync(string bomGuid,
                                                                      string bomRevisionGuid,
                                                                      CancellationToken cancellationToken)
    {
        try
        {
            var bomDetailsDto = await client.ADGetBomRevisionPropertiesAsync(bomGuid, bomRevisionGuid, cancellationToken)
                                            .ConfigureAwait(false);
            return FromDto(bomDetailsDto);
        }
        catch (Exception e)
        {
            return new BomDetailsResult(e.Message);
        }
    }

    public async Task<BomHealthResult> GetBomHealthAsync(string bomGuid, CancellationToken cancellationToken)
    {
        try
        {
            var bomHealthDto = await client.ADGetBomHealthAsync(bomGuid, cancellationToken).ConfigureAwait(false);
            return FromDto(bomHealthDto);
        }
        catch (Exception e)
        {
            return new BomHealthResult(e.Message);
        }
    }

    public async Task<BomHealthResult> GetBomRevisionHealthAsync(string bomGuid,
                                                                 string bomRevisionGuid,
                                                                 CancellationToken cancellationToken)
    {
        try
        {
            var bomHealthDto = await client.ADGetBomRevisionHealthAsync(bomGuid, bomRevisionGuid, cancellationToken)
                                           .ConfigureAwait(false);
            return FromDto(bomHealthDto);
        }
        catch (Exception e)
        {
            return new BomHealthResult(e.Message);
        }
    }
    

    private BomHealthResult FromDto(BomHealthDto dto)
    {
        // Categories and Items stay null when the DTO lists are null, unlike Designators in the
        // item mapping, which becomes an empty list.
        return new BomHealthResult("")
        {
            Guid = dto.Guid ?? string.Empty,
            Categories = dto.Categories?.Select(FromDto).ToList(),
            Items = dto.Items?.Select(FromDto).ToList()
        };
    }
    
    /// <summary>
    /// Null Counter or Index becomes the default of its type, so a category the server sent without
    /// a counter looks the same as one with a counter of zero.
    /// </summary>
    private BomHealthCategory FromDto(BomHealthCategoryDto dto) => new()
    {
        Color = dto.Color ?? string.Empty,
        Counter = dto.Counter ?? default,
        Index = dto.Index ?? default,
        Name = dto.Name ?? string.Empty,
        Url = dto.Url ?? string.Empty
    };
    
    private BomItem FromDto(BomItemDto dto)
    {
        return new BomItem()
        {
            CrossProbeUrl = dto.CrossProbeUrl ?? string.Empty,
            Designators = dto.Designators?.ToList() ?? new List<string>(),
            Mpn = dto.Mpn ?? string.Empty,
            Manufacturer = dto.Manufacturer ?? string.Empty,
            IsAlternate = dto.IsAlternate ?? default,
            Issues = dto.Issues?.Select(FromDto).ToList()
        };
    }
    
    private BomItemIssue FromDto(Melnotro.Services.Bom.Client.AD.BomItemIssue dto) => new()
    {
        Level = FromDto(dto.Level),
        Summary = dto.Summary ?? string.Empty
    };
    
    /// <summary>
    /// A null level and any level not named in the switch both map to Info. For example, a server
    /// level with no case here is reported as Info rather than throwing.
    /// </summary>
    private IssueLevel FromDto(Melnotro.Services.Bom.Client.AD.IssueLevel? dto)
    {
        if (dto == null)
            return IssueLevel.Info;
        
        switch (dto)
        {
            case Melnotro.Services.Bom.Client.AD.IssueLevel.Critical:
                return IssueLevel.Critical;
            case Melnotro.Services.Bom.Client.AD.IssueLevel.Error:
                return IssueLevel.Error;
            case Melnotro.Services.Bom.Client.AD.IssueLevel.Info:
                return IssueLevel.Info;
            case Melnotro.Services.Bom.Client.AD.IssueLevel.Warning:
                return IssueLevel.Warning;
            default:
                return IssueLevel.Info;
        }
    }
    
    private BomDetailsResult FromDto(BomDetailsDto dto)
    {
        return new BomDetailsResult("")
        {
            BomGuid = dto.Guid ?? string.Empty,
            PricePerBoard = dto.Stats?.PricePerBoard,
            TotalPrice = dto.Stats?.TotalPrice,
            CurrencyCode = dto.Bom?.Settings?.Currency?.Code ?? string.Empty,
        };
    }

    /// <summary>
    /// Unlike the revision mapping, prices, line count and quantity are read directly from the DTO,
    /// and the currency comes from a single optional object.
    /// </summary>
    private BomPropertiesResult FromDto(BomPropertiesDto dto)
    {
        return new BomPropertiesResult("")
        {
            BomGuid = dto.BomGuid ?? string.Empty,
            PricePerBoard = dto.PricePerBoard,
            TotalPrice = dto.TotalPrice,
            TotalLines = dto.TotalLines,
            TotalQuantity = dto.TotalQuantity,
            CurrencyCode = dto.Currency?.Code ?? string.Empty
        };
    }
}
