/*
 * A COM-visible name/value pair implementing IProjectParameter. No class interface is generated,
 * so COM clients reach it only through that interface. Both strings are marshalled as BSTRs in
 * each direction and can be replaced after construction.
 */
using RT_Workspace;
using System.Runtime.InteropServices;

namespace Melnotro.Edp.Classes.Workspace {

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ProjectParameter : IProjectParameter {

        #region Private Fields

        private string name;
        private string value;

        #endregion Private Fields

        #region Public Constructors

        public ProjectParameter(string name, string value) {
            this.name = name;
            this.value = value;
        }

        #endregion Public Constructors

        #region Public Methods

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetName() {
            return this.name;
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetValue() {
            return this.value;
        }

        /// <summary>
        /// The setters overwrite the fields directly without checks, so null or empty strings are
        /// stored as given.
        /// </summary>
        public void SetName([In, MarshalAs(UnmanagedType.BStr)] string argValue) {
            this.name = argValue;
        }

        public void SetValue([In, MarshalAs(UnmanagedType.BStr)] string argValue) {
            this.value = argValue;
        }
        #endregion Public Methods
    }
}
