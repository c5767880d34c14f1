/*
 * Groups parameters as contained children of a graphical object. It reports the eParameterList id
 * and the fixed text "Parameter List". Parameters are added as contained objects and are found by
 * their text among direct children. Save ordering is forwarded to the base helpers.
 */
using Melnotro.Dxp.Interfaces;
using Melnotro.Sch.Base.Interfaces;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Attributes.Tags;
using Melnotro.Sch.DataModel.EngineObjects.Iteration;
using Melnotro.Sch.DataModel.Objects;
using JetBrains.Annotations;
using RT_SafeInterfaceList;
using Rt_Schematic;
using RT_SchDataModel;
using RT_ServerInterface;
using SCHInterfaces;
using System;
using System.Collections.Generic;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    public class SchParameterList : SchGraphicalObject
    {
        #region constructors

        protected SchParameterList(SchDataParameterList dataObject)
            : base(dataObject)
        {
        }

        public static SchParameterList Create(SchDataParameterList dataObject)
        {
            var newInstance = new SchParameterList(dataObject);
            // Init runs before the instance is returned.
            newInstance.Init();
            return newInstance;
        }

        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            // The `as` cast passes null to Create when the object is not a SchDataParameterList.
            return Create(dataObject as SchDataParameterList);
        }

        #endregion

        #region facts

        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.eParameterList;
        }

        public override string GetState_Text()
        {
            return "Parameter List";
        }

        #endregion

        #region container - containment handling

        public void AddParameter(ISchParameter parameter)
        {
            AddContainedObject(parameter);
        }

        #endregion

        #region composition - search

        public override ISchParameter GetState_ParameterByName(string parameterName)
        {
            // Always null here, so name lookup on a list finds nothing.
            // GetState_FirstParameterByText searches by text instead.
            return null;
        }

        public ISchParameter GetState_FirstParameterByText(string parameterText)
        {
            // Null is treated as empty. Text is compared ignoring case, the first match in
            // iteration order is returned, and null is returned when none match.
            parameterText = parameterText ?? string.Empty;
            // Only direct children with the eParameter id are visited; nested objects are not
            // searched.
            foreach (ISchParameter parameter in this.GetObjects<ISchParameter>(TLookupDepth.eLookupFirstLevel, TObjectId.eParameter))
            {
                if (string.Equals(parameter.GetState_Text(), parameterText, StringComparison.OrdinalIgnoreCase))
                {
                    return parameter;
                }
            }
            return null;
        }
        #endregion

        #region save

        public void SetOwnerIndexForSave(int index) { SetState_OwnerIndexForSave(index); }

        /// <summary>
        /// Forwards to the protected base helper so save code outside the class can reach it.
        /// </summary>
        public void AddAllForSave(ISafeInterfaceList oldList, ISafeInterfaceList newList) { AddAllToListForSave(oldList, newList); }
        #endregion
    }
}
