using System;
using System.Collections.Generic;
#if __CROSSPLATFORM__
using System.Drawing.Imaging;
#else
using System.Windows;
#endif

namespace ClipperLib
{
    using Line = List<IntPoint>;

    using cInt = Int64;

    internal class ClipperException : Exception
    {
        public ClipperException(string description) : base(description) { }
    }
}
