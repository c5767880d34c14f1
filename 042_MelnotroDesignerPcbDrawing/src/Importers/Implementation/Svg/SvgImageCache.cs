/*
 * Holds a written bitmap's image id for reuse; Dispose releases nothing.
 */
using System;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation.Svg
{
    public class SvgImageCache : IDisposable
    {
        public string ImageId { get; set; }

        public void Dispose()
        {
        }
    }
}
