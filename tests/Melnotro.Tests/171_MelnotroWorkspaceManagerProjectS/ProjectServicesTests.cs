using System;
using System.Collections.Generic;
using Autofac;
using Melnotro.Tests.GalroZo;
using Melnotro.WorkspaceManager.Core;
using ProjectServices.Interfaces;
using RT_Workspace;
using Xunit;

namespace Melnotro.Tests.WorkspaceManagerProjectServices
{
    /// <summary>
    /// The project services as the workspace manager's entry (169) registers them: a project's
    /// change orders on its component variations say which changes they take, and a parameter
    /// rename applies the name the variation holds, inside one read of the project's data model.
    /// (Changes that refresh the project's variant library ask the host's data-model helper, which
    /// the native workspace library hands out and Mono cannot load.)
    /// </summary>
    public class ProjectServicesTests
    {
        private static T Host<T>(Dictionary<string, Func<object[], object>> answers, params Type[] more) => HostObject.Of<T>(answers, more);

        [Fact]
        public void Project_change_orders_validate_variations_and_rename_a_varied_parameter()
        {
            // 169's ProjectServicesContext.
            var builder = IoCProvider.GetBuilder();
            builder.Register(compContext => Melnotro.WorkspaceManager.ProjectServices.Entry.Instance).As<IProjectServiceFactory>().SingleInstance();
            IoCProvider.SetOrUpdateContainer(builder);

            var reads = new List<string>();
            var dataModel = Host<IUnifiedDataModel>(new Dictionary<string, Func<object[], object>>
            {
                ["BeginRead"] = _ => { reads.Add("begin"); return null; },
                ["EndRead"] = _ => { reads.Add("end"); return null; },
            });
            var project = Host<IProject>(new Dictionary<string, Func<object[], object>> { ["DM_DataModel"] = _ => dataModel });
            string name = "Value";
            var variation = Host<IDMObject>(new Dictionary<string, Func<object[], object>>
            {
                ["DM_ParameterName"] = _ => name,
                ["DM_NewParameterName"] = _ => "Tolerance",
                ["DM_SetParameterName"] = a => { name = (string)a[0]; return null; },
            }, typeof(IParameterVariation));
            var componentVariation = Host<IDMObject>(new Dictionary<string, Func<object[], object>>(), typeof(IComponentVariation));

            var eco = IoCProvider.Resolve<IProjectServiceFactory>().CreateProjectECO(project);
            Assert.True(eco.DM_AddMemberToObject(TECO_Mode.eECO_ValidateAction, variation, componentVariation, null));
            Assert.False(eco.DM_AddMemberToObject(TECO_Mode.eECO_ValidateAction, variation, project, null));
            Assert.False(eco.DM_ChangeObject(TECO_Mode.eECO_ValidateAction, TModificationKind.eModification_ChangeParameterName, project, null, null));

            Assert.True(eco.DM_ChangeObject(TECO_Mode.eECO_PerformAction, TModificationKind.eModification_ChangeParameterName, variation, null, null));
            Assert.Equal("Tolerance", name);
            Assert.Equal(new[] { "begin", "end", "begin", "end" }, reads);
        }
    }
}
