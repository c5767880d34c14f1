/*
 * Chooses a builder from the runtime type of a harness data document. Wiring diagrams and layout
 * drawings each get their own builder.
 */
using Melnotro.Har.Base.DesignUtils;
using Melnotro.Har.LayoutDrawing.DesignUtils;
using Melnotro.Har.WiringDiagram.DesignUtils;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Har.Core.DesignUtils.Factories
{
    public static class HarnessDocumentBuilderFactory
    {
        public static HarnessDocumentBuilder CreateBuilder(ISchDataHarnessDocument dataDocument)
        {
            // The wiring diagram case is tested first, so it wins for an object that is both; null
            // or any other type gives null, which callers must handle.
            return dataDocument switch
            {
                ISchDataHarnessWiringDiagram wiringDiagram => new HarnessWiringDiagramBuilder(wiringDiagram),
                ISchDataHarnessLayoutDrawing layoutDrawing => new HarnessLayoutDrawingBuilder(layoutDrawing),
                _ => null
            };
        }
    }
}
