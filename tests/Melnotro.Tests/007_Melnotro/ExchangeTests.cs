using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Melnotro.Designer.Mechatronic;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Tests.GalroZo;
using Xunit;

namespace Melnotro.Tests.Designer.Mechatronic
{
    /// <summary>
    /// The design's exchange file (IDX 2.0) and the designer's hashes, through the services the
    /// designer composes.
    /// </summary>
    public class ExchangeTests
    {
        private static CompositionContainer Compose(IErrorHandlingService errors)
        {
            var part = typeof(Melnotro.Designer.Mechatronic.MelnotroMD5).Assembly;
            var container = new CompositionContainer(new TypeCatalog(new[]
            {
                "DesignExportService", "DataSerializationService", "MeasurementUnitsService", "Core.BoardGeometryService", "HashingService",
            }.Select(n => part.GetType("Melnotro.Designer.Mechatronic." + n, true))));
            container.ComposeExportedValue(errors);
            container.ComposeExportedValue(HostObject.Of<IHostingEnvironmentService>(new Dictionary<string, Func<object[], object>>
            {
                ["get_HostApp"] = a => HostingApplicationType.Ecad,
            }));
            return container;
        }

        [Fact]
        public void ExportedDesignLoadsBackAndSavesToTheSameFile()
        {
            var errors = HostObject.Of<IErrorHandlingService>(new Dictionary<string, Func<object[], object>>
            {
                ["get_Logger"] = a => NLog.LogManager.GetLogger("test"),
            });
            var container = Compose(errors);
            var design = new BoardDesignData(new BoardComponentType[0],
                new[] { new BoardHole { Designator = "H1", OriginalDesignator = "H1", Location = new BoardPoint(1000, 2000), Diameter = 300, HoleType = HoleType.Circular, IsPlated = true } },
                new BoardCutout[0], new BoardArea[0], false, errors);
            design.BoardLayers = new List<BoardLayer>();

            var exported = new MemoryStream();
            container.GetExportedValue<IDesignExportService>().ExportDesign(design, exported);
            var serialization = container.GetExportedValue<IDataSerializationService>();
            var loaded = (IdxSchema2.EDMDDataSet)serialization.LoadData(new MemoryStream(exported.ToArray()));
            var saved = new MemoryStream();
            serialization.SaveData(loaded, saved);

            var text = Encoding.UTF8.GetString(exported.ToArray());
            Assert.Contains("H1", text);
            Assert.Contains(loaded.Body.Items, i => i is IdxSchema2.EDMDCurveSet2d);
            Assert.Equal(text, Encoding.UTF8.GetString(saved.ToArray()));
        }

        [Fact]
        public void HashesAreMd5InBase64()
        {
            var hashing = Compose(null).GetExportedValue<IHashingService>();
            foreach (var length in new[] { 0, 55, 56, 64, 1000 })
            {
                var text = new string('a', length);
                Assert.Equal(Convert.ToBase64String(MD5.Create().ComputeHash(Encoding.ASCII.GetBytes(text))), hashing.CalculateStringHash(text));
            }
        }
    }
}
