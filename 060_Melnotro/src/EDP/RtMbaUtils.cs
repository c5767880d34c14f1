/*
 * Declares a delegate returning an int with an out pointer, plus a default document name.
 */
using System;

namespace EDP
{
    internal delegate int InterfaceEntry(out IntPtr ptr);
    
    public static class RtMbaUtils
    {
        public const string DefaultMBADocument = "[MBA Document]";
    }
}
