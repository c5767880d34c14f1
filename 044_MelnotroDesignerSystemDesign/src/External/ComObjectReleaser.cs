/*
 * Releases a COM reference at the end of a using block, or directly through the static helper;
 * null and non-COM objects are left alone.
 */
using System;
using System.Runtime.InteropServices;

namespace Melnotro.Designer.SystemDesign.External
{
    internal struct ComObjectReleaser: IDisposable
    {
        private readonly object comObject;

        public ComObjectReleaser(object comObject)
        {
            this.comObject = comObject;
        }
        
        public void Dispose()
        {
            ReleaseComObject(comObject);
        }

        internal static void ReleaseComObject(object comObject)
        {
            // Marshal.IsComObject throws on null, so the null check has to come first.
            if (comObject != null && Marshal.IsComObject(comObject))
            {
                Marshal.ReleaseComObject(comObject);
            }
        }
    }
}
