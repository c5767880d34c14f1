/*
 * Copies a search-result manufacturer part into a new SupplierSearchResult. It sets the scalar
 * fields first, then the provider GUID and name when the helper returns provider info. It then
 * adds one ItemParameter for each non-null parameter and one entry for each datasheet URL. A new
 * instance is returned on every call, even though the return type is nullable.
 */
namespace Workflow.Model;

using SCH;   /*IManufacturerPart, IManufacturerPartHelper, IPartProviderInfo*/
using System;
using Workflow.Util;

public class PartSearchConverter
{
    public SupplierSearchResult? Convert(IManufacturerPart manufacturerPart)
    {
        var result = new SupplierSearchResult();

        result.Description = manufacturerPart.GetDescription();
        result.ProductPhotoURL = manufacturerPart.GetImageURL();
        result.PartId = manufacturerPart.GetID();
        result.ManufacturerName = manufacturerPart.GetManufacturerName();
        result.ManufacturerPartNumber = manufacturerPart.GetManufacturerPartNumber();

        // When no provider info is found, ProviderGUID and ProviderName keep their default null.
        var partProviderInfo = IManufacturerPartHelper.GetProviderInfo(manufacturerPart);
        if (partProviderInfo != null)
        {
            result.ProviderGUID = partProviderInfo.GetGUID();
            result.ProviderName = partProviderInfo.GetName();
        }

        // The count is read again on each iteration; null parameters are skipped, so Parameters
        // can end up shorter than the count.
        for (int i = 0; i < manufacturerPart.GetParametersCount(); i++)
        {
            var itemParameter = IManufacturerPartHelper.GetParameterAt(manufacturerPart, i);
            if (itemParameter != null)
            {
                var param = new ItemParameter();
                param.Name = itemParameter.GetState_Name();
                param.Value = itemParameter.GetState_Value();
                param.Unit = itemParameter.GetState_Unit();
                result.Parameters.Add(param);
            }
        }

        // Datasheet URLs go into SupportingDocumentsIds unchanged and in index order.
        for (int i = 0; i < manufacturerPart.GetDatasheetUrlsCount(); i++)
        {
            string url = manufacturerPart.GetDatasheetUrlAt(i);
            result.SupportingDocumentsIds.Add(url);
        }

        return result;
    }
}
