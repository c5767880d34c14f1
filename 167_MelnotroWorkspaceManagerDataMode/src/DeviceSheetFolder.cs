/*
 * Holds one folder added to a project, as the path text it was given and a flag for including
 * subfolders. FolderPath resolves that text on every read: a relative path is joined to the
 * directory of the owning project's file, and anything else is returned as stored.
 */
using TLB = Melnotro.Edp.Interfaces;


namespace Melnotro.WorkspaceManager.DataModel
{
	// A device sheet folder is a single folder that is added to a project
	
	internal class DeviceSheetFolder : DataModel.Connective
	{
        //Constructor
        public DeviceSheetFolder(Connective aDocument,string aFolderPath, bool aIncludeSubFolders) : base(aDocument)
        {
            // Kept exactly as passed; any resolution happens later, in GetState_FolderPath.
            fRawFolderPath = aFolderPath;
            IncludeSubFolders = aIncludeSubFolders;
        }
        public DeviceSheetFolder(DataModel.Connective aSourceDocument, Connective aSource)
            :
            base(aSourceDocument, aSource)
        {

        }

        protected override WS_Interfaces.IAdapter DoCreateAdapter()
        {
            return new DeviceSheetFolderAdapter(this);
        }

        //Property
        public string FolderPath
        {
			// Computed on each read, so the result follows the owner's current project path rather
			// than the one in place at construction.
			get { return GetState_FolderPath(); }
        }
        private string fRawFolderPath;
        public string RawFolderPath
        {
            get { return fRawFolderPath; }
        }
        //Method
        private string GetState_FolderPath()
        {
            string vExpandedPath = fRawFolderPath;
            // Both conditions must hold. An absolute path, or a folder whose owner is not a
            // Project, comes back unchanged. For a project file at C:\Work\Board.PrjPcb and raw
            // text Sheets, the directory C:\Work gets a trailing backslash and C:\Work\ is the
            // base passed with Sheets to the expansion call.
            if (DXP.RtUtils.IsPathRelative(vExpandedPath) && OwnerDocument is DataModel.Project)
            {
                // This attempts to convert the relative path to absolute
                vExpandedPath = Melnotro.Dxp.Classes.VFSAPI.VFS_ExpandRelativePath(
                    DXP.RtUtils.AddSlash(
                        DXP.RtUtils.GetDirectoryName(
                            ((DataModel.Project)OwnerDocument).ProjectFullPath()), '\\'), fRawFolderPath);
            }
            return vExpandedPath;
        }
        public bool IncludeSubFolders { get; set; }
    }
}
