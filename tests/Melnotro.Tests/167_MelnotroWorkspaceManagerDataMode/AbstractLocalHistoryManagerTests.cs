using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using Melnotro.Tests.GalroZo;
using Melnotro.WorkspaceManager.DataModel;
using RT_ClientServerInterface;
using Xunit;

namespace Melnotro.Tests.WorkspaceManagerDataModel
{
    /// <summary>
    /// The local history of a document kept in its project's History folder: versions are added
    /// as the document is saved, old ones are purged, and the document is reverted to a version.
    /// The project (its folder and name) and the clock are what the workspace would answer; the
    /// host's client is handed in as the host would.
    /// </summary>
    public class AbstractLocalHistoryManagerTests : IDisposable
    {
        private static readonly FieldInfo SpecialFoldersField = typeof(Melnotro.Dxp.Classes.SettingsUtils).GetField("fspecialFoldersList", BindingFlags.NonPublic | BindingFlags.Static);
        private readonly object specialFolders = SpecialFoldersField.GetValue(null);

        private sealed class ProjectHistory : AbstractLocalHistoryManager
        {
            private readonly string folder;
            public DateTime Now = DateTime.Now;

            public ProjectHistory(string folder) { this.folder = folder; }

            protected override string GetProjectName(string aFileName) => "Board";
            protected override string GetProjectPath(string aFileName) => folder;
            protected override DateTime GetCurrentTime() => Now;
        }

        public AbstractLocalHistoryManagerTests()
        {
            // The repository path is expanded by the host's special folders, whose list also asks
            // Windows for the short temp path (kernel32), which Mono lacks: the list holds none.
            var folders = FormatterServices.GetUninitializedObject(SpecialFoldersField.FieldType);
            var variables = folders.GetType().GetField("pathVariables", BindingFlags.NonPublic | BindingFlags.Instance);
            variables.SetValue(folders, Activator.CreateInstance(variables.FieldType));
            SpecialFoldersField.SetValue(null, folders);
            var api = HostObject.Of<IClientAPI_Interface>(new Dictionary<string, Func<object[], object>>());
            DXP.GlobalVars.Client = HostObject.Of<IClient>(new Dictionary<string, Func<object[], object>> { ["GetClientAPI"] = a => api });
        }

        public void Dispose()
        {
            DXP.GlobalVars.Client = null;
            SpecialFoldersField.SetValue(null, specialFolders);
        }

        [Fact]
        public void Reverting_to_a_version_older_than_the_purge_age_restores_it()
        {
            string folder = Path.Combine(Path.GetTempPath(), "history167-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "Board.txt");
            var history = new ProjectHistory(folder);
            history.SetStartPurgingAfter(7);

            File.WriteAllText(file, "one");
            Assert.Equal(1, history.Add(file, string.Empty));
            File.WriteAllText(file, "two");
            Assert.Equal(2, history.Add(file, string.Empty));
            File.WriteAllText(file, "three");

            history.Now = DateTime.Now.AddDays(30);
            Assert.True(history.RevertToVer(file, 2));

            Assert.Equal("two", File.ReadAllText(file));
        }
    }
}
