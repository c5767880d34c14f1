/*
 * Serves as a support service that creates released-item forms for a vault. It delegates to the
 * EDesignData server module, looked up by name through the global client on first use.
 */
namespace Melnotro.Edp.ComponentSearch.ClientWrapper.Utils;

#pragma warning disable CS1591

using System.ComponentModel;
using System.Runtime.InteropServices;

using Melnotro.Edp.Interfaces;

using Rt_EDesignData;
using Rt_EDMS;

using VaultExplorer.ReleasedItemForm.Interfaces;
using VaultExplorer.ReleasedItemForm.X2;

[ClassInterface(ClassInterfaceType.AutoDispatch)]
public class ReleasedItemFormFactory : SupportService, IReleasedItemFormFactory
{
    private IEDesignDataInterface edata;

    /// <summary>
    /// The ??= caches the module once found. If the lookup returns null or a type that isn't
    /// IEDesignDataInterface, the field stays null and the lookup is retried on the next access.
    /// </summary>
    private IEDesignDataInterface EDesignData => 
        edata ??= DXP.GlobalVars.Client.GetServerModuleByName("EDesignData") as IEDesignDataInterface;
    /// <summary>
    /// The fixed DispId keeps the COM dispatch number stable. EditorBrowsable Never hides the
    /// method from IntelliSense.
    /// </summary>
    [DispId(3783)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public IReleasedItemForm CreateReleasedItemForm(TReleasedItemFormType argFormType, IEDMS_Vault argVault)
    {
        // Throws NullReferenceException when the EDesignData module could not be resolved.
        return EDesignData.GetReleasedItemForm(argFormType, argVault);
    }


    /// <summary>
    /// Answers yes for every name the base class supports plus the exact, case-sensitive string
    /// "ReleasedItemFormFactory".
    /// </summary>
    protected override bool SupportsServiceImpl(string argServiceName)
    {
        return base.SupportsServiceImpl(argServiceName)
               || argServiceName == "ReleasedItemFormFactory";
    }
}
