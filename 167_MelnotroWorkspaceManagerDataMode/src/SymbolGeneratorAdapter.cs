/*
 * Forwards parameter setup and component generation to a SymbolGenerator through ISymbolGenerator.
 * Parameters are added one name/value pair at a time and can be cleared in one call. The two
 * generate methods simply call into the generator, so how parameters shape the generated component
 * is decided there.
 */
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using Melnotro;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class SymbolGeneratorAdapter : BaseAdapter,RT_Workspace.ISymbolGenerator
    {
        public SymbolGeneratorAdapter(AbstractObject aAdaptedObject):base(aAdaptedObject) {}

        private SymbolGenerator AdaptedObject => GetAdaptedObject<SymbolGenerator>();

        public void DM_AddParameter(string argName, string argValue)
        {
            AdaptedObject.AddParameter(argName,argValue);
        }

        public void DM_ClearParameters()
        {
            AdaptedObject.ClearParameters();
        }

        public void DM_GenerateComponent()
        {
            AdaptedObject.GenerateComponent();
        }

        public void DM_GenerateComponentFromUser()
        {
            AdaptedObject.GenerateComponentFromUser();
        }
    }
}
