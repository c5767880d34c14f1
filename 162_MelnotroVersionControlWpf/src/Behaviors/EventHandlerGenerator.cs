/*
 * Builds, at run time, a delegate of a given void event-handler type. The delegate copies the
 * event's arguments into an object array and then calls methodToInvoke, passing the array and the
 * invoker object.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;


namespace Melnotro.VersionControl.Wpf.Behaviors
{
	public static class EventHandlerGenerator
	{
		public static Delegate CreateDelegate(Type eventHandlerType, MethodInfo methodToInvoke, object methodInvoker)
		{
			MethodInfo invokeMethodInfo = eventHandlerType.GetMethod("Invoke");
			// Any delegate type whose Invoke method returns something other than void is rejected
			// with an ApplicationException.
			if (invokeMethodInfo.ReturnParameter != null && invokeMethodInfo.ReturnParameter.ParameterType != typeof(void))
			{
				throw new ApplicationException("Delegate has a return type. This only supports event handlers that are void");
			}

			ParameterInfo[] invokeParams = invokeMethodInfo.GetParameters();
			// The emitted method takes one more parameter than the delegate, placed first and
			// typed as the invoker's runtime type. For EventHandler(object, EventArgs), the
			// parameter types become (invoker type, object, EventArgs).
			Type[] dynamicMethodParamTypes = new Type[invokeParams.Length + 1];
			dynamicMethodParamTypes[0] = methodInvoker.GetType();
			for (int i = 0; i < invokeParams.Length; i++)
			{
				dynamicMethodParamTypes[i + 1] = invokeParams[i].ParameterType;
			}

			// The method has an empty name and a void return. It is associated with this class.
			DynamicMethod dynamicMethod = new DynamicMethod(string.Empty, null, dynamicMethodParamTypes, typeof(EventHandlerGenerator));
			ILGenerator ilGenerator = dynamicMethod.GetILGenerator();

			// create array for parameters
			LocalBuilder objectArray = ilGenerator.DeclareLocal(typeof(object[]));
			// The array has one slot per event argument plus slot 0. Slot 0 is never written, so
			// for EventHandler the array is {null, sender, e}.
			ilGenerator.Emit(OpCodes.Ldc_I4, invokeParams.Length + 1); // size of parameter array plus extra args
			ilGenerator.Emit(OpCodes.Newarr, typeof(object));
			ilGenerator.Emit(OpCodes.Stloc, objectArray);

			// Argument i is stored at index i, so event arguments keep their positions from 1
			// upward.
			for (int i = 1; i < invokeParams.Length + 1; i++)
			{
				ilGenerator.Emit(OpCodes.Ldloc, objectArray);
				ilGenerator.Emit(OpCodes.Ldc_I4, i);
				ilGenerator.Emit(OpCodes.Ldarg, (short)i);
				ilGenerator.Emit(OpCodes.Stelem_Ref);
			}

			// The array is pushed first and then the invoker, so methodToInvoke must accept them
			// in that order.
			ilGenerator.Emit(OpCodes.Ldloc, objectArray);
			ilGenerator.Emit(OpCodes.Ldarg_0);
			ilGenerator.EmitCall(OpCodes.Call, methodToInvoke, null);

			// The value left by the call is discarded before returning.
			ilGenerator.Emit(OpCodes.Pop);
			ilGenerator.Emit(OpCodes.Ret);
			// Binding methodInvoker as the first argument closes the delegate over it, so callers
			// see only the event's own parameters.
			return dynamicMethod.CreateDelegate(eventHandlerType, methodInvoker);
		}
	}
}
