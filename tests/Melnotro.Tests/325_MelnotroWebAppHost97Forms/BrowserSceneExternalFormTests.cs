using System;
using System.Collections.Generic;
using Melnotro.Tests.GalroZo;
using Melnotro.WebAppHost97.Forms;
using RT_ClientServerInterface;
using Xunit;

namespace Melnotro.Tests.WebAppHost97Forms
{
    /// <summary>
    /// A scene's browser form: targets inside the scene are found under its base address and
    /// reported from the scene's address.
    /// </summary>
    public class BrowserSceneExternalFormTests : IDisposable
    {
        private sealed class Navigation : INavigationSystem
        {
            /// <summary>
            /// argCommand is left untouched, and every destination gets the same scene name.
            /// </summary>
            public void ParseDestinationString(string argDestination, ref string argSceneName, ref string argCommand, ref string argAddress)
            {
                argSceneName = "Docs";
                argAddress = argDestination;
            }
        }

        public void Dispose() => DXP.GlobalVars.Client = null;

        [Fact]
        public void Relative_targets_go_under_the_base_and_are_reported_from_the_scene()
        {
            var navigation = new Navigation();
            DXP.GlobalVars.Client = HostObject.Of<IClient>(new Dictionary<string, Func<object[], object>> { ["GetNavigationSystem"] = _ => navigation });
            var form = new BrowserSceneExternalForm("scene://Docs/", "http://127.0.0.1/docs/", false);

            form.NavigateTo("guide/start.html");
            Assert.Equal("scene://Docs/guide/start.html", form.GetAddress());
            Assert.Equal("guide/start.html", form.GetCaption());

            form.NavigateTo("https://127.0.0.1:9/other");
            Assert.Equal("https://127.0.0.1:9/other", form.GetAddress());
        }
    }
}
