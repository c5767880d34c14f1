// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using DevExpress.Xpf.Core.ReflectionExtensions.Attributes;

namespace DevExpress.Xpf.Core.ReflectionExtensions.Internal {
    /// <summary>
    /// The proxy behind ReflectionHelperExtensions.Wrap: it answers each call of the wrapper
    /// interface by reflection on the wrapped object (or on the type, for static wrappers).
    /// </summary>
    public sealed class InterfaceWrapperProxy : RealProxy, IRemotingTypeInfo {
        const BindingFlags DefaultFlags = BindingFlags.Public | BindingFlags.Instance;
        readonly Type wrapperType;
        readonly object source;

        public InterfaceWrapperProxy(Type wrapperType, object source) : base(wrapperType) {
            this.wrapperType = wrapperType;
            this.source = source;
        }
        string IRemotingTypeInfo.TypeName {
            get { return wrapperType.FullName; }
            set { }
        }
        bool IRemotingTypeInfo.CanCastTo(Type fromType, object o) {
            return fromType == typeof(IReflectionHelperInterfaceWrapper) || fromType == typeof(object) || fromType.IsAssignableFrom(wrapperType);
        }
        public override IMessage Invoke(IMessage msg) {
            var call = (IMethodCallMessage)msg;
            var method = (MethodInfo)call.MethodBase;
            try {
                object result = Call(method, call.Args);
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            } catch(TargetInvocationException e) {
                return new ReturnMessage(e.InnerException, call);
            } catch(Exception e) {
                return new ReturnMessage(e, call);
            }
        }
        object Call(MethodInfo method, object[] args) {
            if(method.DeclaringType == typeof(IReflectionHelperInterfaceWrapper))
                return source;
            if(method.DeclaringType == typeof(object))
                return method.Invoke(source, args);
            var interfaceMember = (MemberInfo)FindProperty(method) ?? method;
            BindingFlags flags = GetFlags(interfaceMember, method.DeclaringType);
            bool isStatic = (flags & BindingFlags.Static) != 0;
            Type targetType = isStatic ? (source as Type ?? source.GetType()) : source.GetType();
            object target = isStatic ? null : source;
            var implemented = (InterfaceMemberAttribute)Attribute.GetCustomAttribute(interfaceMember, typeof(InterfaceMemberAttribute));
            if(implemented != null)
                targetType = targetType.GetInterfaces().FirstOrDefault(x => x.FullName == implemented.InterfaceName) ?? targetType;
            var unwrapped = args.Select(Unwrap).ToArray();
            object value;
            if(interfaceMember is PropertyInfo property) {
                bool isGetter = method.Name.StartsWith("get_", StringComparison.Ordinal);
                if(Attribute.IsDefined(property, typeof(FieldAccessorAttribute))) {
                    FieldInfo field = Find(targetType, t => t.GetField(property.Name, flags | BindingFlags.DeclaredOnly))
                        ?? throw new MissingFieldException(targetType.FullName, property.Name);
                    if(!isGetter) {
                        field.SetValue(target, unwrapped[0]);
                        return null;
                    }
                    value = field.GetValue(target);
                } else {
                    PropertyInfo targetProperty = Find(targetType, t => t.GetProperties(flags | BindingFlags.DeclaredOnly).FirstOrDefault(p => p.Name == property.Name && p.GetIndexParameters().Length == 0))
                        ?? throw new MissingMemberException(targetType.FullName, property.Name);
                    if(!isGetter) {
                        targetProperty.SetValue(target, unwrapped[0]);
                        return null;
                    }
                    value = targetProperty.GetValue(target);
                }
            } else {
                var parameters = method.GetParameters();
                MethodInfo targetMethod = Find(targetType, t => t.GetMethods(flags | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == method.Name && Fits(m.GetParameters(), parameters, unwrapped)))
                    ?? throw new MissingMethodException(targetType.FullName, method.Name);
                value = targetMethod.Invoke(target, unwrapped);
            }
            return Convert(value, method.ReturnType);
        }
        static bool Fits(ParameterInfo[] targetParameters, ParameterInfo[] parameters, object[] args) {
            if(targetParameters.Length != parameters.Length)
                return false;
            for(int i = 0; i < args.Length; i++) {
                var type = targetParameters[i].ParameterType;
                if(args[i] != null ? !type.IsInstanceOfType(args[i]) : type.IsValueType && Nullable.GetUnderlyingType(type) == null)
                    return false;
            }
            return true;
        }
        static T Find<T>(Type type, Func<Type, T> find) where T : class {
            for(var t = type; t != null; t = t.BaseType) {
                var found = find(t);
                if(found != null)
                    return found;
            }
            return null;
        }
        PropertyInfo FindProperty(MethodInfo method) {
            if(!method.IsSpecialName)
                return null;
            return method.DeclaringType.GetProperties().FirstOrDefault(p => p.GetGetMethod() == method || p.GetSetMethod() == method);
        }
        BindingFlags GetFlags(MemberInfo member, Type declaringInterface) {
            var attribute = (BindingFlagsAttribute)Attribute.GetCustomAttribute(member, typeof(BindingFlagsAttribute))
                ?? (BindingFlagsAttribute)Attribute.GetCustomAttribute(declaringInterface, typeof(BindingFlagsAttribute))
                ?? (BindingFlagsAttribute)Attribute.GetCustomAttribute(wrapperType, typeof(BindingFlagsAttribute));
            return attribute != null ? attribute.Flags : DefaultFlags;
        }
        static object Unwrap(object arg) {
            return arg is IReflectionHelperInterfaceWrapper wrapper ? wrapper.Source : arg;
        }
        static object Convert(object value, Type returnType) {
            if(returnType == typeof(void))
                return null;
            if(value == null)
                return returnType.IsValueType ? Activator.CreateInstance(returnType) : null;
            if(returnType.IsInstanceOfType(value))
                return value;
            if(returnType.IsInterface && Attribute.IsDefined(returnType, typeof(WrapperAttribute)))
                return typeof(ReflectionHelperExtensions).GetMethod("Wrap").MakeGenericMethod(returnType).Invoke(null, new[] { value });
            return value;
        }
    }
}
