/*
 * Builds active BOM managers for a project, optionally tied to a PCB document, through one lazily
 * created shared factory. Both implemented interfaces use the same method names, so the Melnotro
 * interface is implemented explicitly and returns a bare ActiveBomManager, while the public
 * RT_BOM2 methods return that manager wrapped in ProxyActiveBomManager. Each call builds a new
 * BomRepository and a new manager, and only the factory object itself is reused.
 */
using System;

using Melnotro.ActiveBOM.Proxy;
using Melnotro.BOM.Repository;

using RT_BOM2;
using RT_Workspace;

namespace Melnotro.ActiveBOM
{
    public sealed class ActiveBomManagerFactory : IActiveBomManagerFactory, RT_BOM2.IActiveBomManagerFactory
    {
        /// <summary>
        /// Lazy with its default thread-safety mode runs this delegate once, so concurrent first
        /// reads of Instance share one factory.
        /// </summary>
        private static readonly Lazy<IActiveBomManagerFactory> instance = new(() =>
        {
            return new ActiveBomManagerFactory();
        });

        /// <summary>
        /// Private, so Instance is the only way to obtain a factory.
        /// </summary>
        private ActiveBomManagerFactory()
        {
        }

        public static IActiveBomManagerFactory Instance
        {
            get
            {
                return instance.Value;
            }
        }

        IActiveBomManager IActiveBomManagerFactory.GetManagerForProject(IProject project)
        {
            return GetManager(project);
        }

        public RT_BOM2.IActiveBomManager GetManagerForProjectPcb(IProject argProject, IDocument argPcbDocument)
        {
            return GetProxyManager(argProject, argPcbDocument);
        }

        public RT_BOM2.IActiveBomManager GetManagerForProject(IProject argProject)
        {
            return GetProxyManager(argProject);
        }

        IActiveBomManager IActiveBomManagerFactory.GetManagerForProjectPcb(IProject project, IDocument pcbDocument)
        {
            return GetManager(project, pcbDocument);
        }

        // Internal implementations
        private IActiveBomManager GetManager(IProject project, IDocument? pcbDocument = null)
        {
            return GetManager(new BomRepository(project, pcbDocument));
        }

        private IActiveBomManager GetManager(IBomRepository repository)
        {
            return new ActiveBomManager(repository);
        }

        private RT_BOM2.IActiveBomManager GetProxyManager(IProject project, IDocument? pcbDocument = null)
        {
            return GetProxyManager(new BomRepository(project, pcbDocument));
        }

        private RT_BOM2.IActiveBomManager GetProxyManager(IBomRepository repository)
        {
            // The proxy wraps a freshly built ActiveBomManager rather than a shared one.
            return new ProxyActiveBomManager(new ActiveBomManager(repository));
        }
    }
}
