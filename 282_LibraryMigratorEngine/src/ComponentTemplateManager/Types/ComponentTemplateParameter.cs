/*
 * A name and type GUID pair for one template parameter. Clone returns a new instance with the same
 * values, which ComponentTemplate uses to build its own parameter list.
 */
using System;

namespace LibraryMigrator.Engine.ComponentTemplateManager.Types
{
    public class ComponentTemplateParameter : ICloneable
    {
        public string Name { get; }
        public string TypeGuid { get; }

        public ComponentTemplateParameter(string name, string typeGuid)
        {
            Name = name;
            TypeGuid = typeGuid;
        }

        public object Clone()
        {
            return new ComponentTemplateParameter(Name, TypeGuid);
        }
    }
}
