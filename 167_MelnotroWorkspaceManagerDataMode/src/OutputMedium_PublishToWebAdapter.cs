/*
 * Adds no members; it exposes the base output medium adapter under the web publishing interface.
 */
using Melnotro.WorkspaceManager.Core;
using ws_interfaces = WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel;

internal class OutputMedium_PublishToWebAdapter(AbstractObject aAdaptedObject)
    : OutputMediumAdapter(aAdaptedObject),
      ws_interfaces.IOutputMedium_PublishToWeb
{
}
