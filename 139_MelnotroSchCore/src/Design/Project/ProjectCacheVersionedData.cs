/*
 * Caches a value derived from a project and regenerates it lazily when the project's Version
 * changes. GetValue compares the stored version with project.Version. On a mismatch it calls the
 * generator and records the current version.
 */
using System;
using NLog;

namespace Melnotro.Sch.Core.Design.Project
{
    public class ProjectCacheVersionedData<T>
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly ProjectData project;
        private readonly Func<T> generateValueFunc;
        private T value;
        private int version;

        public ProjectCacheVersionedData(ProjectData project, Func<T> generateValueFunc)
        {
            this.project = project;
            this.generateValueFunc = generateValueFunc;
            // -1 marks that nothing has been generated yet.
            version = -1;
        }

        /// <summary>
        /// Copies the cached value and version from another cache but binds to a new project and
        /// generator; the copied value is reused only while the new project's Version equals the
        /// copied version.
        /// </summary>
        public ProjectCacheVersionedData(ProjectData project, Func<T> generateValueFunc, ProjectCacheVersionedData<T> cache)
        {
            this.project = project;
            this.generateValueFunc = generateValueFunc;
            value = cache.value;
            version = cache.version;
        }

        public T GetValue()
        {
            if (!IsUpToDate())
            {
                value = generateValueFunc.Invoke();
                version = project.Version;
            }

            return value;
        }

        private bool IsUpToDate()
        {
            return version == project.Version;
        }
    }
}
