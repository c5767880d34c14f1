/*
 * Entry point for the GeneratePatterns command: each call builds a fresh Generator and runs it,
 * and the view and parameters are not used.
 */
using DXP;

namespace PatternsGen
{
    public class Commands
    {
        private void StartGenerator()
        {
            var generator = new Generator();
            generator.RunGenerator();
        }

        public void CommandGeneratePatterns(IServerDocumentView view, string parameters)
        {
            this.StartGenerator();
        }
    }
}
