/*
 * Base for the adapters that wrap a model AbstractObject behind COM-visible interfaces. The
 * wrapped object is held in fAdaptedObject and read by subclasses through GetAdaptedObject, which
 * throws EInvalidAccessToObject once the reference is null. Ownership decides disposal: the model
 * object is disposed and cleared with the adapter only after SetObjectOwned(true). When it is not
 * owned, disposal leaves the reference in place, and only ReleaseObject clears it.
 */
using System;
using System.Runtime.InteropServices;
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using RT_Workspace;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    internal class BaseAdapter : Disposable, IAdapter
    {
        // Represents the object that is used under the hood (being the model object)
        protected AbstractObject fAdaptedObject;
        /// <summary>
        /// Starts false in the constructor, so an adapter never disposes its model object unless
        /// SetObjectOwned(true) is called.
        /// </summary>
        private bool fObjectOwned;
        public AbstractObject Adaptee => fAdaptedObject;


        #region Construction and Destruction
        public BaseAdapter(AbstractObject aAdaptedObject)
        {
            fAdaptedObject = aAdaptedObject;
            fObjectOwned = false;
        }

        protected override void Dispose(bool disposing)
        {
            // Ownership is read at disposal time, so the last SetObjectOwned call before disposal
            // decides whether the model object is disposed.
            if (GetObjectOwned())
            {
                fAdaptedObject?.Dispose();
                fAdaptedObject = null;
            }
            base.Dispose(disposing);
        }
        #endregion


        #region Methods
        protected T GetAdaptedObject<T>() where T : AbstractObject
        {
            CheckObject();
            // A T that does not match the stored object's type makes this cast throw
            // InvalidCastException.
            return (T)fAdaptedObject;
        }

        protected virtual string AdaptedObjectClassName()
        {
            string name = GetType().Name;
            if (name.EndsWith("Adapter", StringComparison.OrdinalIgnoreCase))
            {
                // Seven is the length of "Adapter"; for example, BusAdapter gives Bus, and the
                // case-insensitive test also strips a suffix such as "adapter".
                name = name.Remove(name.Length - 7);
            }
            return name;
        }

        protected virtual void CheckObject(string aAdditionalInformation = "")
        {
            if (fAdaptedObject == null)
            {
                string errMessage = "Object accessed after being destroyed.\r\n";
                errMessage += "Adapter class: " + GetType().Name + " Adapted object class: " + AdaptedObjectClassName();
                if (!string.IsNullOrEmpty(aAdditionalInformation))
                {
                    errMessage += "\r\n" + aAdditionalInformation;
                }
                throw new EInvalidAccessToObject(errMessage);
            }
        }

        public bool GetObjectOwned()
        {
            return fObjectOwned;
        }

        public bool IsReleasedObject()
        {
            return (fAdaptedObject == null);
        }

        public virtual void ReleaseObject()
        {
            fAdaptedObject = null;
        }

        public void SetObjectOwned(bool argValue)
        {
            fObjectOwned = argValue;
        }
        #endregion

        #region Exceptions
        public class EInvalidAccessToObject : Exception
        {
            public EInvalidAccessToObject() { }

            public EInvalidAccessToObject(string message) : base(message) { }

            public EInvalidAccessToObject(string format, params object[] parameters) : base(string.Format(format, parameters))
            { }
        }
        #endregion
    }
}
