/*
 * A named string value whose reads can be overridden by an optional callback.
 */
using System;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation
{
    public class Parameter : BaseLogicalObject
    {
        public Parameter(int id) : base(id)
        {
        }

        public Parameter(int id, string name, string value) : base(id)
        {
            Name = name;
            Value = value;
        }

        public Parameter(int id, string name, string value, Func<DynamicValueResult> dynamicValueRetriever) : this(id, name, value)
        {
            this.dynamicValueRetriever = dynamicValueRetriever;
        }

        private string name;
        private Func<DynamicValueResult> dynamicValueRetriever;
        private string value;

        public override LogicalObjectKind Kind { get { return LogicalObjectKind.Parameter; } }

        public string Name { get => name; set => name = value; }

        public string Value
        {
            get
            {
                // The callback runs on every read, and its value wins only when it reports Valid.
                // For example, with a stored "5" and a callback returning Valid=false, the read
                // gives "5".
                if (dynamicValueRetriever != null)
                {
                    var result = dynamicValueRetriever();
                    if (result.Valid)
                        return result.Value;
                }
                return value;
            }
            set
            {
                // Setting changes only the stored value, so while the callback stays valid the new
                // value is not seen.
                this.value = value;
            }
        }

        internal void SetDynamicValueRetriever(Func<DynamicValueResult> dynamicValueRetriever)
        {
            this.dynamicValueRetriever = dynamicValueRetriever;
        }

        public struct DynamicValueResult
        {
            public bool Valid;
            public string Value;
        }

        public override void Assign(BaseLogicalObject source, Func<int> getId)
        {
            var otherParameter = (Parameter)source;

            Name = otherParameter.Name;
            // Reads through the getter, so the copy receives the current callback result as a
            // plain stored value, and the callback itself is not copied.
            Value = otherParameter.Value;
        }

        protected override BaseLogicalObject CreateClone(int id)
        {
            return new Parameter(id: id);
        }
    }
}
