using Melnotro.Controls.Wpf;
using Xunit;

namespace Melnotro.Tests.ControlsWpf
{
    /// <summary>The commands hand the parameter on and ask their can-execute test.</summary>
    public class CommandTests
    {
        [Fact]
        public void RelayCommandOfT_PassesTheTypedParameter_AndDefaultForAnotherType()
        {
            int? seen = null;
            var command = new RelayCommand<int>(x => seen = x, x => x > 0);

            command.Execute(4);
            Assert.Equal(4, seen);
            Assert.True(command.CanExecute(1));
            Assert.False(command.CanExecute("text"));
        }

        [Fact]
        public void ParameterlessForms_RunTheirAction_AndAskTheirTest()
        {
            var runs = 0;
            var allowed = false;
            var relay = new RelayCommand(() => runs++, () => allowed);
            var simple = new SimpleCommand(() => runs++);

            relay.Execute(null);
            simple.Execute(null);

            Assert.Equal(2, runs);
            Assert.False(relay.CanExecute(null));
            allowed = true;
            Assert.True(relay.CanExecute(null));
            Assert.True(simple.CanExecute(null));
        }
    }
}
