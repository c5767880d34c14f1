using System.Collections.Generic;
using TaskingPinMapper.Common;
using TaskingPinMapper.Model.Genetate;
using TaskingPinMapper.Source_Code.Common;
using DXP;
using Melnotro.Client.ClientObsolete;
using Melnotro.DatabaseIntf.Client;
using EDP;
using SCH;

namespace TaskingPinMapper.Model
{
    /// <summary>
    /// Manage all operations with components
    /// </summary>
    public class ComponentManager
    {
        /// <summary>
        /// A null component gives an empty list, so callers need not check the load result.
        /// </summary>
        public static List<ISch_Pin> GetComponemtPins(ISch_Component component)
        {
            List<ISch_Pin> pins = new List<ISch_Pin>();

            if (component == null)
            {
                return pins;
            }
            SchHelper.ItemsAction<ISch_Pin>(
                component,
                TObjectId.ePin,
                pins.Add
                );

            return pins;
        }

        /// <summary>
        /// Gets instance of the Sch component symbol.
        /// </summary>
        /// <param name="libReference">Name of component.</param>
        /// <param name="libraryRelationPath">It is used to specify libary in the Melnotro environment.</param>
        /// <returns>Sch component symbol.</returns>
        public static ISch_Component? GetComponent(string libReference, string libraryRelationPath)
        {
            // Null when the SCH server is not running, and the library is then not queried.
            var server = SCH.GlobalVars.SchServer;
            if (server == null) { return null; }
            return server.LoadComponentFromLibrary(libReference, libraryRelationPath);
        }

        /// <summary>
        /// Gets list of component pins
        /// </summary>
        /// <param name="componentInfo">Library reference and libary path of the component.</param>
        /// <returns></returns>
        public List<ISch_Pin> GetComponemtPins(ComponentInfo componentInfo)
        {
            // When the symbol cannot be loaded, the result is an empty list, not null.
            return GetComponemtPins(GetComponent(componentInfo.LibReference, componentInfo.LibraryRelationPath));
        }
    }
}
