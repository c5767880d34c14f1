/*
 * A Guid/Hrid pair whose ToString returns Hrid, so list controls show that text.
 */
using System;

namespace CMPTEditor.Entities
{
    class LifeCycleDefinitionItem
    {
        public string Guid { get; set; }
        public string Hrid { get; set; }

        public override string ToString()
        {
            return Hrid;
        }
    }
}
