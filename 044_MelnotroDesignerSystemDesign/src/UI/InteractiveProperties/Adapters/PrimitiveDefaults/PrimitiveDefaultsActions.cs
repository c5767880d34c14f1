/*
 * Runs the primitive-defaults options page's commands against IPrimitiveDefaultsService. The
 * constructor takes the service's current Defaults object and wraps it in a
 * DefaultPrimitivesOptionsPageParams, and the page edits that same object. Apply, ResetToDefault
 * and Load hand it back to the service and then clear the modified flag held by the params object.
 * Save only writes a file and leaves the flag alone.
 */
using System.ComponentModel.Composition;
using Melnotro.Designer.SystemDesign.Interfaces.Data;
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;
using IP = RT_ClientServerInterface;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.PrimitiveDefaults
{
    public class PrimitiveDefaultsActions : IP.IOptionPageActions
    {
        private readonly IPrimitiveDefaultsService primitiveDefaultsService;
        private DefaultPrimitivesOptionsPageParams optionsPageParams;
        private DocumentDefault documentDefault;

        /// <summary>
        /// Created through MEF composition, which supplies the service.
        /// </summary>
        [ImportingConstructor]
        public PrimitiveDefaultsActions([Import] IPrimitiveDefaultsService primitiveDefaultsService)
        {
            this.primitiveDefaultsService = primitiveDefaultsService;
            this.documentDefault = primitiveDefaultsService.Defaults;
            this.optionsPageParams = new DefaultPrimitivesOptionsPageParams(documentDefault);
        }

        /// <summary>
        /// Re-reads Defaults from the service and re-initialises the existing params object rather
        /// than building a new one, so anything already holding the result of GetOptionPageParams
        /// keeps a live reference. The flag is cleared because the page now matches the service.
        /// </summary>
        private void RefreshDefaultsState()
        {
            documentDefault = primitiveDefaultsService.Defaults;
            optionsPageParams.Init(documentDefault);
            SetIsModified(false);
        }

        public bool GetIsModified()
        {
            return optionsPageParams.GetIsModified();
        }

        public void SetIsModified(bool isModified)
        {
            optionsPageParams.SetIsModified(isModified);
        }

        public void ResetToDefault()
        {
            // Engineering defaults are applied and saved first, and then the cached
            // documentDefault is passed to ApplyDefaultsToDocument.
            primitiveDefaultsService.ApplyEngineeringDefaults();
            primitiveDefaultsService.SaveDocumentDefaults();
            primitiveDefaultsService.ApplyDefaultsToDocument(documentDefault);
            SetIsModified(false);
        }

        public void Apply()
        {
            // Edits in documentDefault are pushed to the service before SaveDocumentDefaults is
            // called, and then the page is marked clean.
            primitiveDefaultsService.ApplyDocumentDefaults(documentDefault);
            primitiveDefaultsService.SaveDocumentDefaults();
            SetIsModified(false);
        }

        public void SetInitialState()
        {
            primitiveDefaultsService.ApplyDefaultsToDocument(documentDefault);
        }

        public void Save(string fileName)
        {
            primitiveDefaultsService.SaveDefaults(fileName);
        }

        public void Load(string fileName)
        {
            primitiveDefaultsService.LoadDefaults(fileName);
            // After loading, the cached documentDefault is pushed to the document, as
            // ResetToDefault does.
            primitiveDefaultsService.ApplyDefaultsToDocument(documentDefault);
            SetIsModified(false);
        }

        public IP.IOptionPageParams GetOptionPageParams()
        {
            return optionsPageParams;
        }

        public IP.IOptionsFormDataManager GetDataManager()
        {
            // A new manager is created on every call.
            return new DXP.OptionsFormDataManager();
        }

        public void UpdateDefaultPrimitivesBoard()
        {
        }
    }
}
