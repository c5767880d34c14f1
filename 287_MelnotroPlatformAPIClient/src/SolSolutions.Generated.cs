// The SolSolutions operation's result types that the generated files name and hold nowhere (written
// from their callers: the result data factory, the result classes and the operation's interfaces).
namespace Melnotro.PlatformAPIClient
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial interface ISolSolutions_SolSolutions_Attachments_SolAttachment : ISolSolutions_SolSolutions_Attachments
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial interface ISolSolutions_SolSolutions_EsdDocuments_SysEsdDocument : ISolSolutions_SolSolutions_EsdDocuments
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial interface ISolSolutions_SolSolutions_HardwareProjects_DesProject : ISolSolutions_SolSolutions_HardwareProjects
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial interface ISolSolutions_SolSolutions_SoftwareProjects_SftSoftwareProject : ISolSolutions_SolSolutions_SoftwareProjects
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial interface ISolSolutions_SolSolutions_SolSolution : ISolSolutions_SolSolutions
    {
    }
}
