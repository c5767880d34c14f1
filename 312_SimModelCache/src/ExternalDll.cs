/*
 * Wraps entry points of a native simulation data library through P/Invoke and turns their pointer
 * outputs into managed values. The two list functions share one pattern: the native call returns a
 * flag, a count, a pointer to an array of ANSI name pointers and a pointer to an array of int
 * kinds. The wrapper walks both arrays to build ModelInfo records. TopLevelModelText returns
 * trimmed ANSI text, while ExtractModelWithDependenciesToCallback passes wide strings and reports
 * entities through an IModelExtractorCallback such as ModelExtractorCallback.
 */
using System.Collections.Generic;

namespace SimModelCache
{
    static class ExternalDll
    {
        /// <summary>
        /// Native signature: the bool result is marshalled as a single byte and the file name as an
        /// ANSI string.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("System\\SimDataEngine.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        private static extern bool GetModelListFromLib(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]string file_name,
            out System.IntPtr top_level_models_list_begin,
            out System.IntPtr model_descriptions_list_begin,
            out System.IntPtr model_types,
            out int models_number);


        /// <summary>
        /// Returns false with an empty list when the native call fails. On success, each of the
        /// models_number entries becomes a ModelInfo with only Name and Kind set.
        /// </summary>
        public static bool GetModelListFromLib(string file_name, out List<ModelInfo> models)
        {
            models = new List<ModelInfo>();

            System.IntPtr top_level_models_list_begin;
            System.IntPtr model_descriptions_list_begin;
            System.IntPtr model_types;
            int models_number;

            if (GetModelListFromLib(file_name, out top_level_models_list_begin, out model_descriptions_list_begin, out model_types, out models_number))
            {
                for (int i = 0; i < models_number; ++i)
                {
                    // Entry i is read at byte offset i times the element size. In a 64-bit
                    // process, entry 3's name pointer sits at offset 24 of the pointer array and
                    // its kind at offset 12 of the int array.
                    int kind = System.Runtime.InteropServices.Marshal.ReadInt32(model_types, System.Runtime.InteropServices.Marshal.SizeOf(typeof(int)) * i);
                    string name = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(
                        System.Runtime.InteropServices.Marshal.ReadIntPtr(top_level_models_list_begin, System.Runtime.InteropServices.Marshal.SizeOf(typeof(System.IntPtr)) * i)
                        );

                    // A kind value of -2 maps to the subcircuit record kind, and every other value
                    // maps to the model kind.
                    models.Add(new ModelInfo()
                    {
                        Name = name,
                        Kind = kind == -2 ? Consts.CacheRecordKind_Subcircuit : Consts.CacheRecordKind_Model
                    });
                }
                return true;
            }
            return false;
        }


        [System.Runtime.InteropServices.DllImport("System\\SimDataEngine.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        private static extern bool GetModelListFromText(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]string text,
            out System.IntPtr top_level_models_list_begin,
            out System.IntPtr model_descriptions_list_begin,
            out System.IntPtr model_types,
            out int models_number);


        /// <summary>
        /// Same as GetModelListFromLib, except that it parses the model text passed in instead of a
        /// file.
        /// </summary>
        public static bool GetModelListFromText(string text, out List<ModelInfo> models)
        {
            models = new List<ModelInfo>();

            System.IntPtr top_level_models_list_begin;
            System.IntPtr model_descriptions_list_begin;
            System.IntPtr model_types;
            int models_number;

            if (GetModelListFromText(text, out top_level_models_list_begin, out model_descriptions_list_begin, out model_types, out models_number))
            {
                for (int i = 0; i < models_number; ++i)
                {
                    int kind = System.Runtime.InteropServices.Marshal.ReadInt32(model_types, System.Runtime.InteropServices.Marshal.SizeOf(typeof(int)) * i);
                    string name = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(
                        System.Runtime.InteropServices.Marshal.ReadIntPtr(top_level_models_list_begin, System.Runtime.InteropServices.Marshal.SizeOf(typeof(System.IntPtr)) * i)
                        );

                    models.Add(new ModelInfo()
                    {
                        Name = name,
                        Kind = kind == -2 ? Consts.CacheRecordKind_Subcircuit : Consts.CacheRecordKind_Model
                    });
                }
                return true;
            }
            return false;
        }


        [System.Runtime.InteropServices.DllImport("System\\SimDataEngine.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern System.IntPtr TopLevelModelText(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]string text,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]string modelName,
            int modelType);


        /// <summary>
        /// Passes -1 as the model type and trims surrounding whitespace from the returned text.
        /// </summary>
        public static string TopLevelModelText(string text, string modelName)
        {
            return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(TopLevelModelText(text, modelName, -1)).Trim();
        }


        /// <summary>
        /// Unlike the other imports, strings go as UTF-16, and results arrive through calls on the
        /// callback rather than through a return value.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("System\\SimDataEngine.dll")]
        public static extern void ExtractModelWithDependenciesToCallback(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]string text,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]string modelName,
            int modelType,
            Rt_AdvSim.IModelExtractorCallback callback);
    }
}
