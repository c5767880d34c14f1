/*
 * Id markers: two suffixes wrapped in underscores, and three separators that all use '#', so the
 * same character splits wire, multipart and interface ids.
 */
namespace Melnotro.Sch.Base
{
    public static class SpecialIdsConsts
    {
        public const string NextIdSuffix = "_NEXTID_";
        public const string MixedIdSuffix = "_MIXEDID_";
        public const char HarnessCompoundWireIdSeparator = '#';
        public const char HarnessMultipartComponentIdSeparator = '#';
        public const char EsdInterfaceIdSeparator = '#';
    }
}
