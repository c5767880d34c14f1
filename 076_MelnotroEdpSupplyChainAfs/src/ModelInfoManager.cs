/*
 * Builds the model certification details shown for a component revision. The public GetModelInfo
 * returns null at once for level None. For level Simple it skips the vault call. Otherwise it
 * fetches certification data through the session-bound vault client and hands it to the private
 * overload. That overload maps the data into a ModelInfo and fills gaps with "-" or empty strings.
 * Revisions marked as voted are held in an in-memory set that is read each time a ModelInfo is
 * built.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;

using Melnotro.Dxp.Classes.Utils;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Services.Vault.Contracts;
using Melnotro.Services.Vault.Contracts.Dto.Certification;

namespace Melnotro.Edp.SupplyChain.Afs
{
    public class ModelInfoManager : IModelInfoManager
    {
        private const string DateFormat = "MMM dd, yyyy";
        private const string NoValue = "-";

        private readonly IVaultRestClient vaultRestClient;
        /// <summary>
        /// Lives only as long as this instance and is read when a ModelInfo is built, so marking a
        /// revision does not change ModelInfo objects built earlier.
        /// </summary>
        private readonly HashSet<string> votedRevisions = new();

        public ModelInfoManager(string serviceUrl, string sessionId)
        {
            this.vaultRestClient = new VaultRestClientWithSession(sessionId, serviceUrl);
        }

        public async Task<ModelInfo> GetModelInfo(string revisionGuid, DateTime revisionDate, CertifyLevel? certLevel = null, string certLevelName = null)
        {
            // A null certLevel (the default) does not match here, so it falls through to the vault
            // fetch.
            if (certLevel == CertifyLevel.None)
            {
                return null;
            }

            // With Simple, certData stays null, so the overload fills placeholders and
            // GetSourcedBy returns "-".
            var certData = certLevel == CertifyLevel.Simple
                ? null
                : await this.vaultRestClient.GetCertificationDataAsync(revisionGuid).ConfigureAwait(false);

            // The caller's revisionGuid is the fallback RevisionGuid when the certification data
            // has no component revision guid.
            return this.GetModelInfo(certData, revisionDate, certLevel, certLevelName, revisionGuid);
        }

        public void OpenUrl(string url)
        {
            if (!string.IsNullOrEmpty(url))
            {
                url.SafeStartProcess();
            }
        }

        public void MarkAsVoted(string revisionGuid)
        {
            // Adding an already-marked guid has no effect because the set ignores duplicates.
            this.votedRevisions.Add(revisionGuid);
        }

        public string GetUserName()
        {
            string userName = null;
            // Invoke runs the lambda on the UI thread and waits for it, so userName is assigned
            // before it is returned even when called from a background thread.
            Application.Current.Dispatcher.Invoke(
                () => { userName = DXP.GlobalVars.Client.GetDXPPortal().UserName(); });

            return userName;
        }

        private ModelInfo GetModelInfo(CertificationDataDto certData, DateTime revisionDate, CertifyLevel? certLevel, string certLevelName, string revisionGuid)
        {
            // An explicit certLevel wins. Otherwise the level comes from the data, and
            // GetCertifyLevel receives null when certData is null.
            var certifyLevel = certLevel ?? (certData?.CertificationLevel).GetCertifyLevel();
            var modelInfoRevisionGuid = certData?.ComponentRevisionGuid ?? revisionGuid;
            
            // Missing text fields get "-" while missing URLs and statuses get empty strings, and
            // IsVoted is looked up with the resolved guid rather than the caller's.
            var modelInfo = new ModelInfo
            {
                CertifyLevel = certifyLevel,
                CertifyLevelName = ((CertifyLevel?)certifyLevel).GetCertifyLevelName(certLevelName),
                IPCCompliant = certData?.IpcCompliant ?? NoValue,
                DatasheetSourceName = this.GetDocumentName(certData?.DatasheetData),
                DatasheetSourceUrl = certData?.DatasheetData?.Url ?? string.Empty,
                DatasheetSourceStatus = certData?.DatasheetData?.Status.ToString() ?? string.Empty,
                StyleGuideRevisionName = this.GetDocumentName(certData?.StyleGuideData),
                StyleGuideRevisionUrl = certData?.StyleGuideData?.Url ?? string.Empty,
                StyleGuideRevisionStatus = certData?.StyleGuideData?.Status.ToString() ?? string.Empty,
                DateOfRelease = revisionDate.ToString(DateFormat),
                SourcedBy = this.GetSourcedBy(certData, certifyLevel),
                DetailsUrl = certData?.MoreDetailsUrl ?? string.Empty,
                RevisionGuid = modelInfoRevisionGuid,
                IsVoted = votedRevisions.Contains(modelInfoRevisionGuid),
            };

            return modelInfo;
        }

        /// <summary>
        /// With version "3" and a date, the result is "Rev. 3 - " plus the date in DateFormat. With
        /// version only it is "Rev. 3", with date only just the date, with neither the Link
        /// resource text, and for null data "-".
        /// </summary>
        private string GetDocumentName(DocumentData docData)
        {
            return docData != null
                ? string.IsNullOrEmpty(docData.Version) && string.IsNullOrEmpty(docData.Date?.ToString(DateFormat))
                    ? Properties.Resources.Link
                    : !string.IsNullOrEmpty(docData.Version) &&
                      !string.IsNullOrEmpty(docData.Date?.ToString(DateFormat))
                        ? $"Rev. {docData.Version} - {docData.Date?.ToString(DateFormat)}"
                        : !string.IsNullOrEmpty(docData.Version)
                            ? $"Rev. {docData.Version}"
                            : docData.Date?.ToString(DateFormat)
                : NoValue;
        }

        private string GetSourcedBy(CertificationDataDto certData, CertifyLevel certifyLevel)
        {
            // A sourced-by value appears only for levels other than None and Simple, and only when
            // it is non-empty.
            if (certData == null || certifyLevel == CertifyLevel.None || certifyLevel == CertifyLevel.Simple || string.IsNullOrEmpty(certData.SourcedBy))
            {
                return NoValue;
            }

            return certData.SourcedBy;
        }
    }
} 
