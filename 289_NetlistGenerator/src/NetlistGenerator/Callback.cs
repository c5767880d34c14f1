using System.Linq;
using NetlistGenerator.Helpers;
using NetlistGenerator.Generators;

namespace NetlistGenerator
{
    public class Callback : ICallback
    {
        /// <summary> 
        /// Document interface. Is passed in from SetDocument method.
        /// </summary>
        private RT_Workspace.IDocument document;

        /// <summary>
        /// Client interface. Is passed in from Initialize method.
        /// </summary>
        public void Initialize(RT_ClientServerInterface.IClient client)
        {
            DXP.GlobalVars.Client = client;
        }

        /// <summary>
        /// Sets document.
        /// </summary>
        public void SetDocument(RT_Workspace.IDocument document)
        {
            this.document = document;
        }

        /// <summary>
        /// Generates an SPICE netlist based on the passed in parameters.
        /// </summary>
        public string GenerateNetlist(string parameters)
        {
            // Returns an empty netlist until both Initialize and SetDocument have run, since the
            // generator needs the shared client and a document.
            if (DXP.GlobalVars.Client == null || document == null) return string.Empty;

            NetlistGenerator.Generators.NetlistGenerator generator = new()
            {
                Document = document,
                Parameters = parameters
            };
            // Reading the generated text runs the generation, so Success is only meaningful after
            // this line.
            string netlist = generator.GeteratedText;
            return generator.Success ? netlist : string.Empty;
        }

    }
}
