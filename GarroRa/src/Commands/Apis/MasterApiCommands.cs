using System.Collections.Generic;
using GarroRa.Models;

// The web service's lists of the user's projects (MasterApiHandlers).
namespace GarroRa.Commands.Apis.Master
{
    /// <summary>The user's own, managed-station and joined projects, the current one left out.</summary>
    public class GetProjectsWithJoinedCommand
    {
        public ProjectsInfo ReturnProjects { get; set; }

        public class ProjectsInfo
        {
            public List<ProjectModel> MyProjects { get; set; } = new List<ProjectModel>();

            public List<ProjectModel> ManagedStations { get; set; } = new List<ProjectModel>();

            public List<ProjectModel> JoinedProjects { get; set; } = new List<ProjectModel>();
        }
    }

    /// <summary>The user's own, enterprise and joined projects, the current one left out.</summary>
    public class GetProjectsWithEnterpriseCommand
    {
        public ProjectsInfo ReturnProjects { get; set; }

        public class ProjectsInfo
        {
            public List<ProjectModel> MyProjects { get; set; } = new List<ProjectModel>();

            public List<ProjectModel> EnterpriseProjects { get; set; } = new List<ProjectModel>();

            public List<ProjectModel> JoinedProjects { get; set; } = new List<ProjectModel>();
        }
    }

    public class SaveProjectInformationTypeCommand
    {
        public long ProjectId { get; set; }

        public int Type { get; set; }
    }
}
