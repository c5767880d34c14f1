/*
 * Shared names and literals for the cache: XML tag and attribute names, parameter names and the
 * parts of cache location strings. CacheParamName comes from the workspace system parameter name
 * table. AddModel appends the document unique id to it, which is why GetCachedModels matches
 * parameter names by prefix.
 */
using RT_Workspace;

namespace SimModelCache
{
    internal static class Consts
    {
        public static string CacheParamName => RT_Workspace.Consts.cSystemParameterNames[TSystemParameterKind.eSystemParameter_SimulationModelCache];
        public static string CacheLocationParamName => "SimulationCacheLocation";
        public static string CacheLocationPrefix => "document_sim_cache";
        /// <summary>
        /// The single separator for every location string built or parsed here and in
        /// DM_DocumentCache.
        /// </summary>
        public static char CacheLocationSplitSymbol => '\\';
        public static string CacheTag_Root => "root";
        public static string CacheTag_DocumentId => "DocumentId";
        public static string CacheTag_CacheFrame => "CacheFrame";
        public static string CacheTag_Model => "Model";
        public static string CacheTag_Text => "Text";
        public static string CacheTag_Dependency => "Dependency";
        public static string CacheAttribute_Number => "Number";
        public static string CacheAttribute_Name => "Name";
        public static string CacheAttribute_Kind => "Kind";
        public static string CacheRecordKind_Model => "MDL";
        public static string CacheRecordKind_Subcircuit => "CKT";
        public static string CacheRecordKind_GlobalParam => "GlobalParam";
        public static string CacheRecordKind_GlobalFunc => "GlobalFunc";
        public static string CacheRecord_ParamPrefix => ".param ";
        public static string CacheRecord_FuncPrefix => ".func ";
    }
}
