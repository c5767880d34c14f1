/*
 * Joins the PCB root's interop entry point to stub host objects in the host's order: native
 * services first, then the wrappers' native factory, then Initialize, and only after that is the
 * implementations' factory read. The global variables stub hands out an object factory whose
 * primitives are also client mappers. The assertions check that each getter returns the
 * process-wide instance its part keeps, and that a new arc built after the join computes its
 * bounding rectangle.
 */
using System;
using Melnotro.Pcb.DataModel.Wrappers;
using Melnotro.Pcb.Root;
using Melnotro.Tests.GalroZo;
using NativeImplementationFactory_intf;
using PCBDataModel.Interfaces.ClientMapper;
using PCBDataModel.Interfaces.Primitive;
using Xunit;
using Answers = System.Collections.Generic.Dictionary<string, System.Func<object[], object>>;

namespace Melnotro.Tests.PcbRoot
{
    /// <summary>
    /// The PCB editor joining the managed parts through the native entry point it creates by name:
    /// its services, the wrappers' entry point, then the implementations' and the tools'.
    /// </summary>
    public class InteropEntryPointTests
    {
        [Fact]
        public void TheHostJoinsTheWrappersToPart110sImplementationsAndReachesTheTools()
        {
            // Created by assembly-qualified name, as the host does, rather than with new.
            var entry = (IInteropEntryPoint)Activator.CreateInstance(Type.GetType("Melnotro.Pcb.Root.InteropEntryPoint, Melnotro.Pcb.Root"));
            var services = HostObject.Of<NativeServices_intf.INativeServices>(new Answers());
            var objectFactory = HostObject.Of<global::PCBDataModel.Interfaces.ObjectFactory.IPCBDM_ObjectFactory>(new Answers
            {
                ["CreatePrimitive"] = a => HostObject.Of<IPCBDM_Primitive>(new Answers(), typeof(IPCBDM_ClientMapper)),
            });

            entry.SetNativeServices(services);
            entry.GetDataModelWrappersEntryPoint().SetNativeImplementationFactory(HostObject.Of<INativeImplementationFactory>(new Answers
            {
                ["CreateDatamodelCompatibility"] = a => HostObject.Of<DatamodelCompatibility_intf.IDatamodelCompatibility>(new Answers()),
                ["CreateTools"] = a => HostObject.Of<DatamodelCompatibility_intf.ITools>(new Answers()),
                ["CreateGlobalVariables"] = a => HostObject.Of<DatamodelCompatibility_intf.IGlobalVariables>(new Answers
                {
                    ["GetIPCBDMObjectFactory"] = a2 => objectFactory,
                }),
            }));
            entry.Initialize();
            // Read after Initialize; the assert below requires it to be the wrappers'
            // ManagedImplementationFactory.Instance.
            var factory = entry.GetDataModelImplementationsEntryPoint().GetManagedImplementationFactory();

            Assert.Same(services, Melnotro.Pcb.Common.NativeServices.Instance);
            Assert.Same(Melnotro.Pcb.Tools.EntryPoint.Instance, entry.GetToolsEntryPoint());
            Assert.Same(PCBDMSupport.ClientSubscriber.Instance, entry.GetDMClientSubscriber());

            // A new arc is now made by part 110's factory, the one the host was given, and
            // covers its quarter circle.
            Assert.Same(factory, Melnotro.Pcb.DataModel.Wrappers.ManagedImplementationFactory.Instance);
            // Centre (0,0), radius 1000, from 0 to 90 degrees, so the arc spans x and y from 0 to
            // 1000.
            var arc = new Arc { x = 0, y = 0, Radius = 1000, Angle1 = 0, Angle2 = 90 };
            arc.SetState_XSizeYSize();
            // All four start at 0, so the assert passes only if hx and hy are written as 1000.
            int lx = 0, ly = 0, hx = 0, hy = 0;
            arc.GetState_BoundingRectangle(ref lx, ref ly, ref hx, ref hy);
            Assert.Equal((0, 0, 1000, 1000), (lx, ly, hx, hy));
        }
    }
}
