/*
 * One cache record; MarkModelUsed sets InUse and follows its Dependencies strings through other
 * records.
 */
using System.Collections.Generic;

namespace SimModelCache
{
    class ModelInfo
    {
        public string Name { get; set; }
        public string Kind { get; set; }
        public string Text { get; set; }

        public List<string> Dependencies { get; set; }
        public bool InUse { get; set; }
    }
}
