using System.Collections.Generic;
using GarroRa.Models;

// The web service's official template libraries.
namespace GarroRa.Commands.Apis.Mb
{
    /// <summary>The template libraries the project has chosen.</summary>
    public class GetProjectMbsCommand
    {
        public List<MbModel> ReturnMbs { get; set; }
    }

    /// <summary>Every node of a library, with the examples of its tables.</summary>
    public class GetMbNodesCommand
    {
        public long MbId { get; set; }

        public List<MbNodeModel> ReturnNodes { get; set; }
    }

    public class GetMbCellFileUrlCommand
    {
        public long CellInfoId { get; set; }

        public string ReturnCellFileUrl { get; set; }
    }
}

namespace GarroRa.Commands.Apis.Common
{
    /// <summary>The download address of a stored file.</summary>
    public class GetFileUrlCommand
    {
        public long FileId { get; set; }

        public string ReturnFileUrl { get; set; }
    }
}

namespace GarroRa.Commands.Apis.SelfMbs
{
    /// <summary>The project's self-built template nodes.</summary>
    public class GetNodesCommand
    {
        public List<SelfMbNodeModel> ReturnNodes { get; set; }
    }
}

namespace GarroRa.Commands.Apis.Users
{
    /// <summary>The signed-in user's own data.</summary>
    public class GetUserInfoCommand
    {
        public UserInfoModel ReturnUserInfo { get; set; }

        public class UserInfoModel
        {
            public long Id { get; set; }

            public string Name { get; set; }

            public string ProvinceStandard { get; set; }
        }
    }
}

namespace GarroRa.Commands.Apis.Info
{
    /// <summary>The tables of a unit project.</summary>
    public class GetInfosCommand
    {
        public long UnitProjectId { get; set; }

        public List<InfoModel> ReturnInfos { get; set; }
    }
}
