using System;
using System.Collections.Generic;
using Melnotro.Edp.Classes.Vault;
using Rt_EDMS;
using System.Linq;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;

namespace Melnotro.Edp.ComponentSearch.View.Utils;

public static class MergeSupplierLinksHelper
{
    /// <summary>
    /// Support of Custom Offers Merge functionality based on result of check for vault support
    /// </summary>
    private static bool IsMergeCustomOffersFeatureSupported()
    {
        var vaultGuid = EDP.Utils.GetDXPServerManager()?.GetEnterpriseVault()?.GetVaultGUID();
        return IsMergeCustomOffersFeatureSupported(vaultGuid);
    }

    /// <summary>
    /// Support of Custom Offers Merge functionality based on result of check for vault support
    /// </summary>
    private static bool IsMergeCustomOffersFeatureSupported(string vaultGuid)
    {
        if (string.IsNullOrEmpty(vaultGuid))
        {
            return false;
        }
        // A vault that cannot be found, or that resolves to null, counts as no support.
        if (VaultUtils.TryGetVaultByGuid(vaultGuid, out IEDMS_Vault vault, out _) && vault != null)
        {
            return vault.IsFeatureSupported("MergeCustomOffersSupport");
        }

        return false;
    }
    
    /// <summary>
    /// Get all supplier parts (<see cref="SupplierPart"/>) for given manufacturer part (<see cref="ManufacturerPart"/>)
    /// with support of Custom Offers Merge functionality that can be enabled/disabled by global settings
    /// </summary>
    public static List<SupplierPart> GetAllSupplierParts(ManufacturerPart part)
    {
        var supplierParts = new List<SupplierPart>();
        // Use of vault is secured in IsMergeCustomOffersFeatureSupported()
        var manufacturerPartWithPartChoiceInfo = part as ManufacturerPartWithPartChoiceInfo;
        // The merge runs only when the vault reports the feature, the part carries part-choice
        // info and the part manager setting is on; any one failing returns the plain supplier
        // links.
        bool isMergeCustomOfferEnabled = IsMergeCustomOffersFeatureSupported() && manufacturerPartWithPartChoiceInfo != null 
                                         && SupplyChainEntry.Instance.PartManager?.IsCustomOffersMergeEnabled == true;

        // A null SupplierLinks gives an empty list, so callers always get a list, never null.
        var baseSupplierParts = part.SupplierLinks?.ToList() ?? new List<SupplierPart>();

        if (!isMergeCustomOfferEnabled)
        {
            return baseSupplierParts;
        }

        var customSupplierParts = new List<SupplierPart>();
        var otherSupplierParts = new List<SupplierPart>();

        // Process part provider type CustomSupplierPart in User queue and sort it out
        foreach (var sp in ((ManufacturerPart)manufacturerPartWithPartChoiceInfo).CustomSupplierParts)
        {
            // Stub entries are dropped from both custom groups and never reach the result.
            if (!sp.IsStub)
            {
                // Parts from this one part source GUID form the custom group; every other non-stub
                // custom part goes to the other group. The match ignores case.
                if (string.Equals(sp.PartSourceGuid, "7A819525-F41E-4ADC-9CD0-9D9FA8B5FCE8", StringComparison.OrdinalIgnoreCase))
                {
                    customSupplierParts.Add(sp);
                }
                else
                {
                    otherSupplierParts.Add(sp);
                }
            }
        }
       
        // Decide what type of part provider type CustomSupplierPart should be in first
        IEnumerable<SupplierPart> firstSection, secondSection;
        // Internal parts put the other custom parts first and push base links and custom parts to
        // the end; for any other source, base links and other custom parts lead and custom parts
        // come last.
        if (part.PartSourceType == PartSourceType.Internal)
        {
            firstSection = otherSupplierParts;
            secondSection = baseSupplierParts.Concat(customSupplierParts);
        }
        else
        {
            firstSection = baseSupplierParts.Concat(otherSupplierParts);
            secondSection = customSupplierParts;
        }
        // Order by supplier name in the first section
        supplierParts.AddRange(firstSection.OrderBy(sp => sp.SupplierName));
        supplierParts.AddRange(secondSection);

        return supplierParts;
    }
}
