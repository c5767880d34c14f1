using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Melnotro.Tests.GalroZo;
using Melnotro.WorkspaceManager.DataModel;
using RT_ClientServerInterface;
using RT_ProductFeatureInterfaces;
using Xunit;

namespace Melnotro.Tests.WorkspaceManagerDataModel
{
    /// <summary>
    /// A project's documents put in the order the user gives (the projects panel's drag of
    /// documents): the order arrives as the host hands it to the project adapter, a list of the
    /// documents' interfaces (their adapters). The host's product features and client are handed
    /// in as the host would.
    /// </summary>
    public class LogicalDocumentListTests : IDisposable
    {
        private static readonly FieldInfo ProductFeaturesField = typeof(EDP.GlobalVars).GetField("productFeatures", BindingFlags.NonPublic | BindingFlags.Static);

        public LogicalDocumentListTests()
        {
            var none = new Dictionary<string, Func<object[], object>>();
            ProductFeaturesField.SetValue(null, HostObject.Of<IProductFeatures>(new Dictionary<string, Func<object[], object>>
            {
                ["GetSystemFeatures"] = _ => HostObject.Of<ISystemFeatures>(none),
            }));
            var api = HostObject.Of<IClientAPI_Interface>(none);
            DXP.GlobalVars.Client = HostObject.Of<IClient>(new Dictionary<string, Func<object[], object>>
            {
                ["GetClientAPI"] = a => api,
                ["GetDocumentKindFromDocumentPathEx"] = a => "EDIF",
            });
        }

        public void Dispose()
        {
            DXP.GlobalVars.Client = null;
            ProductFeaturesField.SetValue(null, null);
        }

        [Fact]
        public void A_new_document_order_puts_the_project_s_documents_in_that_order()
        {
            var documents = new LogicalDocumentList(null);
            var a = new DocumentEDIF(null, "/p/A.edn");
            var b = new DocumentEDIF(null, "/p/B.edn");
            var c = new DocumentEDIF(null, "/p/C.edn");
            documents.AddProjectDocument(a);
            documents.AddProjectDocument(b);
            documents.AddProjectDocument(c);

            var order = new ConnectiveList();
            order.Add(c.GetOrCreateAdapter());
            order.Add(a.GetOrCreateAdapter());
            order.Add(b.GetOrCreateAdapter());
            documents.SetProjectDocumentOrder(order);

            Assert.Equal(new[] { "C.edn", "A.edn", "B.edn" },
                Enumerable.Range(0, documents.ProjectDocumentCount).Select(i => documents.ProjectDocuments(i).FileName));
        }
    }
}
