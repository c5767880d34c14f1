/*
 * Write-only access to the transfer function settings of the held settings object; each value is
 * forwarded directly.
 */
using RT_Importer_Dratatia;

namespace Melnotro.Importers.Dratatia.Models;

public class TransferFunctionAnalysisWrapper
{
    private IDratatiaAdvSimSettings dratatiaAdvSimSettings;

    public TransferFunctionAnalysisWrapper(IDratatiaAdvSimSettings aDratatiaAdvSimSettings)
    {
        dratatiaAdvSimSettings = aDratatiaAdvSimSettings;
    }

    public bool Enabled
    {
        set
        {
            dratatiaAdvSimSettings.Set_TransFunc_Enabled(value);
        }
    }

    public string SourceName
    {
        set
        {
            dratatiaAdvSimSettings.Set_TransFunc_SourceName(value);
        }
    }

    /// <summary>
    /// The reference node is a single char, passed through unchanged.
    /// </summary>
    public char ReferenceNode
    {
        set
        {
            dratatiaAdvSimSettings.Set_TransFunc_ReferenceNode(value);
        }
    }
}
