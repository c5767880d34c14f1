using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Remoting;
using Melnotro.DotNetSupport;
using Melnotro.Tests.HostTests;
using Melnotro.Vcs.SVN.Unicode;
using RT_VcsInterfaces;
using Xunit;

namespace Melnotro.Tests.SvnProvider
{
    /// <summary>
    /// The SVN provider the host creates by name (323's ProviderFactory_Plugin) on the host
    /// stand-in's client: its design repositories kept in the host's VersionControl options, the
    /// working copies it owns; the rules of its repository addresses. (Its SVN client, 234 on
    /// SharpSvn, is a mixed-mode assembly that aborts Mono, so nothing here reaches it.)
    /// </summary>
    public class SvnProviderTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "svnprov-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            DXP.GlobalVars.Client = null;
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        private static IVcsProvider CreateProvider()
        {
            DotNetToolsConstructor.CreateDotNetTools(out var tools);
            var handle = ((IDotNetTools)tools).CreateObject(Path.Combine(HostRun.OutputFolder, "Melnotro.Vcs.SVN.Unicode.dll"),
                "CSharpProviderFactory_Plugin.ProviderFactory_Plugin");
            var factory = handle is ObjectHandle objectHandle ? objectHandle.Unwrap() : handle;
            return (IVcsProvider)factory.GetType().GetMethod("InvokeProviderFactory")
                .Invoke(factory, new object[] { new Host.HostClient(TextWriter.Null, null, new Dictionary<string, string>()) });
        }

        // A design repository registered with credentials in its address keeps the address without
        // them and its user name (never the password) in the options, and is read back from there.
        [Fact]
        public void Design_repositories_are_kept_in_the_host_options_without_passwords()
        {
            var provider = CreateProvider();
            provider.ClearRegisteredDesignVaults();
            var vault = (SVNDesignVault)provider.AddRegisteredDesignVault();
            vault.SetName("Designs");
            vault.SetRepositoryAddress("svn://designer:secret@svn.example:3690/repos/designs");
            provider.SaveOptions();

            provider.ClearRegisteredDesignVaults();
            provider.ReloadOptions();

            Assert.Equal("SVN", provider.GetName());
            Assert.Equal(1, provider.RegisteredDesignVaultCount());
            var loaded = (SVNDesignVault)provider.GetRegisteredDesignVault(0);
            Assert.Equal(new[] { "Designs", "svn://svn.example:3690/repos/designs", "designer", "" },
                new[] { loaded.GetName(), loaded.RepositoryAddress, loaded.GetUserName(), loaded.GetPassword() ?? "" });
        }

        // A project is under SVN when its folder or one above it holds the working copy's .svn.
        [Fact]
        public void A_project_in_a_working_copy_is_under_version_control()
        {
            var provider = CreateProvider();
            Directory.CreateDirectory(Path.Combine(dir, "wc", ".svn"));
            Directory.CreateDirectory(Path.Combine(dir, "wc", "Board"));
            Directory.CreateDirectory(Path.Combine(dir, "plain"));

            Assert.True(provider.IsUnderVersionControl(Path.Combine(dir, "wc", "Board", "Board.PrjPcb")));
            Assert.False(provider.IsUnderVersionControl(Path.Combine(dir, "plain", "Board.PrjPcb")));
        }

        // Addresses: a network one splits into server, port and folder; a file one keeps its
        // repository's folder and the sub-folder in it, escaped in its URL.
        [Fact]
        public void Repository_addresses_split_into_their_parts()
        {
            var network = new SVNConnectionString();
            network.ImportFrom_FullConnectionString("http://svn.example:8080/repos/designs");
            var file = new SVNConnectionString();
            file.ImportFrom_FullConnectionString("file:///C:/My Repos/designs/Board", "file:///C:/My Repos/designs");

            Assert.Equal(new[] { "http", "svn.example", "8080", "/repos/designs" },
                new[] { network.Method, network.NetworkRepositoryServer, network.NetworkRepositoryPort, network.SubDirectoryInRepository });
            Assert.Equal("http://svn.example:8080/repos/designs/lib", network.ExportTo_URL("lib"));
            Assert.Equal("/Board", file.SubDirectoryInRepository);
            Assert.Equal("file:///C:/My%20Repos/designs/Board", file.ExportTo_URL());
        }
    
        // The host creates the factory by name, takes its provider and asks it about the focused project.
        [Fact]
        public void The_host_asks_the_provider_whether_the_focused_project_is_in_a_working_copy()
        {
            Directory.CreateDirectory(Path.Combine(dir, ".svn"));
            string project = Path.Combine(Directory.CreateDirectory(Path.Combine(dir, "Board")).FullName, "Board.PrjPcb");
            File.WriteAllText(project, "");

            var (code, output) = HostRun.Run("--project", project, "--create", "CSharpProviderFactory_Plugin.ProviderFactory_Plugin",
                Path.Combine(HostRun.OutputFolder, "Melnotro.Vcs.SVN.Unicode.dll"), "InvokeProviderFactory");

            Assert.True(code == 0, output);
            Assert.Contains($"Host: CSharpProviderFactory_Plugin.ProviderFactory_Plugin.InvokeProviderFactory: SVN: {project} is under version control", output);
        }
    }
}
