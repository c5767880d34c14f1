/*
 * Exposes a ComponentImplementation model object through the IComponentImplementation and
 * IWSM_ComponentImplementation interfaces. Each call is forwarded to the wrapped object taken from
 * the base adapter. Datafile links are read by index. They are written only when the index is in
 * range, and every string passes through StringUtils.Unnull first. The link count can be grown or
 * shrunk in place. Part and replica results are turned back into interfaces through
 * BasicUtils.ObjectSupports.
 */
using Melnotro.WorkspaceManager.Core;
using DXP;
using RT_Library;
using RT_Workspace;
using Rt_Schematic;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class ComponentImplementationAdapter : ConnectiveAdapter, IComponentImplementation, IWSM_ComponentImplementation
    {
        public ComponentImplementationAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject) { }

        /// <summary>
        /// Fetched from the base adapter on every access. This class keeps no copy of the wrapped
        /// object, so every member sees the current one.
        /// </summary>
        private ComponentImplementation AdaptedObject => GetAdaptedObject<ComponentImplementation>();

        public int DM_DatafileCount() => AdaptedObject.DatafileLinks.Count;
        public string DM_DatafileEntity(int argIndex) => AdaptedObject.GetDatafileLink(argIndex).EntityName;
        /// <summary>
        /// argFoundIn is passed on by ref, so whatever the wrapped method writes into it reaches
        /// the caller.
        /// </summary>
        public string DM_DatafileFullPath(int argIndex, string argEntityName, string argFileKind, ref string argFoundIn) => AdaptedObject.DatafileFullPath(argIndex, argEntityName, argFileKind, ref argFoundIn);
        public string DM_DatafileKind(int argIndex) => AdaptedObject.GetDatafileLink(argIndex).FileKind;
        public TLibIdentifierKind DM_DatafileLibIdentifierKind(int argIndex) => AdaptedObject.GetDatafileLink(argIndex).LibIdentifierKind;
        public string DM_DatafileLibraryIdentifier(int argIndex) => AdaptedObject.GetDatafileLink(argIndex).LibraryIdentifier;
        public string DM_DatafileLocation(int argIndex) => AdaptedObject.GetDatafileLink(argIndex).Location;
        /// <summary>
        /// Reports the same UseComponentLibrary flag that DM_UseComponentLibrary returns.
        /// </summary>
        public bool DM_DatalinksLocked() => AdaptedObject.UseComponentLibrary;
        public string DM_Description() => AdaptedObject.Description;
        /// <summary>
        /// False when no part is attached. The &amp;&amp; short-circuit keeps Part from being
        /// dereferenced when it is null. Otherwise the result depends only on whether IsIntLibrary
        /// accepts the part's source library name.
        /// </summary>
        public bool DM_IntegratedModel() => AdaptedObject.Part != null && EDP.RtLibraryUtils.IsIntLibrary(AdaptedObject.Part.SourceLibraryName);
        public bool DM_IsCurrent() => AdaptedObject.IsCurrent;
        public string DM_ModelName() => AdaptedObject.ModelName;
        public string DM_ModelType() => AdaptedObject.ModelType;
        public IPart DM_Part() { BasicUtils.ObjectSupports(AdaptedObject.Part, out IPart lPart); return lPart; }
        public string DM_PortMap() => AdaptedObject.PortMap;
        /// <summary>
        /// Returns the same PortMap string as DM_PortMap.
        /// </summary>
        public string DM_PortMapList() => AdaptedObject.PortMap;
        /// <summary>
        /// Appends empty links or removes links from the end until the count matches. For example,
        /// with 2 links a call with 4 adds two links built from three empty strings, and a call
        /// with 1 removes the last link. Zero removes them all.
        /// </summary>
        public void DM_SetDatafileCount(int argCount)
        {
            while (argCount > AdaptedObject.DatafileLinks.Count)
            {
                AdaptedObject.DatafileLinks.Add(new ModelDatafileLink(string.Empty, string.Empty, string.Empty));
            }

            while (argCount < AdaptedObject.DatafileLinks.Count)
            {
                // Need to set to null first in order to Free.
                AdaptedObject.DatafileLinks[AdaptedObject.DatafileLinks.Count - 1] = null;
                AdaptedObject.DatafileLinks.Delete(AdaptedObject.DatafileLinks.Count - 1);
            }
        }
        /// <summary>
        /// An out-of-range index is ignored silently here and in the two setters below. The index
        /// getters above do no such check.
        /// </summary>
        public void DM_SetDatafileEntity(int argIndex, string argEntity) { if (argIndex >= 0 && argIndex < AdaptedObject.DatafileLinks.Count) AdaptedObject.GetDatafileLink(argIndex).EntityName = StringUtils.Unnull(argEntity); }
        public void DM_SetDatafileKind(int argIndex, string argKind) { if (argIndex >= 0 && argIndex < AdaptedObject.DatafileLinks.Count) AdaptedObject.GetDatafileLink(argIndex).FileKind = StringUtils.Unnull(argKind); }
        public void DM_SetDatafileLocation(int argIndex, string argLocation) { if (argIndex >= 0 && argIndex < AdaptedObject.DatafileLinks.Count) AdaptedObject.GetDatafileLink(argIndex).Location = StringUtils.Unnull(argLocation); }
        public void DM_SetUseComponentLibrary(bool argValue) => AdaptedObject.UseComponentLibrary = argValue;
        public bool DM_UseComponentLibrary() => AdaptedObject.UseComponentLibrary;

        /// <summary>
        /// The object is added to DatafileLinks as passed, with no conversion or wrapping.
        /// </summary>
        public void AddDatafileLink(object argDatafileLink) => AdaptedObject.DatafileLinks.Add(argDatafileLink);

        public void CopyFrom(ISch_Implementation argSchImpl) => AdaptedObject.CopyFrom(argSchImpl);
        public bool GetCrossProbeToModel() => AdaptedObject.CrossProbeToModel;
        public bool GetIsCurrent() => AdaptedObject.IsCurrent;
        public IPart GetPart() { BasicUtils.ObjectSupports(AdaptedObject.Part, out IPart lPart); return lPart; }

        public string ModelItemGUID() => AdaptedObject.ModelItemGUID;
        public string ModelRevisionGUID() => AdaptedObject.ModelRevisionGUID;
        public string ModelVaultGUID() => AdaptedObject.ModelVaultGUID;

        /// <summary>
        /// A given source document is looked up in the workspace by its full path, and a null one
        /// passes null. The replica from the wrapped object is then converted to
        /// IWSM_ComponentImplementation.
        /// </summary>
        public IWSM_ComponentImplementation Replicate(IWSM_Document argSourceDocument)
        {
            SourceDocument lSourceDocument = argSourceDocument != null ? BasicUtils.TheWorkspace.GetDocumentFromPath(argSourceDocument.DM_FullPath(), false) : null;
            BasicUtils.ObjectSupports(AdaptedObject.Replicate(lSourceDocument), out IWSM_ComponentImplementation lResult);
            return lResult;
        }

        public void SetCrossProbeToModel(bool argValue) => AdaptedObject.CrossProbeToModel = argValue;
        public void SetDescription(string argValue) => AdaptedObject.Description = StringUtils.Unnull(argValue);
        public void SetIsCurrent(bool argValue) => AdaptedObject.IsCurrent = argValue;
        public void SetModelName(string argValue) => AdaptedObject.ModelName = StringUtils.Unnull(argValue);
        public void SetModelType(string argValue) => AdaptedObject.ModelType = StringUtils.Unnull(argValue);
        /// <summary>
        /// Null clears the part. Any other interface is unwrapped to its concrete Part through
        /// Adapters.ToClass.
        /// </summary>
        public void SetPart(IPart argValue) => AdaptedObject.Part = argValue != null ? Adapters.ToClass<Part>(argValue) : null;
        public void SetPortMap(string argValue) => AdaptedObject.PortMap = StringUtils.Unnull(argValue);
        public void SetUseComponentLibrary(bool argValue) => AdaptedObject.UseComponentLibrary = argValue;
    }
}
