/*
 * Declares a COM interface over an output job document. Indexed getters paired with counts read
 * its outputers and output media, and a per-medium getter and count read the outputers tied to one
 * medium. Further calls create and remove outputers and get or set the variant scope and name.
 * BeginModifyOutputer and EndModifyOutputer bracket an edit, but only the begin call names the
 * outputer.
 */
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("FEA258C4-7D9B-4B61-8B88-CBFEB1B1809D")]
    public interface IWSM_OutputJobDocument
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IOutputer GetState_Outputer(int argIndex);
        int GetState_OutputerCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IOutputMedium GetState_OutputMedium(int argIndex);
        int GetState_OutputMediumCount();
        /// <summary>
        /// Both this getter and the count below take the same medium pointer, so argi is meant to
        /// range over that medium's count.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IOutputer GetState_MediumOutputer([MarshalAs(UnmanagedType.Interface)] IOutputMedium argOutputMedium, int argi);
        int GetState_MediumOutputersCount([MarshalAs(UnmanagedType.Interface)] IOutputMedium argOutputMedium);
        /// <summary>
        /// All three names cross as input-only BSTRs, and the new outputer comes back as a COM
        /// interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IOutputer CreateOutputer([MarshalAs(UnmanagedType.BStr), In] string argOutputCategoryName, [MarshalAs(UnmanagedType.BStr), In] string argPredefinedOutputName, [MarshalAs(UnmanagedType.BStr), In] string argOutputerName);
        [return: MarshalAs(UnmanagedType.I1)]
        bool BeginModifyOutputer([MarshalAs(UnmanagedType.Interface), In] IOutputer argOutputer);
        /// <summary>
        /// Takes no outputer, so the edit it closes is whatever state the implementation kept since
        /// BeginModifyOutputer.
        /// </summary>
        void EndModifyOutputer();
        TOutputJobVariantScope GetState_VariantScope();
        void SetState_VariantScope(TOutputJobVariantScope argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_VariantName();
        void SetState_VariantName([MarshalAs(UnmanagedType.BStr)] string argName);
        [return: MarshalAs(UnmanagedType.I1)]
        bool RemoveOutputer([MarshalAs(UnmanagedType.Interface), In] IOutputer argOutputer);
    }
}
