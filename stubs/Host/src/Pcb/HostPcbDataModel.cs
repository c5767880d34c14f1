// Stands in for the native host program's PCB data model, where the managed implementations (part 110)
// keep their primitives' state (PCBDataModel.Interfaces.ObjectFactory.IPCBDM_ObjectFactory and the
// primitives it makes, IPCBDM_Primitive with the interface of its kind, e.g. IPCBDM_Track): a primitive
// keeps what is set on it (SetX, SetProperty_X or SetState_X, read back by any of GetX, GetProperty_X, GetState_X; a
// value of an index, SetX(i, value), by GetX(i); unset values read as their type's default) and its client's data
// handler; one made from a source starts with the source's state. Other members answer NotImplementedException.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PCBDataModel.Interfaces.ObjectFactory;
using PCBDataModel.Interfaces.Primitive;
using RT_PCB;

namespace Host.Pcb
{
    public sealed class HostPcbDataModel
    {
        private static readonly Dictionary<TObjectId, Type> KindInterfaces = new Dictionary<TObjectId, Type>
        {
            [TObjectId.eTrackObject] = typeof(PCBDataModel.Interfaces.Track.IPCBDM_Track),
            [TObjectId.eViaObject] = typeof(PCBDataModel.Interfaces.Via.IPCBDM_Via),
        };

        // By the primitive's identity: a primitive's own members (Equals, GetHashCode) are the data model's.
        private readonly System.Runtime.CompilerServices.ConditionalWeakTable<Object, Dictionary<String, Object>> states = new System.Runtime.CompilerServices.ConditionalWeakTable<Object, Dictionary<String, Object>>();

        public HostPcbDataModel()
        {
            ObjectFactory = HostObject.Of<IPCBDM_ObjectFactory>(new Dictionary<String, Func<Object[], Object>>
            {
                ["CreatePrimitive"] = a => CreatePrimitive((TObjectId)a[0], (IPCB_ClientDataHandler)a[1], a[2]),
            });
        }

        public IPCBDM_ObjectFactory ObjectFactory { get; }

        private Object CreatePrimitive(TObjectId kind, IPCB_ClientDataHandler handler, Object source)
        {
            var state = source != null && states.TryGetValue(source, out var copied)
                ? new Dictionary<String, Object>(copied)
                : new Dictionary<String, Object>();
            state["ObjectId"] = kind;
            state["ClientDataHandler"] = handler;
            var primitive = KeptState(typeof(IPCBDM_Primitive), new Dictionary<String, Func<Object[], Object>>(), state,
                KindInterfaces.TryGetValue(kind, out var kindInterface) ? new[] { kindInterface } : Type.EmptyTypes);
            states.Add(primitive, state);
            return primitive;
        }

        /// <summary>
        /// A host object of the interfaces given that keeps what is set on it in <paramref name="state"/>;
        /// the members given answer first.
        /// </summary>
        public static Object KeptState(Type type, Dictionary<String, Func<Object[], Object>> members, Dictionary<String, Object> state, params Type[] more)
        {
            return HostObject.Of(type, members, (method, args) => Answer(state, method, args), more);
        }

        // GetProperty_X, GetState_X and GetX name the same value X.
        private static String Key(String name) => name.Substring(3).Replace("Property_", String.Empty).Replace("State_", String.Empty);

        // A value of an index (SetX(i, value), GetX(i)) is kept under the name and the index's values.
        private static String Key(String name, Object[] args, Int32 count) => count == 0 ? Key(name)
            : Key(name) + "[" + String.Join(",", args.Take(count).Select(IndexText)) + "]";

        private static String IndexText(Object index) => index == null || index is IConvertible ? Convert.ToString(index, System.Globalization.CultureInfo.InvariantCulture)
            : index.GetType().IsValueType ? String.Join(";", index.GetType().GetFields().Select(f => IndexText(f.GetValue(index))))
            : System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(index).ToString();

        private static Object Answer(Dictionary<String, Object> state, MethodInfo method, Object[] args)
        {
            var name = method.Name;
            if (name == "SetState_Default")
            {
                // Back to a new primitive of its kind: only its kind and client stay.
                foreach (var key in new List<String>(state.Keys))
                    if (key != "ObjectId" && key != "ClientDataHandler")
                        state.Remove(key);
                return null;
            }
            if (name.StartsWith("Get", StringComparison.Ordinal) && method.ReturnType != typeof(void) && !Array.Exists(method.GetParameters(), p => p.ParameterType.IsByRef))
            {
                var type = method.ReturnType;
                return state.TryGetValue(Key(name, args, args.Length), out var value) ? value
                    : type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            if (name.StartsWith("Set", StringComparison.Ordinal) && args.Length >= 1)
            {
                state[Key(name, args, args.Length - 1)] = args[args.Length - 1];
                return null;
            }
            throw new NotImplementedException($"{method.DeclaringType.Name}.{name}");
        }
    }
}
