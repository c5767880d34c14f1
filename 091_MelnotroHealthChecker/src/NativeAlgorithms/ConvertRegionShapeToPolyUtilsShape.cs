/*
 * Converts a PCB region shape into a poly-utils shape by calling a native export of Advpcb.dll.
 * The factory given at construction is passed on each call so the native side can build the
 * result. The conversion is reachable only through IRegionShapeToPolyUtilsShapeConverter.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace Melnotro.HealthChecker.NativeAlgorithms
{
    using PCB = RT_PCB;

    [ExcludeFromCodeCoverage]
    public class ConvertRegionShapeToPolyUtilsShape
        : IRegionShapeToPolyUtilsShapeConverter
    {
        private RT_PolyShapeUtils_Interfaces.IShapeFactory shapeFactory;

        /// <summary>
        /// StdCall P/Invoke; the result comes back through an out interface parameter.
        /// </summary>
        [DllImport("Advpcb.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        static extern void PcbApi_ConvertRegionShapeToPolyUtilsShape(
            [MarshalAs(UnmanagedType.Interface)] out RT_PolyShapeUtils_Interfaces.IShape argResult,
            [MarshalAs(UnmanagedType.Interface)] PCB.IPCB_RegionShape argRegionShape,
            [MarshalAs(UnmanagedType.Interface)] RT_PolyShapeUtils_Interfaces.IShapeFactory argShapeFactory);

        public ConvertRegionShapeToPolyUtilsShape(RT_PolyShapeUtils_Interfaces.IShapeFactory argShapeFactory)
        {
            shapeFactory = argShapeFactory;
            // The null check throws from the constructor, so no instance can exist without a
            // factory.
            if (null == shapeFactory)
            {
                throw new ArgumentNullException(nameof(shapeFactory));
            }
        }

        /// <summary>
        /// Explicit interface implementation: callers must hold an
        /// IRegionShapeToPolyUtilsShapeConverter reference to invoke it.
        /// </summary>
        RT_PolyShapeUtils_Interfaces.IShape IRegionShapeToPolyUtilsShapeConverter.ConvertRegionShapeToPolyUtilsShape(PCB.IPCB_RegionShape argRegionShape)
        {
            PcbApi_ConvertRegionShapeToPolyUtilsShape(out var result, argRegionShape, shapeFactory);
            return result;
        }
    }
}
