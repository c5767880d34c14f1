namespace Melnotro.Sch.SchematicDialogs.UI.Properties;


[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
public class Resources
{
    private static global::System.Resources.ResourceManager resourceMan;

    private static global::System.Globalization.CultureInfo resourceCulture;

    internal Resources()
    {
    }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public static global::System.Resources.ResourceManager ResourceManager
    {
        get
        {
            if ((ReferenceEquals(resourceMan, null)))
            {
                global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Melnotro.Sch.SchematicDialogs.UI.Properties.Resources", typeof(Resources).Assembly);
                resourceMan = temp;
            }
            return resourceMan;
        }
    }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public static global::System.Globalization.CultureInfo Culture
    {
        get
        {
            return resourceCulture;
        }
        set
        {
            resourceCulture = value;
        }
    }

    public static string AddAssignedObjectsText
    {
        get
        {
            return ResourceManager.GetString("AddAssignedObjectsText", resourceCulture);
        }
    }

    public static string AddText
    {
        get
        {
            return ResourceManager.GetString("AddText", resourceCulture);
        }
    }

    public static string AlternatePinFunctions_Functions
    {
        get
        {
            return ResourceManager.GetString("AlternatePinFunctions_Functions", resourceCulture);
        }
    }

    public static string AlternatePinFunctions_Name
    {
        get
        {
            return ResourceManager.GetString("AlternatePinFunctions_Name", resourceCulture);
        }
    }

    public static string CancelText
    {
        get
        {
            return ResourceManager.GetString("CancelText", resourceCulture);
        }
    }

    public static string ChooseObjectText
    {
        get
        {
            return ResourceManager.GetString("ChooseObjectText", resourceCulture);
        }
    }

    public static string Close
    {
        get
        {
            return ResourceManager.GetString("Close", resourceCulture);
        }
    }

    public static string ComponentsText
    {
        get
        {
            return ResourceManager.GetString("ComponentsText", resourceCulture);
        }
    }

    public static string CurrentAssignmentText
    {
        get
        {
            return ResourceManager.GetString("CurrentAssignmentText", resourceCulture);
        }
    }

    public static string DecrementDepth
    {
        get
        {
            return ResourceManager.GetString("DecrementDepth", resourceCulture);
        }
    }

    public static string DesignAssistantDepth
    {
        get
        {
            return ResourceManager.GetString("DesignAssistantDepth", resourceCulture);
        }
    }

    public static string DesignAssistantDepthTooltip
    {
        get
        {
            return ResourceManager.GetString("DesignAssistantDepthTooltip", resourceCulture);
        }
    }

    public static string DesignAssistantTitle
    {
        get
        {
            return ResourceManager.GetString("DesignAssistantTitle", resourceCulture);
        }
    }

    public static string EditInA365WorkspaceText
    {
        get
        {
            return ResourceManager.GetString("EditInA365WorkspaceText", resourceCulture);
        }
    }

    public static string ESDAssignmentsDialogWindow
    {
        get
        {
            return ResourceManager.GetString("ESDAssignmentsDialogWindow", resourceCulture);
        }
    }

    public static string IncrementDepth
    {
        get
        {
            return ResourceManager.GetString("IncrementDepth", resourceCulture);
        }
    }

    public static string LocalSubcircuitTooltipFormatString
    {
        get
        {
            return ResourceManager.GetString("LocalSubcircuitTooltipFormatString", resourceCulture);
        }
    }

    public static string NextCircuit
    {
        get
        {
            return ResourceManager.GetString("NextCircuit", resourceCulture);
        }
    }

    public static string NoConnectText
    {
        get
        {
            return ResourceManager.GetString("NoConnectText", resourceCulture);
        }
    }

    public static string ObjectText
    {
        get
        {
            return ResourceManager.GetString("ObjectText", resourceCulture);
        }
    }

    public static string OKText
    {
        get
        {
            return ResourceManager.GetString("OKText", resourceCulture);
        }
    }

    public static string OpenInEditorText
    {
        get
        {
            return ResourceManager.GetString("OpenInEditorText", resourceCulture);
        }
    }

    public static string Place
    {
        get
        {
            return ResourceManager.GetString("Place", resourceCulture);
        }
    }

    public static string PrevCircuit
    {
        get
        {
            return ResourceManager.GetString("PrevCircuit", resourceCulture);
        }
    }

    public static string SaveText
    {
        get
        {
            return ResourceManager.GetString("SaveText", resourceCulture);
        }
    }

    public static string SelectConnectionLineSignalWindow
    {
        get
        {
            return ResourceManager.GetString("SelectConnectionLineSignalWindow", resourceCulture);
        }
    }

    public static string SelectHarnessTitle
    {
        get
        {
            return ResourceManager.GetString("SelectHarnessTitle", resourceCulture);
        }
    }

    public static string SelectHarnessWindow
    {
        get
        {
            return ResourceManager.GetString("SelectHarnessWindow", resourceCulture);
        }
    }

    public static string SelectKeyComponentDialogWindow
    {
        get
        {
            return ResourceManager.GetString("SelectKeyComponentDialogWindow", resourceCulture);
        }
    }

    public static string SelectKeyComponentTitle
    {
        get
        {
            return ResourceManager.GetString("SelectKeyComponentTitle", resourceCulture);
        }
    }

    public static string SelectObjectsForCPText
    {
        get
        {
            return ResourceManager.GetString("SelectObjectsForCPText", resourceCulture);
        }
    }

    public static string SelectSignalTitle
    {
        get
        {
            return ResourceManager.GetString("SelectSignalTitle", resourceCulture);
        }
    }

    public static string SelectSubcircuitWindowTitle
    {
        get
        {
            return ResourceManager.GetString("SelectSubcircuitWindowTitle", resourceCulture);
        }
    }

    public static string ServerProjectSubcircuitTooltipFormatString
    {
        get
        {
            return ResourceManager.GetString("ServerProjectSubcircuitTooltipFormatString", resourceCulture);
        }
    }

    public static string ShieldsWithConnectionText
    {
        get
        {
            return ResourceManager.GetString("ShieldsWithConnectionText", resourceCulture);
        }
    }

    public static string ShowOnlyUnassignedObjectsText
    {
        get
        {
            return ResourceManager.GetString("ShowOnlyUnassignedObjectsText", resourceCulture);
        }
    }

    public static string SplicesText
    {
        get
        {
            return ResourceManager.GetString("SplicesText", resourceCulture);
        }
    }

    public static string SubcircuitFormatString
    {
        get
        {
            return ResourceManager.GetString("SubcircuitFormatString", resourceCulture);
        }
    }

    public static string SubcircuitsLoadingDescription
    {
        get
        {
            return ResourceManager.GetString("SubcircuitsLoadingDescription", resourceCulture);
        }
    }

    public static string SubcircuitsLoadingTitle
    {
        get
        {
            return ResourceManager.GetString("SubcircuitsLoadingTitle", resourceCulture);
        }
    }

    public static string TapsText
    {
        get
        {
            return ResourceManager.GetString("TapsText", resourceCulture);
        }
    }

    public static string VaultSubcircuitTooltipFormatString
    {
        get
        {
            return ResourceManager.GetString("VaultSubcircuitTooltipFormatString", resourceCulture);
        }
    }

    public static string WarningObjectAssignmentReplacedText
    {
        get
        {
            return ResourceManager.GetString("WarningObjectAssignmentReplacedText", resourceCulture);
        }
    }
}
