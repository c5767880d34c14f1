// The SolSolutionsByPage operation's result types that the generated files name and hold nowhere (written
// from their callers: the result data factory, the result classes and the operation's interfaces).
namespace Melnotro.PlatformAPIClient
{
    /// <summary>
    /// The SolSolutionsByPage query: one page of the solutions, optionally of one name, with the
    /// fields its result data factory reads.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public class SolSolutionsByPageQueryDocument : global::StrawberryShake.IDocument
    {
        /// <summary>
        /// Private, so the shared Instance is the only document object.
        /// </summary>
        private SolSolutionsByPageQueryDocument()
        {
        }

        /// <summary>
        /// One immutable document, reused for every SolSolutionsByPage request.
        /// </summary>
        public static SolSolutionsByPageQueryDocument Instance { get; } = new SolSolutionsByPageQueryDocument();

        public global::StrawberryShake.OperationKind Kind => global::StrawberryShake.OperationKind.Query;

        /// <summary>
        /// The text is encoded again on each read, so every access allocates new bytes. name is
        /// optional (String), while pageNumber and pageSize are required (Int!), matching the ints
        /// of GetSolutionsByPageAsync. Each solution asks for its id, name and description, the
        /// names of its attachments, documents and software projects, and the type, id and name of
        /// its hardware projects, plus totalCount; every object asks for __typename.
        /// </summary>
        public global::System.ReadOnlySpan<byte> Body => global::System.Text.Encoding.UTF8.GetBytes(
            "query SolSolutionsByPage($name: String, $pageNumber: Int!, $pageSize: Int!) { solSolutionsByPagev2(name: $name, pageNumber: $pageNumber, pageSize: $pageSize) { __typename solutions { __typename id name description attachments { __typename name } esdDocuments { __typename name } softwareProjects { __typename name } hardwareProjects { __typename projectType projectId name } } totalCount } }");

        /// <summary>
        /// A fixed value paired with the algorithm name "md5Hash"; it is not computed from Body at
        /// run time.
        /// </summary>
        public global::StrawberryShake.DocumentHash Hash { get; } = new global::StrawberryShake.DocumentHash("md5Hash", "c054300dcc54720e212bb2e226add70a");

        /// <summary>
        /// Decodes Body back into the query text.
        /// </summary>
        public override string ToString() => global::System.Text.Encoding.UTF8.GetString(Body.ToArray());
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial class SolSolutionsByPage_SolSolutionsByPagev2_Solutions_SoftwareProjects_SftSoftwareProject : ISolSolutionsByPage_SolSolutionsByPagev2_Solutions_SoftwareProjects
    {
        /// <summary>
        /// Software projects are read for their name only, as the query asks.
        /// </summary>
        public SolSolutionsByPage_SolSolutionsByPagev2_Solutions_SoftwareProjects_SftSoftwareProject(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial class SolSolutionsByPage_SolSolutionsByPagev2_Solutions_EsdDocuments_SysEsdDocument : ISolSolutionsByPage_SolSolutionsByPagev2_Solutions_EsdDocuments
    {
        /// <summary>
        /// Documents are likewise read for their name only.
        /// </summary>
        public SolSolutionsByPage_SolSolutionsByPagev2_Solutions_EsdDocuments_SysEsdDocument(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial class SolSolutionsByPage_SolSolutionsByPagev2_Solutions_Attachments_SolAttachment : ISolSolutionsByPage_SolSolutionsByPagev2_Solutions_Attachments
    {
        /// <summary>
        /// Attachments are likewise read for their name only, although SolAttachmentData holds more
        /// fields.
        /// </summary>
        public SolSolutionsByPage_SolSolutionsByPagev2_Solutions_Attachments_SolAttachment(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial class SolSolutionsByPageResult : ISolSolutionsByPageResult
    {
        /// <summary>
        /// Root of the result; the payload holds this page's solutions and the totalCount the query
        /// asks for.
        /// </summary>
        public SolSolutionsByPageResult(ISolSolutionsByPage_SolSolutionsByPagev2 solSolutionsByPagev2)
        {
            SolSolutionsByPagev2 = solSolutionsByPagev2;
        }

        /// <summary>
        /// Set once in the constructor and never checked, so null passes through to callers.
        /// </summary>
        public ISolSolutionsByPage_SolSolutionsByPagev2 SolSolutionsByPagev2 { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial interface ISolSolutionsByPage_SolSolutionsByPagev2_SolSolutionsByPagePayload : ISolSolutionsByPage_SolSolutionsByPagev2
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial interface ISolSolutionsByPage_SolSolutionsByPagev2_Solutions_HardwareProjects_DesProject : ISolSolutionsByPage_SolSolutionsByPagev2_Solutions_HardwareProjects
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial interface ISolSolutionsByPage_SolSolutionsByPagev2_Solutions_SolSolution : ISolSolutionsByPage_SolSolutionsByPagev2_Solutions
    {
    }
}
