/*
 * Base for web publish settings: it sets the web publish method and turns on output opening and
 * the overwrite prompt. Each subclass supplies its own index URL.
 */
using DXP;
using DXP.Core;
using InterfacesBasic;
using RT_ClientServerInterface;
using WS_BasicDeclarations;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel;

///<summary>
///Class of common functionality between all web settings
///</summary>
internal abstract class PublishWebSettings : PublishSettings
{
    public abstract string GetIndexURL();


    public void GetState_PublishToWebDialogParameters(ref string parameters)
    {
    }

    public PublishWebSettings (Connective project, Connective aOwnerOutputMedium)
        : base (project, aOwnerOutputMedium)
    {
        PublishMethod = TPublishMethod.pmWeb;
        OpenOutput = true;
        PromptOverwrite = true;
    }
}
