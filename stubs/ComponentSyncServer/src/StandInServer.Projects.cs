// The projects and VCS services of the server stand-in (SOAP, in the session):
//   /projects/projects.asmx  GetProjectByGuid   a managed project: its GUID, name and repository
//                            GetProjects        all managed projects (GUID, HRID, name, description)
//                            HasPermissionOnProject  whether the session's user may use a project: any
//                                               rights on a project added, none on an unknown one
//                            DeleteProjectOptional   the project deleted (DeletedProjects: its GUID and the mode)
//   /vcs/vcs.asmx            GetRepository      a VCS repository by its GUID
// Projects and repositories are added through AddProject and AddRepository; an unknown GUID gives
// a nil result.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace ComponentSyncServer
{
    public sealed partial class StandInServer
    {
        private readonly Dictionary<string, XElement[]> projects = new Dictionary<string, XElement[]>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, XElement[]> repositories = new Dictionary<string, XElement[]>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> deletedProjects = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The projects deleted, each with the deletion's mode (what it took with it).</summary>
        public IReadOnlyDictionary<string, string> DeletedProjects
        {
            get
            {
                lock (sync)
                    return new Dictionary<string, string>(deletedProjects, StringComparer.OrdinalIgnoreCase);
            }
        }

        /// <summary>Adds a managed project kept in the repository with <paramref name="repositoryGuid"/>.</summary>
        public void AddProject(string guid, string name, string repositoryGuid, string description = null)
        {
            lock (sync)
                projects[guid] = new[] { Field("GUID", guid), Field("Name", name), Field("RepositoryGUID", repositoryGuid),
                    Field("HRID", name), Field("NAME", name), Field("Description", description) };
        }

        /// <summary>Adds a VCS repository of the workspace.</summary>
        public void AddRepository(string guid, string name)
        {
            lock (sync)
                repositories[guid] = new[] { Field("GUID", guid), Field("Name", name) };
        }

        /// <summary>The result of a projects or VCS operation; null when the operation is not one of theirs.</summary>
        private XElement HandleProjects(string operation, string name, Func<string, string> arg)
        {
            lock (sync)
            {
                switch (operation)
                {
                    case "/projects/projects.asmx#GetProjectByGuid":
                        return projects.TryGetValue(arg("projectGuid") ?? "", out var project) ? Result(name, project) : Nil(name);
                    case "/projects/projects.asmx#DeleteProjectOptional":
                        var deleted = arg("projectGuid") ?? "";
                        if (!projects.Remove(deleted))
                            return Nil(name);
                        deletedProjects[deleted] = arg("mode");
                        return Result(name);
                    case "/projects/projects.asmx#GetProjects":
                        return Result(name, projects.Values.Select(p => new XElement(XName.Get("Project", Ns), p)));
                    case "/projects/projects.asmx#HasPermissionOnProject":
                        return Result(name, projects.ContainsKey(arg("projectGuid") ?? "") ? "true" : "false");
                    case "/vcs/vcs.asmx#GetRepository":
                        return repositories.TryGetValue(arg("repositoryGuid") ?? "", out var repository) ? Result(name, repository) : Nil(name);
                    default:
                        return null;
                }
            }
        }

        private static XElement Nil(string operation) =>
            Result(operation, new XAttribute(XName.Get("nil", "http://www.w3.org/2001/XMLSchema-instance"), true));

        private static XElement Field(string name, string value) => new XElement(XName.Get(name, Ns), value);
    }
}
