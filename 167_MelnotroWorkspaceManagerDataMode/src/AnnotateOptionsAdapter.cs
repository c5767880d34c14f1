/*
 * Exposes an AnnotateOptions model object through the IAnnotateOptions and IWSM_AnnotateOptions
 * interfaces by forwarding each call to it. Every member fetches the model through AdaptedObject,
 * which throws once the adapter has released its object, so no call works after release. Getters
 * and setters map one-to-one onto model properties. Methods that return physical annotate options
 * pass the model's result through BasicUtils.ObjectSupports to present it as
 * IPhysicalAnnotateOptions.
 */
using System;
using System.Collections.Generic;
using Basic;
using DXP;
using RT_InterfaceListAdapter;
using RT_SafeInterfaceList;
using RT_Workspace;
using WS_Interfaces;
using RT_Annotation;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AnnotateOptionsAdapter : BaseAdapter, IAnnotateOptions,
                                            IWSM_AnnotateOptions
    {
        public AnnotateOptionsAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject) { }
        /// <summary>
        /// Resolves the model object on each access; the cast to AnnotateOptions throws if the
        /// adapter was built around some other model type.
        /// </summary>
        AnnotateOptions AdaptedObject { get { return GetAdaptedObject<AnnotateOptions>(); } }

        public IPhysicalAnnotateOptions AddPhysicalAnnotateOption(string argUniqueIDPath,
                                                                  string argDocumentName,
                                                                  bool argIsEnabled,
                                                                  RT_Workspace.TDocAnnotationScope argSelectionScope,
                                                                  int argOrder,
                                                                  bool argIndexEnabled,
                                                                  int argIndexStartValue,
                                                                  string argSuffix)
        {
            // The boolean returned by ObjectSupports is not checked; whatever it places in the out
            // value is returned to the caller.
            BasicUtils.ObjectSupports<IPhysicalAnnotateOptions>(
                    AdaptedObject.AddPhysicalAnnotateOption(argUniqueIDPath,
                                                            argDocumentName,
                                                            argIsEnabled,
                                                            argSelectionScope,
                                                            argOrder,
                                                            argIndexEnabled,
                                                            argIndexStartValue,
                                                            argSuffix),
                    out IPhysicalAnnotateOptions result);
            return result;
        }

        public void ClearAllPhysicalAnnotateOptions()
        {
            AdaptedObject.ClearAllPhysicalAnnotateOptions();
        }

        /// <summary>
        /// The value comes from the model object's hash code rather than from its memory location,
        /// so callers get the same number for the same object as long as its hash code does not
        /// change.
        /// </summary>
        public IntPtr DM_ObjectAddress()
        {
            return new IntPtr(AdaptedObject.GetHashCode());
        }

        public IPhysicalAnnotateOptions FindPhysicalAnnotateOption(string argUniqueIDPath, string argDocumentName)
        {
            BasicUtils.ObjectSupports<IPhysicalAnnotateOptions>(
                    AdaptedObject.FindPhysicalAnnotateOption(argUniqueIDPath, argDocumentName),
                    out IPhysicalAnnotateOptions result);
            return result;
        }

        public TSortLocation GetGlobalIndexSortLocation()
        {
            return AdaptedObject.GlobalIndexSortLocation;
        }

        public TSortOrder GetGlobalIndexSortOrder()
        {
            return AdaptedObject.GlobalIndexSortOrder;
        }

        /// <summary>
        /// The out parameters come straight from the model, so their values on a false result are
        /// whatever the model leaves in them.
        /// </summary>
        public bool GetMatchParam(int argIndex, out string argParamName, out bool argMatchStrictly)
        {
            return AdaptedObject.GetMatchParam(argIndex, out argParamName, out argMatchStrictly);
        }

        public int GetMatchParamsCount()
        {
            return AdaptedObject.GetMatchParamsCount();
        }

        public TPackageCompletion GetPackageCompletion()
        {
            return AdaptedObject.PackageCompletion;
        }

        public string GetPhysicalNamingFormat()
        {
            return AdaptedObject.PhysicalNamingFormat;
        }

        public TReplaceSubparts GetReplaceSubparts()
        {
            return AdaptedObject.ReplaceSubparts;
        }

        public TSortLocation GetSortLocation()
        {
            return AdaptedObject.SortLocation;
        }

        public TSortOrder GetSortOrder()
        {
            return AdaptedObject.SortOrder;
        }

        public void SetPhysicalNamingFormat(string argNamingFormat)
        {
            // The naming format is passed through StringUtils.Unnull before it reaches the model,
            // so the model never receives the argument as given.
            AdaptedObject.PhysicalNamingFormat = StringUtils.Unnull(argNamingFormat);
        }

        public void AddParamToMatch(string argParamName, bool argMatchStrictly)
        {
            // Matching parameters are only appended here; within this adapter, ClearParams is the
            // only member that removes them.
            AdaptedObject.AddParamToMatch(argParamName, argMatchStrictly);
        }

        public void ClearParams()
        {
            AdaptedObject.ClearParams();
        }

        /// <summary>
        /// A raw AnnotateOptions model object or another AnnotateOptionsAdapter is copied. Any
        /// other source does nothing.
        /// </summary>
        public void CopyFrom(IWSM_AnnotateOptions argSource)
        {
            // The raw model type is checked first. In both branches data flows from the source
            // into this adapter's own model object through the source's CopyTo, never the other
            // way.
            if (argSource is AnnotateOptions source)
            {
                source.CopyTo(AdaptedObject);
            }
            else if (argSource is AnnotateOptionsAdapter adapter)
            {
                // This reaches into the other adapter's model object, which throws if that adapter
                // has already released it.
                adapter.AdaptedObject.CopyTo(AdaptedObject);
            }
        }

        public void SetGlobalIndexSortLocation(TSortLocation argValue)
        {
            AdaptedObject.GlobalIndexSortLocation = argValue;
        }

        public void SetGlobalIndexSortOrder(TSortOrder argValue)
        {
            AdaptedObject.GlobalIndexSortOrder = argValue;
        }

        public void SetPackageCompletion(TPackageCompletion argValue)
        {
            AdaptedObject.PackageCompletion = argValue;
        }

        public void SetReplaceSubparts(TReplaceSubparts argValue)
        {
            AdaptedObject.ReplaceSubparts = argValue;
        }

        public void SetSortLocation(TSortLocation argValue)
        {
            AdaptedObject.SortLocation = argValue;
        }

        public void SetSortOrder(TSortOrder argValue)
        {
            AdaptedObject.SortOrder = argValue;
        }
    }
}
