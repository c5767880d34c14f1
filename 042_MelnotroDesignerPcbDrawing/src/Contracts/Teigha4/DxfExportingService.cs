/*
 * Teigha4 variant of the DXF export wrapper: GetExportContext creates runtime services, a fresh
 * database and a Teigha4 drawing context wrapper, which callers draw into before SaveToFile writes
 * the database as DXF. Call GetExportContext first, because SaveToFile and Dispose rely on the
 * fields it assigns.
 */
using System;

namespace Melnotro.Designer.PcbDrawing.Contracts.Teigha4
{
    using Melnotro.Designer.PcbDrawing.Importers.Implementation.Teigha4;
    using Teigha.DatabaseServices;
    using Teigha.Runtime;

    public partial class DxfExportingService : IDisposable
    {
        private DxfDrawingContextWrapper export;

        public DxfDrawingContextWrapper GetExportContext(IComponentCompositionService componentCompositionService, MeasurementSystem units)
        {
            this.runtimeServices = new Services();
            this.database = new Database();
            this.export = new DxfDrawingContextWrapper(this.database, componentCompositionService, units);
            return this.export;
        }

        public void SaveToFile(string filename)
        {
            this.database.DxfOut(filename, 16, false);
        }

        public void Dispose()
        {
            // Releases the wrapper, database and runtime services in the reverse of their creation
            // order.
            this.export.Dispose();
            this.database.Dispose();
            this.runtimeServices.Dispose();
        }
    }
}
