using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface ISchReuseBlockImplementation: a placed reuse block (a schematic block) with
    /// the vault identities of the block and its schematic and PCB snippets, its description and
    /// the names of its server parameters.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchReuseBlockImplementation : IParametrizedGroup
    {
        void AddDocumentFileNameMapping(string originalDocFileName, string mappedDocFileName);
        void AddServerParameterName(string paramName);
        void CalculateAndSetNewReuseBlockName();
        void ClearServerParametersNames();
        string GetState_BlockDescription();
        string GetState_BlockItemGUID();
        string GetState_BlockItemRevisionGUID();
        string GetState_BlockVaultGUID();
        bool IsServerParameterName(string paramName);
        void SetState_BlockDescription(string value);
        void SetState_BlockItemGUID(string value);
        void SetState_BlockItemRevisionGUID(string value);
        void SetState_BlockName(string value);
        void SetState_BlockServerName(string value);
        void SetState_BlockVaultGUID(string value);
        void SetState_PcbSnippetItemGUID(string value);
        void SetState_PcbSnippetItemRevisionGUID(string value);
        void SetState_PcbSnippetVaultGUID(string value);
        void SetState_SchSnippetItemGUID(string value);
        void SetState_SchSnippetItemRevisionGUID(string value);
        void SetState_SchSnippetVaultGUID(string value);
    }
}
