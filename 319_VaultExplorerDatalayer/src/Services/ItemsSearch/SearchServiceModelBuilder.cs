using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Response;

using VaultExplorer.Datalayer.Entities;

namespace VaultExplorer.Datalayer.Services.ItemsSearch;

/// <summary>
/// Builds the explorer's item from a document of the search service: the item and its revision
/// are made by the vault and given the document's identity; each field's name is decoded and the
/// field becomes a property (the base fields), a typed parameter (with its unit), a dynamic
/// parameter or a text parameter. Ignored and hidden parameters are left out. The cache maps each
/// parameter's decoded name to the service's field name (what sorting asks for).
/// </summary>
class SearchServiceModelBuilder : ISearchServiceModelBuilder
{
    public ItemBase Build(IEDMS_Vault vault, DtoScoredDocument searchServiceDocument,
        IList<string> ignoredParameters, IDictionary<string, string> fullParameterNamesCache)
    {
        var fields = searchServiceDocument.Fields
            .Where(field => !string.IsNullOrEmpty(field.Name))
            .GroupBy(field => VaultServiceRuleDecoder.DecodeVaultParamName(field.Name))
            .ToDictionary(group => group.Key, group => group.First());

        string Text(string name) => fields.TryGetValue(name, out var field) ? field.Value : null;

        var item = DXP.IEDMS_VaultHelper.CreateItem(vault);
        var revision = DXP.IEDMS_VaultHelper.CreateItemRevision(vault);
        var model = new ItemBase(item, revision)
        {
            GUID = Text("Id"),
            HRID = Text("HRID"),
            ItemGUID = Text("ItemGUID"),
            ItemHRID = Text("ItemHRID"),
            ItemName = Text("ItemHRID"),
            Description = Text("Description"),
            Comment = Text("Comment"),
            FolderGUID = Text("FolderGUID"),
            Folder = Text("FolderFullPath"),
            ContentType = Text("ContentType"),
            ContentTypeGUID = Text("ContentTypeGUID"),
            ComponentType = Text("ComponentType")?.TrimEnd('\\'),
            ReleaseNotes = Text("ReleaseNote"),
            ReleaseDateText = Text("ReleaseDate"),
            ReleaseDate = DateTimeHelper.ParseDelphiLocalDateTime(Text("ReleaseDate")),
        };
        ((IEDM_Record)item)?.SetGUID(model.ItemGUID);
        ((IEDM_Record)item)?.SetHRID(model.ItemHRID);
        ((IEDM_Record)revision)?.SetGUID(model.GUID);
        ((IEDM_Record)revision)?.SetHRID(model.HRID);

        foreach (var pair in fields)
        {
            var field = pair.Value;
            if (VaultServiceRuleDecoder.IsTyped(pair.Key, out var hrid, out var typeGuid))
            {
                double.TryParse(field.Value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var realValue);
                Add(model.Parameters, hrid, field.Name, SearchParameterInfo.CreateTyped(hrid, field.Value,
                    VaultServiceRuleDecoder.DecodeUnitByParameterTypeId(typeGuid), realValue, null));
            }
            else if (VaultServiceRuleDecoder.IsDynamic(pair.Key, out hrid))
            {
                Add(model.DynamicParameters, hrid, field.Name, SearchParameterInfo.CreateSimple(hrid, new ParameterValue(field.Value, field.FieldType)));
            }
            else
            {
                hrid = VaultServiceRuleDecoder.IsText(pair.Key, out var textHrid) ? textHrid : pair.Key;
                Add(model.Parameters, hrid, field.Name, SearchParameterInfo.CreateSimple(hrid, new ParameterValue(field.Value, field.FieldType)));
            }
        }

        return model;

        void Add(IDictionary<string, SearchParameterInfo> parameters, string name, string fieldName, SearchParameterInfo parameter)
        {
            if (!VaultServiceRuleDecoder.IsDisplayed(name) || ignoredParameters.Contains(name))
            {
                return;
            }

            parameters[name] = parameter;
            fullParameterNamesCache[name] = fieldName;
        }
    }
}
