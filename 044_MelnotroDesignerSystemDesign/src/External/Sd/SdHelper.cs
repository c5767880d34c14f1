/*
 * Reaches the system-design server module and its documents. Count-and-index accessors on
 * documents, modules and parameterized objects become lazy sequences for LINQ. A missing module
 * throws instead of returning null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RT_ClientServerInterface;
using Rt_SystemDesign.Interfaces;

namespace Melnotro.Designer.SystemDesign.External.Sd;

internal static class SdHelper
{
    internal static IServerModule GetDxpSystemDesignServerModule()
    {           
        var module = Dxp.DxpHelper.GetServerModuleByName("SystemDesigner");
        return module ?? throw new Exception("Unable to retrieve the SystemDesigner server module.");
    }
        
    internal static ISystemDesignServerModule GetEdpSystemDesignServerModule()
    {
        // A direct cast, so a module without this interface throws InvalidCastException rather
        // than giving null.
        return (ISystemDesignServerModule)GetDxpSystemDesignServerModule();
    }

    internal static ISdDocument GetSdDocumentByPath(string documentPath)
    {           
        return GetEdpSystemDesignServerModule().GetDocumentDataByPath(documentPath);
    }
        
    internal static IEnumerable<ISdModule> Modules(this ISdDocument document)
    {
        // The count is read once when enumeration starts, so items added or removed during
        // enumeration do not change the loop bound.
        var moduleCount = document.GetModuleCount();
        for (var i = 0; i < moduleCount; i++)
        {
            yield return document.GetModule(i);
        }
    }
        
    internal static IEnumerable<ISdModuleEntry> Entries(this ISdModule module)
    {
        var entryCount = module.GetEntryCount();
        for (var i = 0; i < entryCount; i++)
        {
            yield return module.GetEntry(i);
        }
    }

    internal static IEnumerable<ISdParameter> Parameters(this ISdParametrizedObject obj)
    {
        var parameterCount = obj.GetParameterCount();
        for (var i = 0; i < parameterCount; i++)
        {
            yield return obj.GetParameter(i);
        }
    }

    internal static IEnumerable<ISdParameter> ParametersByName(this ISdParametrizedObject obj, string name)
    {
        // The comparison is ordinal and case-sensitive. Several parameters can share a name, so
        // every match is returned.
        return obj.Parameters().Where(p => string.Equals(p.GetName(), name));
    }
}
