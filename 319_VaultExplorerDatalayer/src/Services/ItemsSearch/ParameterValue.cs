/*
 * Pairs a parameter's text with its DtoFieldType, Text by default; EmptyGuid and EmptyString are
 * single static instances that every caller shares, and both properties stay settable.
 */
using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Response;
using System;

namespace VaultExplorer.Datalayer.Services.ItemsSearch
{
    public class ParameterValue(string textValue, DtoFieldType dataType = DtoFieldType.Text)
    {
        public static ParameterValue EmptyGuid { get; } = new ParameterValue(Guid.Empty.ToString(), DtoFieldType.Text);

        public static ParameterValue EmptyString { get; } = new ParameterValue(string.Empty, DtoFieldType.Text);

        public DtoFieldType DataType { get; set; } = dataType;

        public string TextValue { get; set; } = textValue;
    }
}
