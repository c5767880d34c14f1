/*
 * Abstract base for schematic objects with an identity. It builds identifier and description
 * strings from the object id, routes text and find-replace text through overridable hooks, and
 * forwards unique-id setters to the data object. Most members are defaults meant to be overridden:
 * the text setter and the import hooks do nothing or return false here.
 */
using Melnotro.Sch.DataModel.EngineObjects.Interfaces;
using System;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    public abstract class SchIdentifiedObject : SchContainedObject, IIdentifiedObject
    {
        #region Constructors and Destructor

        protected SchIdentifiedObject(RT_SchDataModel.ISchDataObject dataObject)
            : base(dataObject)
        {
        }


        #endregion

        #region Overrides


        public virtual string GetState_DescriptionString()
        {
            string objectIdString = GetState_ObjectIdString();
            string identifierString_ = GetState_IdentifierString();

            // The object-id string is prefixed unless the identifier already contains it, compared
            // case-insensitively. With an id string "Pin", identifier "U1" gives "Pin U1", while
            // "pin 3" is returned as is. By default the identifier is the id string itself, so the
            // description is just that string.
            if (!identifierString_.Contains(objectIdString, StringComparison.OrdinalIgnoreCase))
            {
                return objectIdString + " " + identifierString_;
            }

            return identifierString_;
        }

        public virtual string GetState_IdentifierString()
        {
            return GetState_ObjectIdString();
        }

        public string GetState_ObjectIdString()
        {
            // The object id indexes the cStringForObjectId table.
            return Rt_Schematic.Consts.cStringForObjectId[GetState_ObjectId()];
        }

        public virtual string GetState_Text()
        {
            return string.Empty;
        }

        public virtual string GetState_TextForFindReplace()
        {
            return GetState_Text();
        }

        public abstract string GetState_UniqueId();
        /// <summary>
        /// Method is not required for most classes
        /// </summary>
        //HarnessEntry需要这一条
        public string GetState_UniqueIdInReuseBlock()
        {
            return DataObject.GetUniqueIdInReuseBlock();
        }


        /// <summary>
        /// Это метод для соблюдения совместимости старых БД границ поддержки старого внешнего плагина
        /// </summary>
        /// <returns>Успешность выполнения операции</returns>
        public virtual bool Import_FromUser()
        {
            return false;
        }

        /// <summary>
        /// Это метод для соблюдения совместимости старых БД границ поддержки старого внешнего плагина
        /// </summary>
        /// <returns></returns>
        public virtual bool Import_FromUser_ReadOnly()
        {
            // Defaults to Import_FromUser, so types whose Import_FromUser throws make this throw
            // too.
            return Import_FromUser();
        }


        public virtual void PostProcess_Import_FromUser()
        {
        }


        public virtual void PreProcess_Import_FromUser()
        {
        }

        public virtual void ResetUniqueIds()
        {

        }

        public virtual void SetState_Text(string text)
        {

        }

        public virtual void SetState_TextForFindReplace(string value)
        {
            // Routed through SetState_Text, which does nothing here, so find-replace has no effect
            // unless a subclass overrides SetState_Text.
            SetState_Text(value ?? string.Empty);
        }

        public virtual void SetState_UniqueId(string value)
        {
            // The unique id is stored as the data object's handle, with null stored as empty.
            DataObject.SetHandle(value ?? string.Empty);
        }

        /// <summary>
        /// Method is not required for most classes
        /// </summary>
        /// <param name="value"></param>
        public void SetState_UniqueIdInReuseBlock(string value)
        {
            DataObject.SetUniqueIdInReuseBlock(value ?? string.Empty);
        }

        public virtual void IncrementString(string incStringA, string incStringB, bool removeLeadingZero)
        {
        }
        #endregion

    }
}
