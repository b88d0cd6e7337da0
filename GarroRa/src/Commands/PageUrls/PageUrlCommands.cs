// The addresses of the web service's pages the program shows.
namespace GarroRa.Commands.PageUrls
{
    /// <summary>The project's home page, without a query.</summary>
    public class GetCenterPageCommand
    {
        public string ReturnUrl { get; set; }
    }

    /// <summary>The page where the project chooses its official template libraries.</summary>
    public class GetMbSelectPageCommand
    {
        public string ReturnUrl { get; set; }
    }
}
