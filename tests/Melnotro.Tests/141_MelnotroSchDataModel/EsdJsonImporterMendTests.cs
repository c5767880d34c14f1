/*
 * Imports a small system design JSON file into a fresh electronics system design document. It
 * checks that the connection between a block and a key component becomes exactly one functional
 * connection line. The static constructor prepares the shared data model and services before any
 * test runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autofac;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.ImportExport.EventHandlers;
using Melnotro.Sch.DataModel.ImportExportElectronicsSystemDesign;
using Melnotro.Sch.DataModel.Objects.ElectronicsSystemDesign;
using Melnotro.Tests.GalroZo;
using RT_SchDataModel;
using Rt_Schematic;
using SCHInterfaces;
using Xunit;

namespace Melnotro.Tests.SchDataModel
{
    /// <summary>
    /// A system design JSON file imported into an electronics system design document.
    /// </summary>
    public class EsdJsonImporterMendTests
    {
        /// <summary>
        /// The order matters. SheetFileTests' static constructor first sets the code page and
        /// context and initializes the model. Then a fake IPreferences is registered. Only after
        /// that are text measurements made empty. Each registration is pushed with its own
        /// SetOrUpdateContainer call.
        /// </summary>
        static EsdJsonImporterMendTests()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SheetFileTests).TypeHandle);
            var builder = IoCProvider.GetBuilder();
            builder.RegisterInstance(HostObject.Of<IPreferences>(new Dictionary<string, Func<object[], object>>())).As<IPreferences>();
            IoCProvider.SetOrUpdateContainer(builder);
            SheetFileTests.MeasureTextsEmpty();
        }

        [Fact]
        public void A_connection_from_a_block_to_a_key_component_is_imported()
        {
            // A fresh name for every run keeps repeated or parallel runs from reading each other's
            // file.
            var path = Path.Combine(Path.GetTempPath(), "esd-" + Guid.NewGuid().ToString("N") + ".json");
            // The connection refers to B1 and K1 by their ids, and its styles give the end points
            // in percent.
            File.WriteAllText(path, @"{ ""DocumentUniqueId"": ""DOC"", ""Objects"": [
  { ""id"": ""B1"", ""type"": ""functional-block"", ""name"": ""Power"", ""graphical"": { ""x"": 0, ""y"": 0, ""width"": 100, ""height"": 50 } },
  { ""id"": ""K1"", ""type"": ""key-component"", ""name"": ""Regulator"", ""graphical"": { ""x"": 200, ""y"": 0, ""width"": 50, ""height"": 20 } },
  { ""id"": ""C1"", ""type"": ""connection"", ""sourceId"": ""B1"", ""targetId"": ""K1"",
    ""graphical"": { ""styles"": { ""sourceX"": ""100%"", ""sourceY"": ""50%"", ""targetX"": ""0%"", ""targetY"": ""50%"" } } } ] }");
            var document = new SchDataElectronicsSystemDesignDocument(null, TObjectId.eElectronicsSystemDesignDocument);

            // The import's error text becomes the assertion message, so a failed import shows why
            // it failed.
            Assert.True(ElectronicsSystemDesignDataModel.Instance.ImportObject(document, path, TSerializerType.eSerializeParamJSON,
                TFileFormatVersion.FFV_V5, new SchSheetV5LoadEventHandler(false), out var error), error);

            // Walks the document's top-level objects by index; exactly one of them must be a
            // functional connection line.
            Assert.Single(Enumerable.Range(0, document.Count()).Select(document.GetAt).Where(o => o.GetObjectID() == TObjectId.eFunctionalConnectionLine));
        }
    }
}
