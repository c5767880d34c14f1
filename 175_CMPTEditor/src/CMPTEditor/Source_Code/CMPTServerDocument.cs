/*
 * Wraps a host server document whose loading, saving, validation, import, export and vault GUID
 * handling are all handed to whoever subscribes to its events. For load and save, the handler
 * receives a ServerDocumentEventArgs and reports the outcome through IsValid. A failed load also
 * schedules the document to close itself. The two cached modification dates feed the host's reload
 * check. The vault link and GUID methods pass values to subscribers and do nothing, or return a
 * default, when nobody is listening.
 */
using DXP;
using System.ComponentModel;
using System.Runtime.InteropServices;
using CMPTEditor.Utilities;
using System;
using System.IO;
using System.Windows.Forms;
using Melnotro.DOM;
using System.Threading.Tasks;

namespace CMPTEditor.Source_Code
{
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class CMPTServerDocument : ServerDocument, IDisposable, IFreeBinaryDocument
    {
        /// <summary>
        /// Must be set before AddViews is called, either through the four-argument constructor or
        /// directly, or AddViews throws.
        /// </summary>
        public ServerEditorForm ServerEditorForm { get; set; }
        public IServerDocumentView DocumentView { get; set; }

        public CMPTServerDocument(IServerModule argServerModule, string argKind, string argFileName, ServerEditorForm serverEditorForm) : this(argServerModule, argKind, argFileName)
        {
            this.ServerEditorForm = serverEditorForm;
        }

        public CMPTServerDocument(IServerModule argServerModule, string argKind, string argFileName) : base(argServerModule, argKind, argFileName)
        {

        }

        public const string ViewEditorName = "CMPTEditor";

        public void AddViews()
        {
            if (this.ServerEditorForm == null)
            {
                // Without a form there is nothing for the editor view to host, so this fails early
                // instead of registering a broken view.
                throw new System.ArgumentNullException(nameof(this.ServerEditorForm));
            }

            this.DocumentView = new ServerDocumentEditorView(ServerEditorForm, ViewEditorName, this);
            base.AddView(DocumentView);
        }

        /// <summary>
        /// Both dates are in the host's double date format and start at 0 until
        /// UpdateModifiedDateImpl runs.
        /// </summary>
        double docModifiedDate;
        double fileModifiedDate;

        public event EventHandler<ServerDocumentEventArgs> OnFileLoad;
        public event EventHandler<ServerDocumentEventArgs> OnFileSave;

        protected override bool FileLoad()
        {
            bool lbVal = true;
            
            if (OnFileLoad != null)
            {
                ServerDocumentEventArgs args = new ServerDocumentEventArgs
                {
                    FileName = GetFileName()
                };

                OnFileLoad(this, args);
                // With no load subscriber, lbVal stays true and the load succeeds by default.
                lbVal = args.IsValid;
            }

            if(!lbVal)
            {
                // Closing is queued on the captured synchronization context rather than done
                // inline, so FileLoad first returns false to its caller and the close runs
                // afterwards on the same context. Clearing the modified flag first lets the close
                // go ahead without treating the document as having unsaved changes.
                // FromCurrentSynchronizationContext throws if the calling thread has no
                // synchronization context.
                var result = new Task(() =>
                {
                    SetModified(false);
                    GlobalVars.Client.CloseDocument(this);
                });

                result.Start(TaskScheduler.FromCurrentSynchronizationContext());
            }

            return lbVal;
        }

        protected override bool FileSave(string argKind)
        {
            if (OnFileSave != null)
            {
                ServerDocumentEventArgs args = new ServerDocumentEventArgs
                {
                    ArgKind = argKind,
                    FileName = GetFileName(),
                };
                OnFileSave(this, args);
                return args.IsValid;
            }
            // With no save subscriber, the save is reported as successful.
            return true;
        }

        protected override bool SupportsReloadImpl()
        {
            return true;
        }

        protected override void UpdateModifiedDateImpl()
        {
            // If the file has gone missing, fileModifiedDate keeps its last value, and the
            // document date below is still copied from it.
            if (File.Exists(GetFileName()))
            {
                fileModifiedDate = VFS_Utils.GetFileModifiedDateTame(GetFileName());
            }
            // After this call both dates are equal, so the host sees the document as in step with
            // the file until the file date changes.
            docModifiedDate = fileModifiedDate;
        }

        protected override double GetDocumentModifiedDateImpl()
        {
            return this.docModifiedDate;
        }

        protected override double GetFileModifiedDateImpl()
        {
            return fileModifiedDate;
        }

        #region EDMS
        public event EventHandler<ServerDocumentLinkToVaultEventArgs> OnLinkToVault;
        public delegate void SetGuidHandler(object document, string guid);
        public event SetGuidHandler OnSetVaultGuid;
        public event SetGuidHandler OnSetItemGuid;
        public event SetGuidHandler OnSetRevisionGuid;
        public delegate string GetGuidHandler(object document);
        public event GetGuidHandler OnGetVaultGuid;
        public event GetGuidHandler OnGetItemGuid;
        public event GetGuidHandler OnGetRevisionGuid;

        public void LinkToVault(string vaultGuid, string itemGuid, string revisionGuid)
        {
            if (OnLinkToVault != null)
            {
                ServerDocumentLinkToVaultEventArgs args = new ServerDocumentLinkToVaultEventArgs
                {
                    VaultGUID = vaultGuid,
                    ItemGUID = itemGuid,
                    RevisionGUID = revisionGuid
                };

                OnLinkToVault(this, args);
            }
        }

        public delegate bool ValidateHandler(object document);
        public event ValidateHandler OnValidate;
        public bool Validate()
        {
            // Returns false when no handler is attached. With several handlers, only the last
            // one's return value is used.
            return OnValidate == null ? false : OnValidate.Invoke(this);
        }

        public delegate void ImportHandler(object document, string extension);
        public event ImportHandler OnImport;
        public void Import(string extension)
        {
            if (OnImport != null)
            {
                OnImport.Invoke(this, extension);
            }
        }

        public event EventHandler OnExport;
        public void Export()
        {
            if (OnExport != null)
            {
                OnExport.Invoke(this, new EventArgs());
            }
        }

        public void Dispose()
        {
            // Nothing to do.
        }
        #endregion

        #region COM Support
        [DispId(3054)]
        public string GetVaultGUID()
        {
            // Every GUID getter returns string.Empty when no handler is attached.
            return OnGetVaultGuid == null ? string.Empty : OnGetVaultGuid(this);
        }

        [DispId(3055)]
        public string GetItemGUID()
        {
            return OnGetItemGuid == null ? string.Empty : OnGetItemGuid(this);
        }

        [DispId(3056)]
        public string GetRevisionGUID()
        {
            return OnGetRevisionGuid == null ? string.Empty : OnGetRevisionGuid(this);
        }

        [DispId(3057)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void GetItems(rt_basic.IInterfaceList argItems)
        {
        }

        [DispId(3058)]
        public void SetVaultGUID(string argVaultGUID)
        {
            if (OnSetVaultGuid != null)
            {
                OnSetVaultGuid(this, argVaultGUID);
            }
        }

        [DispId(3059)]
        public void SetItemGUID(string argItemGUID)
        {
            if (OnSetItemGuid != null)
            {
                OnSetItemGuid(this, argItemGUID);
            }
        }

        [DispId(3060)]
        public void SetRevisionGUID(string argRevisionGUID)
        {
            if (OnSetRevisionGuid != null)
            {
                OnSetRevisionGuid(this, argRevisionGUID);
            }
        }

        [DispId(3061)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetItems(rt_basic.IInterfaceList argItems)
        {
        }
        #endregion

        protected override bool SupportsServiceImpl(string argServiceName)
        {
            // Adds "FreeBinaryDocument" to whatever services the base class already reports.
            return base.SupportsServiceImpl(argServiceName) || argServiceName == "FreeBinaryDocument";
        }
    }
}
