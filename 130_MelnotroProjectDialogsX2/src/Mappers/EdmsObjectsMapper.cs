/*
 * Converts managed projects and their parameters between the dialog DTOs and the EDMS objects, in
 * both directions. Outgoing objects are created through the managed projects service and then
 * filled by setters. The exception is PJS_PROJECTPARAMETER input, whose objects come from the
 * server manager itself. Incoming objects are read back through getters. Timestamps travel as OLE
 * Automation doubles and enum fields as their numeric values, and the server manager is resolved
 * lazily and shared by every later call on the same instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rt_EDMS;
using Melnotro.ProjectDialogs.Interfaces.Dto;
using Melnotro.ProjectDialogs.Interfaces.Mappers;
using RT_CommonInterfaces;
using Melnotro.Sdk.DxpAppServer.ProjectsProxy;
using DXP;

namespace Melnotro.ProjectDialogs.X2.Mappers
{
    class EdmsObjectsMapper : IEdmsObjectsMapper
    {
        /// <summary>
        /// Used only by FromEdms(IEDMS_ManagedProject) to turn the raw project-type string into the
        /// Type enum.
        /// </summary>
        private readonly IProjectTypeMapper projectTypeMapper;

        /// <summary>
        /// The factory runs on first access to DXPServerManager. Lazy with a factory caches a
        /// thrown exception, so if the manager is unavailable on that first access, every later
        /// access on this instance throws the same exception instead of retrying.
        /// </summary>
        private readonly Lazy<IEDMS_DXPServerManager> dxpServerManager =
            new Lazy<IEDMS_DXPServerManager>(() =>
            {
                var result = EDP.Utils.GetDXPServerManager();
                if (result == null)
                {
                    throw new Exception("EDMS_DXPServerManager is not available.");
                }

                return result;
            });

        public EdmsObjectsMapper(IProjectTypeMapper projectTypeMapper)
        {
            this.projectTypeMapper = projectTypeMapper;
        }

        public IEDMS_ManagedProject ToEdms(Project project)
        {
            var edmsProject = ProjectsService.CreateProject();
            // ToOADate turns the DateTime into days since 30 December 1899, so 1 January 1900 at
            // midnight becomes 2.0; FromEdms reverses this with DateTime.FromOADate.
            edmsProject.SetCreatedAt(project.CREATEDAT.ToOADate());
            edmsProject.SetCreatedByGUID(project.CREATEDBYGUID);
            edmsProject.SetDescription(project.DESCRIPTION);
            edmsProject.SetName(project.NAME);
            edmsProject.SetGUID(project.GUID);
            edmsProject.SetHRID(project.HRID);
            edmsProject.SetLastModifiedAt(project.LASTMODIFIEDAT.ToOADate());
            edmsProject.SetLastModifiedByGUID(project.LASTMODIFIEDBYGUID);
            // The int is cast numerically to the EDMS enum with no range check, and FromEdms casts
            // it back to int the same way.
            edmsProject.SetAccessType((TManagedProjectAccessType)project.ACCESSTYPE);
            edmsProject.SetRepositoryGUID(project.REPOSITORYGUID);
            edmsProject.SetRepositoryPath(project.REPOSITORYPATH);
            edmsProject.SetProjectType(project.PROJECTTYPE);
            edmsProject.SetSourceProjectGUID(project.SOURCEPROJECTGUID);
            edmsProject.SetCanDownload(project.CanDownload);

            return edmsProject;
        }

        public IInterfaces ToEdms(IEnumerable<ManagedProjectParameter> parameters)
        {
            // Items are added in input order and an empty sequence yields an empty collection.
            // Each item gets its own parameter object from the projects service, which is looked
            // up again on every iteration.
            var edmsParameters = new ADInterfaces();
            foreach (var parameter in parameters)
            {
                var edmsParam = ProjectsService.CreateProjectParameter();
                edmsParam.SetObjectGUID(parameter.ObjectGuid);
                edmsParam.SetParameterName(parameter.ParameterName);
                edmsParam.SetParameterSource((TManagedProjectParameterSource)parameter.ParameterSource);
                edmsParam.SetParameterValue(parameter.ParameterValue);

                edmsParameters.Add(edmsParam);
            }

            return edmsParameters;
        }

        /// <summary>
        /// Type is derived from the project-type string, so unrecognised strings map to
        /// ProjectType.OtherOrNone while PROJECTTYPE keeps the raw value.
        /// </summary>
        public Project FromEdms(IEDMS_ManagedProject edmsProject)
        {
            if (edmsProject == null)
            {
                throw new ArgumentNullException(nameof(edmsProject));
            }

            // Each getter is copied into its matching DTO field, and GetProjectType is read twice:
            // once raw for PROJECTTYPE and once for mapping to Type.
            var project = new Project
            {
                ACCESSTYPE = (int) edmsProject.GetAccessType(),
                CREATEDAT = DateTime.FromOADate(edmsProject.GetCreatedAt()),
                CREATEDBYGUID = edmsProject.GetCreatedByGUID(),
                DESCRIPTION = edmsProject.GetDescription(),
                NAME = edmsProject.GetName(),
                GUID = edmsProject.GetGUID(),
                HRID = edmsProject.GetHRID(),
                LASTMODIFIEDAT = DateTime.FromOADate(edmsProject.GetLastModifiedAt()),
                LASTMODIFIEDBYGUID = edmsProject.GetLastModifiedByGUID(),
                PROJECTTYPE = edmsProject.GetProjectType(),
                REPOSITORYGUID = edmsProject.GetRepositoryGUID(),
                REPOSITORYPATH = edmsProject.GetRepositoryPath(),
                SOURCEPROJECTGUID = edmsProject.GetSourceProjectGUID(),
                Type = projectTypeMapper.ToEnum(edmsProject.GetProjectType()),
                CanDownload = edmsProject.GetCanDownload(),
            };

            return project;
        }

        public ManagedProjectParameter[] FromEdms(IInterfaces edmsParameters)
        {
            if (edmsParameters == null)
            {
                throw new ArgumentNullException(nameof(edmsParameters));
            }

            List<ManagedProjectParameter> parameters = new List<ManagedProjectParameter>();
            // GetCount is evaluated on each pass and items are read by zero-based index, so the
            // array keeps the source order; an empty collection gives an empty array.
            for (int i = 0; i < edmsParameters.GetCount(); ++i)
            {
                // The cast throws InvalidCastException if an item does not implement
                // IEDMS_ManagedProjectParameter.
                var edmsParam = (IEDMS_ManagedProjectParameter)edmsParameters.GetItem(i);
                var parameter = new ManagedProjectParameter
                {
                    ObjectGuid = edmsParam.GetObjectGUID(),
                    ParameterName = edmsParam.GetParameterName(),
                    ParameterSource = (Melnotro.ProjectDialogs.Interfaces.Enums.ProjectParameterSource)edmsParam.GetParameterSource(),
                    ParameterValue = edmsParam.GetParameterValue()
                };

                parameters.Add(parameter);
            }

            return parameters.ToArray();
        }

        public IInterfaces ToEdms(IEnumerable<PJS_PROJECTPARAMETER>? parameters)
        {
            // Unlike the ManagedProjectParameter overload, a null sequence returns null instead of
            // a collection.
            if (parameters == null)
            {
                return null;
            }

            ADInterfaces edmsParameters = new ADInterfaces();
            foreach (var parameter in parameters)
            {
                // Parameter objects here come from the server manager rather than the projects
                // service, so this overload does not need GetProjectsService to succeed.
                var edmsParam = DXPServerManager.CreateManagedProjectParameter();
                // The null-forgiving operator only silences the nullable warning; a null element
                // still throws on this access.
                edmsParam.SetObjectGUID(parameter!.OBJECTGUID);
                edmsParam.SetParameterName(parameter.PARAMETERNAME);
                edmsParam.SetParameterSource((TManagedProjectParameterSource)parameter.PARAMETERSOURCE);
                edmsParam.SetParameterValue(parameter.PARAMETERVALUE);

                edmsParameters.Add(edmsParam);
            }

            return edmsParameters;
        }

        private IEDMS_DXPServerManager DXPServerManager => dxpServerManager.Value;

        /// <summary>
        /// Resolved on every access rather than cached, and throws when the server manager returns
        /// no service.
        /// </summary>
        private IEDMS_ManagedProjectsService ProjectsService
        {
            get
            {
                var result = DXPServerManager.GetProjectsService();
                if (result == null)
                {
                    throw new Exception("ManagedProjectsService is not available.");
                }

                return result;
            }
        }
    }
}
