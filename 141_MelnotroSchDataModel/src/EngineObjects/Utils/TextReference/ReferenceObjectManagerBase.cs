/*
 * Caches per-type lists of referable objects for one project and converts references to and from
 * JSON. Derived managers supply each list through InitCacheForObjectTypeInt, which is called on
 * the first request for a type. A ProjectCompiled message for the same project path drops the
 * whole cache and then runs the refresh hook. Navigation resolves a JSON reference to a document
 * path and asks the workspace manager to open it.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Melnotro.Edp.Interfaces.SchematicInterfaces.ReferenceObjects;
using Melnotro.Sch.Base.MessageBus;
using Melnotro.Sch.Base.MessageBus.Messages;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using RT_Workspace;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.TextReference
{
    public abstract class ReferenceObjectManagerBase : IReferenceObjectManager
    {
        /// <summary>
        /// Null means nothing is cached yet. The dictionary is created lazily on the first request
        /// and reset to null on a matching compile.
        /// </summary>
        private Dictionary<ReferenceObjectType, IList<ReferenceObject>> referenceObjectsCache;
        public ReferenceObjectType[] AvailableObjectTypes { get; protected set; }
        protected IDDMProjectBaseExt DDMProject { get; }

        protected ReferenceObjectManagerBase(IDDMProjectBaseExt ddmProject)
        {
            DDMProject = ddmProject;
            // Every ProjectCompiled message on the bus reaches this handler, and the path check
            // filters out other projects.
            MessageBus<ProjectCompiled>.Instance.MessageReceived += OnProjectCompiled;
        }

        protected virtual void OnProjectCompiled(object sender, ProjectCompiled e)
        {
            // Paths are compared ignoring case. The cache is cleared before the refresh hook runs,
            // so a hook that requests objects rebuilds them from the compiled project.
            if (string.Equals(DDMProject.GetProjectFullPath(), e.ProjectFilePath, System.StringComparison.OrdinalIgnoreCase))
            {
                referenceObjectsCache = null;
                RefreshDocumentsIfNeeded();
            }
        }

        protected virtual void RefreshDocumentsIfNeeded()
        {
            // possible overrided
        }

        protected abstract IList<ReferenceObject> InitCacheForObjectTypeInt(ReferenceObjectType referenceObjectType);

        public IEnumerable<IReferenceObject> GetReferenceObject(ReferenceObjectType referenceObjectType)
        {
            if (referenceObjectsCache == null)
            {
                referenceObjectsCache = new Dictionary<ReferenceObjectType, IList<ReferenceObject>>();
            }
                
            IList<ReferenceObject> refObjects;

            // A cached list, even an empty one, is returned as is and is not rebuilt until the
            // next matching compile.
            if (referenceObjectsCache.TryGetValue(referenceObjectType, out refObjects))
            {
                return refObjects;
            }
            
            refObjects = InitCacheForObjectTypeInt(referenceObjectType);
            referenceObjectsCache.Add(referenceObjectType, refObjects);

            return refObjects;
        }
        
        public IReferenceObject GetReferenceObjectByJson(string json)
        {
            // Returns null for a JSON "null" literal; malformed JSON throws from Newtonsoft. The
            // single backslashes GetJsonByReferenceObject keeps are doubled first, as TextObjectParser does.
            var refData = JsonConvert.DeserializeObject<TextObjectParser.ReferenceData>(json.Replace("\\", "\\\\"));
            if (refData != null)
            {
                return new ReferenceObject(refData.ObjectType, refData.Id);
            }

            return null;
        }

        public string GetJsonByReferenceObject(IReferenceObject referenceObject)
        {
            // SerializeObject writes a backslash in the handle as an escaped pair, and Replace
            // collapses it back, so D1\H7 appears with one backslash in the JSON text.
            return JsonConvert.SerializeObject(new TextObjectParser.ReferenceData{Id = referenceObject.SchHandle, ObjectType = referenceObject.ObjectType}).Replace("\\\\", "\\");
        }

        public void JumpToObject(string json)
        {
            // The view command is given only the document path and a null view.
            var documentPath = TextObjectParser.CrossProbeForJson(json, DDMProject);

            DXP.Utils.MessageRouterSendCommandToModule("WorkspaceManager:View", documentPath, (RT_ClientServerInterface.IServerDocumentView)null);
        }
    }
}
