// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System;
using System.Reflection;

namespace DevExpress.Xpf.Core.Native {
    public static class ReflectionHelper {
        /// <summary>A getter of the named field of TElement (declared on declaringType).</summary>
        public static Func<TElement, TField> CreateFieldGetter<TElement, TField>(Type declaringType, string fieldName, BindingFlags bindingFlags) {
            FieldInfo field = declaringType.GetField(fieldName, bindingFlags);
            if(field == null)
                throw new MissingFieldException(declaringType.FullName, fieldName);
            return element => (TField)field.GetValue(element);
        }
    }
}
