/*
 * Backs the edit-component-variant dialog: it shows details of the component a library link points
 * to, lets the user swap that component, and checks the chosen symbol before closing. The
 * constructor loads the display properties through either the vault path (managed revisions) or
 * the library path, chosen by whether the link is linked to a vault. ReplaceComponent runs a
 * component search, rewrites the caller's link object in place and reloads the properties.
 * ValidateAndApply loads the linked symbol and, for alternate parts, checks pin compatibility
 * against the test component. It sets the window's DialogResult to true only when that passes,
 * after which the caller reads VariationKind.
 */
using System.Globalization;
using System.IO;
using System.Windows.Input;
using System.Windows.Media;
using Melnotro.Controls.Wpf;
using Melnotro.WorkspaceManager.UI.Utils;
using DevExpress.Mvvm;
using RT_ComponentSearch;
using RT_LibraryInterface;
using RT_Workspace;
using Rt_EDMS;
using Rt_Schematic;

namespace Melnotro.WorkspaceManager.UI.ViewModels
{
    internal class EditComponentVariantDialogViewModel : NotifyPropertyChangedBase
    {
        #region Private Members
        /// <summary>
        /// The caller's own link object; replace operations and the footprint fill write straight
        /// into it, so those edits are visible to the caller.
        /// </summary>
        private IComponentLibraryLink libraryLink;
        /// <summary>
        /// Taken from global state when the view model is created; loads call it null-conditionally
        /// and fall back when it yields nothing.
        /// </summary>
        private ISch_ServerInterface schServer = SCH.GlobalVars.SchServer;
        private ILibraryInterface libraryInterface = EDP.Utils.GetLibraryInterface();

        /// <summary>
        /// The component a new symbol is compared against for pin compatibility; when it is null,
        /// that check is skipped.
        /// </summary>
        private ISch_Component testSchComponent;
        /// <summary>
        /// Placeholder text for fields that could not be read because the component could not be
        /// loaded.
        /// </summary>
        private const string Unavailable = "Unavailable";
        private TVariationKind variationKind;
        private string designItemId;
        private string comment;
        private string description;
        private string sourceLibraryName;
        private string databaseTableName;
        private bool isDatabaseTableNameVisible;
        private string revisionHrid;
        private Color revisionStateColor;
        private string revisionName;
        private string revisionDescription;
        private string vaultHrid;
        private bool isManangedComponent;
        private bool isValidComponent;
        #endregion

        #region Constructors
        public EditComponentVariantDialogViewModel(IComponentLibraryLink libraryLink, TVariationKind variationKind, ISch_Component testSchComponent, bool libLinkOnly)
        {
            this.libraryLink = libraryLink;
            this.testSchComponent = testSchComponent;
            this.variationKind = variationKind;
            IsVariationLinkOnly = libLinkOnly;

            ReplaceComponentCommand = new DelegateCommand(ReplaceComponent);
            ValidateAndApplyCommand = new RelayCommand<Window>(ValidateAndApply);
            NavigateToComponentCommand = new DelegateCommand(NavigateToComponent);

            // Vault-linked links load as managed revisions and all others through the schematic
            // library; the same test later picks the search and navigation paths.
            if (libraryLink.DM_IsLinkedToVault())
            {
                LoadAlternateComponentAsManagedComponent(libraryLink);
            }
            else
            {
                LoadAlternateComponentAsLibraryComponent(libraryLink);
            }
        }
        #endregion

        #region Public Properties

        public TVariationKind VariationKind
        {
            get => variationKind;
            set
            {
                Set(ref variationKind, value);
                // ShowAlternatePart is derived from VariationKind, so its change must be raised
                // here for bindings to refresh.
                OnPropertyChanged(nameof(ShowAlternatePart));
            }
        }

        public bool ShowAlternatePart => this.VariationKind == TVariationKind.eAlternatePart;
        public bool IsVariationLinkOnly { get; private set; }

        public string DesignItemId
        {
            get => designItemId;
            private set => Set(ref designItemId, value);
        }

        public string Comment
        {
            get => comment;
            private set => Set(ref comment, value);
        }

        public string Description
        {
            get => description;
            private set => Set(ref description, value);
        }

        public string SourceLibraryName
        {
            get => sourceLibraryName;
            private set => Set(ref sourceLibraryName, value);
        }

        public string DatabaseTableName
        {
            get => databaseTableName;
            private set => Set(ref databaseTableName, value);
        }

        public bool IsDatabaseTableNameVisible
        {
            get => isDatabaseTableNameVisible;
            private set => Set(ref isDatabaseTableNameVisible, value);
        }

        public string RevisionHrid
        {
            get => revisionHrid;
            private set => Set(ref revisionHrid, value);
        }

        public Color RevisionStateColor
        {
            get => revisionStateColor;
            private set => Set(ref revisionStateColor, value);
        }

        public string RevisionName
        {
            get => revisionName;
            private set => Set(ref revisionName, value);
        }

        public string RevisionDescription
        {
            get => revisionDescription;
            private set => Set(ref revisionDescription, value);
        }

        public string VaultHrid
        {
            get => vaultHrid;
            private set => Set(ref vaultHrid, value);
        }

        public bool IsManagedComponent
        {
            get => isManangedComponent;
            set => Set(ref isManangedComponent, value);
        }

        public bool IsValidComponent
        {
            get => isValidComponent;
            set => Set(ref isValidComponent, value);
        }

        public ICommand ReplaceComponentCommand { get; }
        public ICommand ValidateAndApplyCommand { get; }
        public ICommand NavigateToComponentCommand { get; }
        #endregion

        #region Private Methods
        /// <summary>
        /// Fills the library-component properties. An invalid link leaves them unset, with
        /// IsValidComponent false. If the symbol cannot be loaded, including when schServer is
        /// null, the values come from the link itself, with Comment and Description set to
        /// Unavailable.
        /// </summary>
        private void LoadAlternateComponentAsLibraryComponent(IComponentLibraryLink libraryLink)
        {
            void LoadAleternateComponentFromLibraryLink()
            {
                IsManagedComponent = false;
                DesignItemId = libraryLink.DM_DesignItemID();
                Comment = Unavailable;
                Description = Unavailable;
                SourceLibraryName = libraryLink.DM_SourceLibraryName();
                DatabaseTableName = libraryLink.DM_DatabaseTableName();
                IsDatabaseTableNameVisible = !string.IsNullOrEmpty(DatabaseTableName);
            }

            if (!ValidateComponentLink())
            {
                return;
            }

            // Loads a temporary copy of the symbol only to read its properties; the finally block
            // destroys it even if a getter throws.
            ISch_Component schComp = schServer?.LoadComponent(libraryLink.DM_LibIdentifierKind(), libraryLink.DM_LibraryIdentifier(), libraryLink.DM_DesignItemID());
            if (schComp != null)
            {
                try
                {
                    IsManagedComponent = false;
                    DesignItemId = schComp.GetState_DesignItemId();
                    // A component without a comment object yields a null Comment rather than
                    // Unavailable.
                    Comment = schComp.GetState_SchComment()?.GetState_Text();
                    Description = schComp.GetState_ComponentDescription();
                    SourceLibraryName = schComp.GetState_SourceLibraryName();
                    DatabaseTableName = schComp.GetState_DatabaseTableName();
                    IsDatabaseTableNameVisible = !string.IsNullOrEmpty(DatabaseTableName);
                }
                finally
                {
                    ISch_BasicContainer container = schComp;
                    schServer.DestroySchObject(ref container);
                }
                
            }
            else
            {
                LoadAleternateComponentFromLibraryLink();
            }
        }

        /// <summary>
        /// Chooses between live vault data and link-only values. A missing or disabled vault, or a
        /// revision not found in it, falls back to the link's design item ID, with the other fields
        /// set to Unavailable.
        /// </summary>
        private void LoadAlternateComponentAsManagedComponent(IComponentLibraryLink libraryLink)
        {
            void LoadAleternateComponentFromLibraryLink()
            {
                IsManagedComponent = true;
                RevisionHrid = libraryLink.DM_DesignItemID();
                // Alpha 0 makes the fallback state colour fully transparent.
                RevisionStateColor = System.Windows.Media.Color.FromArgb(0, 255, 255, 255);
                RevisionName = Unavailable;
                RevisionDescription = Unavailable;
                VaultHrid = Unavailable;
            }

            if (!ValidateComponentLink())
            {
                return;
            }

            var vault = EDP.Utils.GetVaultManager().GetInstalledVaultByGUID(libraryLink.DM_VaultGUID());
            if (vault == null || !vault.GetEnabled())
            {
                LoadAleternateComponentFromLibraryLink();
                return;
            }

            var revision = vault.ItemRevisionByGUID(libraryLink.DM_RevisionGUID());
            if (revision == null)
            {
                LoadAleternateComponentFromLibraryLink();
                return;
            }

            LoadAlternateComponentAsManagedComponent(vault, revision);
        }

        /// <summary>
        /// Also called after a replace with a freshly resolved vault and revision. It repeats the
        /// null and enabled checks, and if they fail it does nothing, leaving earlier values in
        /// place.
        /// </summary>
        private void LoadAlternateComponentAsManagedComponent(IEDMS_Vault vault, IULB_ItemRevision revision)
        {
            System.Windows.Media.Color RevisionStateToColor()
            {
                // The lifecycle state's text colour is parsed as hexadecimal, so "FF" gives 255. A
                // missing state or unparsable text leaves outColor at 0, because TryParse sets its
                // out value to 0 on failure, and that 0 is still converted.
                uint.TryParse(vault.LifeCycleStateByGUID(revision.GetLifeCycleStateGUID())?.GetTextColor(), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var outColor);
                return Melnotro.Edp.UI.Utils.ColorUtils.PcbColorToColor(outColor);
            }

            if (vault == null || !vault.GetEnabled() || revision == null)
            {
                return;
            }
            IsManagedComponent = true;
            RevisionHrid = revision.GetHRID();
            RevisionStateColor = RevisionStateToColor();
            RevisionName = revision.GetName();
            RevisionDescription = revision.GetDescription();
            VaultHrid = vault.GetHRID();
        }

        /// <summary>
        /// Refreshes IsValidComponent from the link so bindings follow it; this runs before each
        /// load and again after a replace.
        /// </summary>
        private bool ValidateComponentLink()
        {
            IsValidComponent = libraryLink.DM_IsValid();
            return IsValidComponent;
        }

        /// <summary>
        /// Opens the component search seeded with the current link, then rewrites the link from the
        /// chosen result. Nothing changes if the search service is missing or the user cancels. A
        /// managed choice whose vault or revision cannot be resolved also leaves the link
        /// untouched.
        /// </summary>
        private void ReplaceComponent()
        {
            void ReloadLibraryLinkFromManagedComponent(TManagedComponentRevision component)
            {
                var vault = EDP.Utils.GetVaultManager().GetInstalledVaultByGUID(component.VaultGUID);
                if (vault == null || !vault.GetEnabled())
                {
                    return;
                }

                var revision = vault.ItemRevisionByGUID(component.ItemRevision.GetGUID());
                if (revision == null)
                {
                    return;
                }

                string libraryIdentifier = libraryInterface.FindComponentDisplayPath(RT_Library.TLibIdentifierKind.eLibIdentifierKind_FullPath,
                                                                                     vault.GetHRID(),
                                                                                     revision.GetHRID());
                // Clears any database-table binding left from a previous library component before
                // the vault identifiers are written.
                libraryLink.DM_SetDatabaseTableName(string.Empty);
                libraryLink.DM_SetUseDBTableName(false);

                libraryLink.DM_SetVaultGUID(vault.GetVaultGUID());
                libraryLink.DM_SetItemGUID(revision.GetItemGUID());
                libraryLink.DM_SetRevisionGUID(revision.GetGUID());
                // The design item ID and the symbol reference both take the revision's HRID, and
                // the source library name takes the vault's HRID.
                libraryLink.DM_SetDesignItemID(revision.GetHRID());
                libraryLink.DM_SetSymbolReference(revision.GetHRID());

                libraryLink.DM_SetSourceLibraryName(vault.GetHRID());
                libraryLink.DM_SetUseLibraryName(true);
                libraryLink.DM_SetLibraryIdentifier(libraryIdentifier);
                libraryLink.DM_SetLibIdentifierKind(RT_Library.TLibIdentifierKind.eLibIdentifierKind_FullPath);
                libraryLink.DM_SetFootprint(component.FootprintName);

                // Refreshes the managed properties directly from the resolved vault and revision
                // instead of re-reading the link.
                LoadAlternateComponentAsManagedComponent(vault, revision);
            }

            void ReloadLibraryLinkFromLibraryComponent(LibraryComponentIdentifier component)
            {
                libraryInterface.FindLibraryInformation(RT_Library.TLibIdentifierKind.eLibIdentifierKind_FullPath,
                                                        component.LibraryIdentifier,
                                                        component.DesignItemID,
                                                        out string libraryName,
                                                        out string databaseTableName);

                // Vault GUIDs and the symbol reference are emptied, so no managed identifiers
                // remain on a link that now points into a library.
                libraryLink.DM_SetVaultGUID(string.Empty);
                libraryLink.DM_SetItemGUID(string.Empty);
                libraryLink.DM_SetRevisionGUID(string.Empty);
                libraryLink.DM_SetSymbolReference(string.Empty);

                libraryLink.DM_SetDesignItemID(component.DesignItemID);
                libraryLink.DM_SetLibraryIdentifier(component.LibraryIdentifier);
                libraryLink.DM_SetLibIdentifierKind(RT_Library.TLibIdentifierKind.eLibIdentifierKind_FullPath);
                // Only the file name of the resolved library path is stored, so
                // C:\Libs\Parts.SchLib becomes Parts.SchLib. Each use flag is set only when its
                // library name or table name is non-empty, and a null table name is stored as
                // empty.
                libraryLink.DM_SetSourceLibraryName(Path.GetFileName(libraryName));
                libraryLink.DM_SetUseLibraryName(!string.IsNullOrEmpty(libraryName));
                libraryLink.DM_SetDatabaseTableName(databaseTableName ?? string.Empty);
                libraryLink.DM_SetUseDBTableName(!string.IsNullOrEmpty(databaseTableName));
                libraryLink.DM_SetFootprint(component.FootprintName);

                // Reloads through the library path, which re-validates the link and re-reads the
                // symbol.
                LoadAlternateComponentAsLibraryComponent(libraryLink);
            }

            var securedComponentSearch = EDP.Utils.GetComponentSearch();
            if (securedComponentSearch == null)
            {
                return;
            }

            bool bResult = false;
            TComponentSearchResult searchResult;
            // The search is seeded with the current link's identifiers, in the managed or the
            // library form to match the link.
            if (libraryLink.DM_IsLinkedToVault())
            {
                var managedComponentSearchResult = new ManagedComponentIdentifier
                {
                    VaultGUID = libraryLink.DM_VaultGUID(),
                    ItemGUID = libraryLink.DM_ItemGUID(),
                    RevisionGUID = libraryLink.DM_RevisionGUID(),
                    FootprintName = libraryLink.DM_Footprint()
                };
                bResult = securedComponentSearch.TrySelectComponentToReplace(managedComponentSearchResult, out searchResult);
            }
            else
            {
                var libraryComponentSearchResult = new LibraryComponentIdentifier
                {
                    DesignItemID = libraryLink.DM_DesignItemID(),
                    LibraryIdentifier = libraryLink.DM_LibraryIdentifier(),
                    FootprintName = libraryLink.DM_Footprint()
                };
                bResult = securedComponentSearch.TrySelectLibraryComponentToReplace(libraryComponentSearchResult, out searchResult);
            }

            if (!bResult)
            {
                return;
            }

            // The kind of the search result, not the link's old kind, decides how the link is
            // rewritten, so a replace can switch a link between vault and library.
            if (searchResult.IsManaged)
            {
                ReloadLibraryLinkFromManagedComponent(searchResult.ManagedComponent);
            }
            else
            {
                ReloadLibraryLinkFromLibraryComponent(searchResult.LibraryComponent);
            }

            // Re-reads validity after either branch so IsValidComponent reflects the rewritten
            // link.
            ValidateComponentLink();
        }

        /// <summary>
        /// Loads the symbol the link now points to; the caller owns the returned object and must
        /// destroy it. For vault links, the vault GUID and revision GUID are passed as identifier
        /// and item, and the link's design item ID is then stamped onto the loaded copy.
        /// </summary>
        private ISch_Component LoadComponentFromLibraryLink()
        {
            ISch_Component schComp = null;
            if (libraryLink.DM_IsLinkedToVault())
            {
                schComp = schServer?.LoadComponent(libraryLink.DM_LibIdentifierKind(), libraryLink.DM_VaultGUID(), libraryLink.DM_RevisionGUID());
                schComp?.SetState_DesignItemId(libraryLink.DM_DesignItemID());
            }
            else
            {
                schComp = schServer?.LoadComponent(libraryLink.DM_LibIdentifierKind(), libraryLink.DM_LibraryIdentifier(), libraryLink.DM_DesignItemID());
            }

            // An empty footprint on the link is filled from the symbol's current PCB
            // implementation, so this load can change the link even when validation later fails.
            if (string.IsNullOrEmpty(libraryLink.DM_Footprint()) && schComp != null)
            {
                libraryLink.DM_SetFootprint(SchematicHelper.GetFootprint(schComp));
            }

            return schComp;
        }

        /// <summary>
        /// A missing symbol shows a warning and fails. Otherwise the pin check decides, and it may
        /// itself ask the user.
        /// </summary>
        private bool ValidateComponent(ISch_Component schComp)
        {
            if (schComp == null)
            {
                DXP.Utils.ShowWarning("The component doesn't have a symbol and can not be placed!");
                return false;
            }

            return SchematicHelper.SchComponentsArePinCompatible(testSchComponent, schComp);
        }

        /// <summary>
        /// The symbol is loaded on every apply but checked only for alternate parts that have a
        /// test component. A failed check returns from inside try, so the finally block frees the
        /// symbol and the window stays open. Only a passed or skipped check sets DialogResult to
        /// true.
        /// </summary>
        private void ValidateAndApply(Window window)
        {
            var comp = LoadComponentFromLibraryLink();
            try
            {
                if (this.VariationKind == TVariationKind.eAlternatePart && testSchComponent != null)
                {
                    if (!ValidateComponent(comp))
                    {
                        return;
                    }
                }
            }
            finally
            {
                ISch_BasicContainer container = comp;
                schServer?.DestroySchObject(ref container);
            }

            
            window.DialogResult = true;
            window.Close();
        }

        /// <summary>
        /// Only vault-linked components can be shown. The command asks the vault explorer module to
        /// open the linked revision, identified by its vault GUID and revision GUID.
        /// </summary>
        private void NavigateToComponent()
        {
            if (!libraryLink.DM_IsLinkedToVault())
            {
                return;
            }
            DXP.Utils.MessageRouterSendCommandToModule("VaultExplorer:Navigate", $"VaultGUID={libraryLink.DM_VaultGUID()}&RevisionGUID={libraryLink.DM_RevisionGUID()}&Plugin=Folders");
        }
        #endregion
    }
}
