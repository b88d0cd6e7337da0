using System.Collections.Generic;

// The program's own local data: search history.
namespace GarroRa.Commands.AppDatas
{
    /// <summary>The keywords searched before, newest first.</summary>
    public class GetSearchKeywordsCommand
    {
        public List<string> ReturnKeywordList { get; set; }
    }

    public class AppendSearchKeywordCommand
    {
        public string Keywords { get; set; }
    }
}
