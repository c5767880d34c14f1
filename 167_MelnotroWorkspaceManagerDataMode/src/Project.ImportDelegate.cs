namespace Melnotro.WorkspaceManager.DataModel
{
    internal partial class Project
    {
        /// <summary>One numbered section's import routine, for example Import_FromFileDocument.</summary>
        public delegate void TImportSectionProc(int index, RT_ClientServerInterface.IOptionsReader iniFile, ref bool aIsModified);

        /// <summary>
        /// Imports the numbered sections prefix1, prefix2, ... with the given routine. Numbering
        /// starts at 1 and stops at the first missing section, so a gap drops every section
        /// after it (as the to-do list and revision reference readers do). A routine that
        /// meets bad data sets <paramref name="containsError"/>; it is never cleared here.
        /// </summary>
        public void Import_FromIni_Delegate(string prefix, TImportSectionProc proc, ref bool containsError,
            RT_ClientServerInterface.IOptionsReader f)
        {
            if (f == null || proc == null)
            {
                return;
            }
            for (int i = 1; f.SectionExists(prefix + i); i++)
            {
                proc(i, f, ref containsError);
            }
        }
    }
}
