/*
 * Collects the entities reported by the native model extractor into a flat, deduplicated list
 * whose dependency edges are list indexes. Each DependsOn call adds or finds an entity and appends
 * its index to the entity currently being processed. A StartProcessing call switches the current
 * entity, using the id that DependsOn returned. Parameters and functions are stored with text
 * synthesised from their parts.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SimModelCache
{
    /// <summary>
    /// Callback object to get a model with all the dependencies.
    /// </summary>
    class ModelExtractorCallback : Rt_AdvSim.IModelExtractorCallback
    {
        /// <summary>
        /// DocumentCache reads entry 0 as the requested model. It also fills in Processed and
        /// CacheFrame later, in ProcessEntity.
        /// </summary>
        public List<EntityInfo> Entities { get; } = new List<EntityInfo>();

        /// <summary>
        /// Dependencies holds indexes into the owning Entities list.
        /// </summary>
        public class EntityInfo
        {
            public string Name { get; set; }
            public string Kind { get; set; }
            public string Text { get; set; }
            public CacheFrame CacheFrame { get; set; }

            public List<int> Dependencies { get; set; }
            public bool Processed { get; set; }
        }

        /// <summary>
        /// The entity whose dependencies are currently being reported. It is null until a
        /// StartProcessing call, so dependencies reported before that attach to no parent.
        /// </summary>
        private EntityInfo current;

        //
        // Rt_AdvSim.IModelExtractorCallback
        //
        private System.IntPtr DependsOn(string argName, string argType, string argText)
        {
            // Equal name, kind and text means the same entity. A new entity's index is returned,
            // while an existing one yields -1 but is still added to the current entity's
            // dependencies. For example, reporting the first model twice returns 0 and then -1.
            int index = Entities.FindIndex(x => x.Name == argName && x.Kind == argType && x.Text == argText);

            int indexResult = -1;
            if (index == -1)
            {
                index = Entities.Count;
                Entities.Add(new EntityInfo()
                {
                    Name = argName,
                    Kind = argType,
                    Text = argText,
                    CacheFrame = null,
                    Dependencies = new List<int>(),
                    Processed = false
                });

                indexResult = index;
            }

            current?.Dependencies.Add(index);

            return System.IntPtr.Add(System.IntPtr.Zero, indexResult);
        }


        public System.IntPtr DependsOnModel
            ([MarshalAs(UnmanagedType.BStr)] string argName, ///< Model name
            int argType,   ///< Model type (0 = BJT, 1 = JFET, etc. See Circuit Simulation Help).
            [MarshalAs(UnmanagedType.BStr)] string argText)  ///< Model text
        {
            return DependsOn(argName, Consts.CacheRecordKind_Model, argText);
        }


        public System.IntPtr DependsOnSubckt
            ([MarshalAs(UnmanagedType.BStr)] string argName, ///< Model name
            [MarshalAs(UnmanagedType.BStr)] string argText)  ///< Model text
        {
            return DependsOn(argName, Consts.CacheRecordKind_Subcircuit, argText);
        }


        public System.IntPtr DependsOnParam
            ([MarshalAs(UnmanagedType.BStr)] string argName,   ///< Parameter name
            [MarshalAs(UnmanagedType.BStr)] string argValue)   ///< Parameter value
        {
            // Parameter text is the param prefix followed by the name, " = " and the value; name
            // vcc with value 5 gives the prefix plus vcc = 5.
            return DependsOn(argName, Consts.CacheRecordKind_GlobalParam, Consts.CacheRecord_ParamPrefix + argName + " = " + argValue);
        }


        public System.IntPtr DependsOnFunc
            ([MarshalAs(UnmanagedType.BStr)] string argSignature,   ///< Function signature
            [MarshalAs(UnmanagedType.BStr)] string argBody)         ///< Function body
        {
            // Function text is the func prefix, the signature, and the body wrapped in braces.
            return DependsOn(argSignature, Consts.CacheRecordKind_GlobalFunc, Consts.CacheRecord_FuncPrefix + argSignature + " { " + argBody + " }");
        }


        public void StartProcessingModel
            (System.IntPtr argId)  ///< Id of the referred dependency
        {
            // The id is the index that DependsOn returned for this entity.
            current = Entities[(int)argId];
        }


        public void StartProcessingSubckt
            (System.IntPtr argId)  ///< Id of the referred dependency
        {
            current = Entities[(int)argId];
        }


        public void StartProcessingParam
            (System.IntPtr argId)  ///< Id of the referred dependency
        {
            current = Entities[(int)argId];
        }


        public void StartProcessingFunc
            (System.IntPtr argId)  ///< Id of the referred dependency
        {
            current = Entities[(int)argId];
        }
    }
}
