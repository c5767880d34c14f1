/*
 * Holds the state an implementation editor works on: the component's identity and pins, the
 * model's kind, location and text fields, the document open when the object was built, and the
 * regular and stress parameter sets. The component fields have protected setters and are not
 * assigned in this class, so only derived classes fill them; FillImplementationData and
 * SaveImplementationData are empty virtual hooks for the same reason. Parameter sets come in
 * through the Update methods and go out through the Copy methods, each time copied entry by entry,
 * so outside callers never hold the stored dictionaries. Excluded parts live in one
 * comma-separated string that SetIsPartExcluded rewrites.
 */
using static Melnotro.Simulation.Common.DocumentViews.Helpers.SmokeUtils;
using RT_ClientServerInterface;
using RT_Library;
using Rt_Schematic;
using SimModel.Infrastructure;
using System;
using System.Collections.Generic;

namespace SimModel.DataModels.ImplementationsData
{
    /// <summary>
    /// Stores all data necessary for execution of implementation methods.
    /// </summary>
    public class ImplementationData
    {
        /// <summary>
        /// Set only by derived classes, since nothing in this class assigns it; LoadModelFile
        /// passes it on to ModelFile.
        /// </summary>
        public string ComponentDesignItemID { get; protected set; } = string.Empty;
        public string ComponentSourceLibraryName { get; protected set; } = string.Empty;
        /// <summary>
        /// Fallback library path for LoadModelFile when the path it is given does not exist.
        /// </summary>
        public string ComponentLibraryIdentifier { get; protected set; } = string.Empty;
        /// <summary>
        /// Starts at 1, so parts are counted from 1 rather than 0.
        /// </summary>
        public int ComponentCurrentPart { get; protected set; } = 1;
        public string ComponentDesignator { get; protected set; } = string.Empty;
        public List<SchPin> ComponentPinList { get; protected set; } = new List<SchPin>();
        public TLibIdentifierKind ComponentLibIdentifierKind { get; protected set; }
        public int ComponentPartCount { get; protected set; }
        /// <summary>
        /// Null until LoadModelFile runs, and again after ClearModelFile.
        /// </summary>
        public ModelFile ModelFile { get; protected set; }
        public PortMapping PortMapping { get; protected set; }

        public string ModelKind { get; set; } = string.Empty;
        public string ModelSubKind { get; set; } = string.Empty;
        public string ModelName { get; set; } = string.Empty;
        public string ModelLocation { get; set; } = string.Empty;
        public string ModelCacheLocation { get; set; } = string.Empty;
        public string ModelDescription { get; set; } = string.Empty;
        public string ModelMap { get; set; } = string.Empty;
        public string ModelNetlist { get; set; } = string.Empty;
        public string ModelPrefix { get; set; } = string.Empty;
        /// <summary>
        /// Comma-separated part numbers, for example "1,3"; read and rewritten by GetIsPartExcluded
        /// and SetIsPartExcluded.
        /// </summary>
        public string ExcludedParts { get; set; } = string.Empty;
        public string Syntax { get; set; } = string.Empty;
        public string Source { get; set; } = string.Empty;
        public string StressMap { get; set; } = string.Empty;
        /// <summary>
        /// True only when the constructor found an open document whose kind is SchLib or Lib.
        /// </summary>
        public bool DocumentIsLibrary { get; protected set; }
        /// <summary>
        /// Assigned only in the constructor, so it stays null when no view or owner document was
        /// open then.
        /// </summary>
        public IServerDocument Document { get; private set; }
        public bool ModelUseComponentLibrary { get; set; }
        public bool IsSourceManaged { get; set; }

        /// <summary>
        /// Gets the parameters stored in model's implementation dialog, after the dialog has been closed.
        /// </summary>
        protected ParameterDictionary UpdatedParameters { get; private set; }

        /// <summary>
        /// The dictionary object is never replaced; GetParametersCopy hands out copies of its
        /// entries.
        /// </summary>
        protected ParameterDictionary Parameters { get; } = new ParameterDictionary();

        /// <summary>
        /// Null until UpdateStressParameters runs; GetStressParametersCopy then returns an empty
        /// dictionary.
        /// </summary>
        protected ParameterDictionary StressParameters { get; private set; }

        public SmokeDeviceType StressDeviceType { get; set; }

        public bool StressTabWasActivated { get; set; }

        /// <summary>
        /// Captures whatever view is current at construction time, so the object reflects the
        /// document active when it was created, not later ones.
        /// </summary>
        public ImplementationData()
        {
            IServerDocumentView documentView = DXP.GlobalVars.Client.GetCurrentView();
            if (documentView?.GetOwnerDocument() is not null)
            {
                Document = documentView.GetOwnerDocument();
                var fileName = Document.GetFileName();
                var kind = DXP.GlobalVars.Client.GetDocumentKindFromDocumentPath(fileName);
                // The kind is compared ignoring case, so "schlib" also counts as a library.
                DocumentIsLibrary = StringUtils.StringsEqualIgnoreCase(kind, "SchLib") ||
                                    StringUtils.StringsEqualIgnoreCase(kind, "Lib");
            }
        }

        public void UpdateParameters(ParameterDictionary newParameters)
        {
            // A fresh dictionary receives a new ParameterData per entry, so adding or removing
            // entries in newParameters afterwards does not change this object.
            UpdatedParameters = new ParameterDictionary();
            CopyParameters(newParameters, UpdatedParameters);
        }

        public void UpdateStressParameters(ParameterDictionary newParameters)
        {
            StressParameters = new ParameterDictionary();
            CopyParameters(newParameters, StressParameters);
        }

        public virtual void LoadModelFile(bool useComponentLibrary, string libraryIdentifier, string modelName,
            string modelLocation, bool useIntAndDbLibrary)
        {
            // A path that does not exist falls back to ComponentLibraryIdentifier rather than
            // failing here.
            libraryIdentifier =
                VfsImports.FileExists(libraryIdentifier) ? libraryIdentifier : ComponentLibraryIdentifier;
            ModelFile = new ModelFile(useComponentLibrary, ComponentLibIdentifierKind, libraryIdentifier,
                ComponentDesignItemID, modelName, modelLocation, ModelCacheLocation, useIntAndDbLibrary, false);
        }

        public void ClearModelFile()
        {
            ModelFile = null;
        }

        /// <summary>
        /// Parses ExcludedParts, adds or removes partIndex, and writes the string back only if the
        /// set changed. Example: ExcludedParts "3" with SetIsPartExcluded(1, true) becomes "1,3";
        /// calling it again changes nothing.
        /// </summary>
        public void SetIsPartExcluded(int partIndex, bool state)
        {
            const char ExcludedPartsDelimiterKey = ',';
            const char ExcludedPartsWhiteSpaceKey = ' ';
            bool excludedPartsChanged = false;
            List<string> excludedParts = new List<string>();
            StringUtils.ExtractStrings(new char[] { ExcludedPartsDelimiterKey }, new char[] { ExcludedPartsWhiteSpaceKey }, ExcludedParts,
                excludedParts);
            // Matching is on the exact text, so an entry with a leading space, as in "1, 3", does
            // not match 3.
            var index = excludedParts.IndexOf(partIndex.ToString());
            if (index >= 0)
            {
                if (!state)
                {
                    excludedParts.RemoveAt(index);
                    excludedPartsChanged = true;
                }
            }
            else
            {
                if (state)
                {
                    excludedParts.Add(partIndex.ToString());
                    excludedPartsChanged = true;
                }
            }

            // The sort is by string, not number: "2" and "10" end up as "10,2".
            excludedParts.Sort();
            if (excludedPartsChanged)
            {
                // Joined with a bare comma and no spaces.
                ExcludedParts = string.Join($"{ExcludedPartsDelimiterKey}", excludedParts);
            }
        }

        /// <summary>
        /// Parses ExcludedParts afresh on every call; an empty string means no part is excluded.
        /// </summary>
        public bool GetIsPartExcluded(int partIndex)
        {
            const char ExcludedPartsDelimiterKey = ',';
            const char ExcludedPartsWhiteSpaceKey = ' ';
            List<string> excludedParts = new List<string>();
            StringUtils.ExtractStrings(new char[] { ExcludedPartsDelimiterKey }, new char[] { ExcludedPartsWhiteSpaceKey }, ExcludedParts,
                excludedParts);
            return excludedParts.IndexOf(partIndex.ToString()) >= 0;
        }

        /// <summary>
        /// Returns a new dictionary even when Parameters is empty, never null.
        /// </summary>
        public ParameterDictionary GetParametersCopy()
        {
            ParameterDictionary copy = new ParameterDictionary();
            CopyParameters(Parameters, copy);
            return copy;
        }

        public ParameterDictionary GetStressParametersCopy()
        {
            ParameterDictionary copyStress = new ParameterDictionary();
            // If StressParameters is still null, CopyParameters does nothing and an empty
            // dictionary is returned.
            CopyParameters(StressParameters, copyStress);
            return copyStress;
        }

        /// <summary>
        /// The base returns an empty dictionary and ignores both arguments; types with stress data
        /// override it.
        /// </summary>
        public virtual ParameterDictionary GetStressParametersByDeviceType(SmokeDeviceType deviceType,
            bool resetParameterValues)
        {
            return new ParameterDictionary();
        }

        public virtual void FillImplementationData()
        {
        }

        public virtual void SaveImplementationData()
        {
        }

        /// <summary>
        /// Walks only the component's direct children, filtered to pins; the iterator is destroyed
        /// in the finally block even if the walk throws.
        /// </summary>
        protected List<ISch_Pin> GetPins(ISch_Component schComponent)
        {
            const TObjectId pinObjectId = TObjectId.ePin;
            List<ISch_Pin> pins = new List<ISch_Pin>();
            TObjectSet filterObjectSet = new TObjectSet(pinObjectId);
            ISch_Iterator iterator = schComponent.SchIterator_Create();
            try
            {
                iterator.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);
                iterator.AddFilter_ObjectSet(ref filterObjectSet);
                // The loop stops at the first null, which the iterator returns once the filtered
                // objects run out.
                var pin = iterator.FirstSchObject() as ISch_Pin;
                while (pin is not null)
                {
                    pins.Add(pin);
                    pin = iterator.NextSchObject() as ISch_Pin;
                }
            }
            finally
            {
                schComponent.SchIterator_Destroy(ref iterator);
            }

            return pins;
        }

        /// <summary>
        /// Same walk as GetPins, filtered to parameters, but returned as a list of object.
        /// </summary>
        protected List<object> GetParameters(ISch_BasicContainer schObject)
        {
            const TObjectId parameterObjectId = TObjectId.eParameter;
            List<object> parameters = new List<object>();
            TObjectSet filterObjectSet = new TObjectSet(parameterObjectId);
            ISch_Iterator iterator = schObject.SchIterator_Create();
            try
            {
                iterator.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);
                iterator.AddFilter_ObjectSet(ref filterObjectSet);
                var parameter = iterator.FirstSchObject() as ISch_Parameter;
                while (parameter is not null)
                {
                    parameters.Add(parameter);
                    parameter = iterator.NextSchObject() as ISch_Parameter;
                }
            }
            finally
            {
                schObject.SchIterator_Destroy(ref iterator);
            }

            return parameters;
        }

        /// <summary>
        /// A null source or destination makes this a no-op rather than an error.
        /// </summary>
        private void CopyParameters(ParameterDictionary source, ParameterDictionary destination)
        {
            if (source is null || destination is null)
            {
                return;
            }

            foreach (ParameterData parameter in source.Values)
            {
                ParameterData newParameter = new ParameterData();
                newParameter.Copy(parameter);
                destination.AddParameter(newParameter);
            }
        }
    }
}
