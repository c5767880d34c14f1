/*
 * Builds template objects (meshes or colour legends) on first request and keeps them in a static
 * dictionary keyed by MeshName. Get is the entry point: under a lock it asks GetTemplate for a
 * missing entry, stores the result if it is not null, and returns the stored object. GetMesh and
 * GetJsonColorLegend pass that shared object to a constructor of the requested type, so each
 * caller receives a new instance rather than the cached object itself.
 */
namespace PDNAnalyzer.Source_Code.MeshTemplates
{
    using PDNAnalyzer.Data;
    using PDNAnalyzer.Data.Common;
    using System.Collections.Generic;

    public static class MeshTemplate
    {
        /// <summary>
        /// Keys for the cache; names with no case in GetTemplate, such as Arrow2D and Circle2D,
        /// produce null from every public method here.
        /// </summary>
        public enum MeshName
        {
            Arrow2D,
            Arrows2DSet,
            Arrow3D,
            Arrow3DThin,
            Arrows3DSet,
            Circle2D,

            ProbePoint2D
        }

        /// <summary>
        /// Holds only non-null templates; it is static, shared by all callers, and guarded by
        /// locking on the dictionary itself.
        /// </summary>
        private static Dictionary<MeshName, object> meshesCached = new Dictionary<MeshName, object>();


        //===================================================================================
        public static Mesh GetMesh(MeshName meshName)
        {
            object meshCachedObj = Get(meshName);

            if (meshCachedObj != null)
            {
                return new Mesh(meshCachedObj as Mesh);
            }

            return null;
        }

        //===================================================================================
        public static JsonColorLegend GetJsonColorLegend(MeshName meshName)
        {
            object meshCachedObj = Get(meshName);

            if (meshCachedObj != null)
            {
                return new JsonColorLegend(meshCachedObj as JsonColorLegend);
            }

            return null;
        }

        //===================================================================================
        public static object Get(MeshName meshName)
        {
            // The lookup and the Add run under one lock so two threads cannot both add the same
            // key, which would make Dictionary.Add throw.
            lock (MeshTemplate.meshesCached)
            {
                if (!meshesCached.ContainsKey(meshName))
                {
                    object meshCachedObj = GetTemplate(meshName);
                    // A null template is not stored, so every later request for that name calls
                    // GetTemplate again and again returns null.
                    if (meshCachedObj != null)
                    {
                        MeshTemplate.meshesCached.Add(meshName, meshCachedObj);
                    }
                }
                if (MeshTemplate.meshesCached.ContainsKey(meshName))
                {
                    return MeshTemplate.meshesCached[meshName];
                }
            }

            return null;
        }

        //===================================================================================
        public static object GetTemplate(MeshName meshName)
        {
            // Each case returns whatever that template class's Get builds; any name without a case
            // falls through to null.
            switch (meshName)
            {
                case MeshName.Arrows2DSet:
                    {
                        return MeshTemplateArrows2DSet.Get();
                    }
                case MeshName.Arrow3D:
                    {
                        return MeshTemplateArrow3D.Get();
                    }
                case MeshName.Arrow3DThin:
                    {
                        return MeshTemplateArrow3DThin.Get();
                    }
                case MeshName.Arrows3DSet:
                    {
                        return MeshTemplateArrows3DSet.Get();
                    }
                case MeshName.ProbePoint2D:
                    {
                        return MeshTemplateProbePoint.Get();
                    }
            }

            return null;
        }

    }
}
