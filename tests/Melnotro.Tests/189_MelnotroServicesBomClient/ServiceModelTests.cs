/*
 * Checks how two BOM service models deserialize with Json.NET: which settings field is required,
 * and how an issue's level is read from its wire name.
 */
using System.Linq;
using Melnotro.Services.Bom.Client;
using Melnotro.Services.Bom.Client.AD;
using Newtonsoft.Json;
using Xunit;

namespace Melnotro.Tests.ServicesBomClient
{
    public class ServiceModelTests
    {
        [Fact]
        public void WorkspaceSettingsNeedEveryRequiredField()
        {
            const string json = "{\"countryCode\":\"DE\",\"currencyCode\":\"EUR\",\"suppliers\":[],\"healthChecks\":[],\"schemaVersion\":2}";
            var settings = JsonConvert.DeserializeObject<WorkspaceSettingsModel>(json);
            Assert.Equal("EUR", settings.CurrencyCode);
            Assert.Equal(2, settings.SchemaVersion);
            // Dropping only countryCode makes deserialization throw, so that field is required.
            Assert.Throws<JsonSerializationException>(() => JsonConvert.DeserializeObject<WorkspaceSettingsModel>(json.Replace("\"countryCode\":\"DE\",", "")));
        }

        [Fact]
        public void HealthIssuesReadTheirLevelByWireName()
        {
            // The lower-case "critical" maps to IssueLevel.Critical, and the absent categories
            // field leaves Categories null.
            var health = JsonConvert.DeserializeObject<BomHealthDto>(
                "{\"guid\":\"b1\",\"items\":[{\"mpn\":\"R1\",\"designators\":[\"R1\",\"R2\"],\"issues\":[{\"level\":\"critical\",\"summary\":\"EOL\"}]}]}");
            var issue = health.Items.Single().Issues.Single();
            Assert.Equal(IssueLevel.Critical, issue.Level);
            Assert.Equal("EOL", issue.Summary);
            Assert.Null(health.Categories);
        }
    }
}
