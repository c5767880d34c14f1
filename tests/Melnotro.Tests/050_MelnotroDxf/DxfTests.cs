using System;
using System.Runtime.Remoting;
using Melnotro.DotNetSupport;
using RT_ExpImpDxf;
using Xunit;

namespace Melnotro.Tests.Dxf
{
    /// <summary>
    /// The DXF exporter and importer the host creates through its CAD factory (by name, through
    /// DotNetSupport): the factory first activates the drawing library with the licensee's data,
    /// which only the maker's build fills in, so here the library does not start and neither does
    /// the factory.
    /// </summary>
    public class DxfTests
    {
        [Fact]
        public void The_factory_does_not_start_without_the_drawing_librarys_activation()
        {
            DotNetToolsConstructor.CreateDotNetTools(out var tools);

            var error = Record.Exception(() => (ICadFactory)((ObjectHandle)((IDotNetTools)tools)
                .CreateObject(typeof(Melnotro.Dxf.CadFactory).Assembly.Location, "Melnotro.Dxf.CadFactory")).Unwrap());

            while (error?.InnerException != null)
                error = error.InnerException;
            Assert.IsType<InvalidOperationException>(error);
            Assert.Equal("The drawing library is not activated.", error.Message);
        }
    }
}
