namespace GarroRa.Models
{
    /// <summary>A project of the user, as the project lists show it.</summary>
    public class ProjectModel
    {
        public long Id { get; set; }

        public string Name { get; set; }
    }
}
