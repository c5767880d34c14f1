/*
 * Registers the Git integration's services in a dependency container so that GitProvider and
 * everything it depends on can later be resolved. Each contract is mapped to its implementation
 * and a lifetime through fluent calls chained on the container, and Initialize must run before
 * anything resolves those contracts.
 */
using System;

using Melnotro.Vcs.Git.Contracts;
using Melnotro.Vcs.Git.Contracts.Interfaces;
using Melnotro.Vcs.Git.Contracts.Interfaces.Services;
using Melnotro.Vcs.Git.Implementation;
using Melnotro.Vcs.Git.Implementation.LibGit2;
using Melnotro.Vcs.Git.InversionOfControl;
using Melnotro.Vcs.Git.Services;

namespace Melnotro.Vcs.Git
{
    public static class Bootstrapper
    {
        public static void Initialize(DependencyContainer container)
        {
            // The host client is registered as an instance read from DXP.GlobalVars.Client at this
            // moment, so that global must be assigned before Initialize is called.
            // Func<IGitService> is registered so consumers such as GitProvider can obtain git
            // services through a delegate. Registrations without a lifetime argument fall back to
            // the container's own default.
            container.RegisterInstanceFactoryMethodFor<RT_ClientServerInterface.IClient>(DXP.GlobalVars.Client, Lifetime.PerDependency)
                     .Register<IGitPreferences,
                         GitPreferences>(Lifetime.PerDependency)
                     .Register<IIconService, IconService>(Lifetime.PerDependency)
                     .Register<IGitService, NGitService>(Lifetime.PerResolve)
                     .Register<Func<IGitService>, Func<NGitService>>(Lifetime.PerResolve)
                     .Register<IGitDesignVaultFactory, GitDesignVaultFactory>(Lifetime.PerDependency)
                     .Register<IFileSystemService, FileSystemService>(Lifetime.PerResolve)
                     .Register<ICredentialsService, CredentialsService>(Lifetime.PerDependency)
                     .Register<IStorageService<byte[]>,
                         RegistryByteArrayStorageService>(Lifetime.PerResolve, string.Empty)
                     .Register<IStorageService<string>, RegistryStringStorageService>(Lifetime.PerResolve,
                         string.Empty)
                     .Register<ISerializationService<byte[]>,
                         BinarySerializationService>(Lifetime.PerResolve)
                     .Register<ICacheService, MemoryCacheService>(Lifetime.PerResolve)
                     .Register<IGitProvider, GitProvider>(Lifetime.PerResolve)
                     .Register<IGitVcsFileNamesFactory, GitVcsFileNamesFactory>(Lifetime.PerDependency)
                     .Register<ICredentialsProvider, CredentialsProvider>()
                     .Register<ISettingsService, SettingsService>(Lifetime.PerDependency)
                     .Register<IIconService, IconService>(Lifetime.PerDependency)
                     .Register<LibGitService>()
                     .Register<UserIdentityService>()
                     ;
        }
    }
}
