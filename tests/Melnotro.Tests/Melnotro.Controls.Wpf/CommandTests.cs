/*
 * Checks the three command forms. RelayCommand<T> receives a typed parameter. The parameterless
 * RelayCommand and SimpleCommand run their action and consult a can-execute test where one is
 * given. With the execute-once option, a command runs a single time and reports that it cannot
 * execute afterwards.
 */
using Melnotro.Controls.Wpf;
using Xunit;

namespace Melnotro.Tests.ControlsWpf
{
    /// <summary>The commands hand the parameter on, ask their can-execute test and, when asked to, run once only.</summary>
    public class CommandTests
    {
        [Fact]
        public void RelayCommandOfT_PassesTheTypedParameter_AndDefaultForAnotherType()
        {
            int? seen = null;
            // A parameter of another type, such as a string, makes CanExecute answer false instead
            // of throwing.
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
    
        [Fact]
        public void ExecuteOnce_RunsTheFirstTimeOnly_AndThenCannotExecute()
        {
            var runs = 0;
            var simple = new SimpleCommand(() => runs++, executeOnce: true);
            // The arguments are no can-execute test and execute-once on. The first run adds 10 and
            // the second is ignored.
            var relay = new RelayCommand<int>(x => runs += x, null, true);

            simple.Execute(null);
            simple.Execute(null);
            relay.Execute(10);
            relay.Execute(10);

            // 1 from SimpleCommand plus 10 from RelayCommand<int> gives 11.
            Assert.Equal(11, runs);
            Assert.False(simple.CanExecute(null));
            // No test was given, yet CanExecute is false once the single run is used.
            Assert.False(relay.CanExecute(1));
        }
    }
}
