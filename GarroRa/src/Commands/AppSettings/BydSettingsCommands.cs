namespace GarroRa.Commands.AppSettings
{
    /// <summary>The default 报验单: an official table's id, or a self-built one's node name (baoyandanmbnode_&lt;id&gt;).</summary>
    public class SetDefaultBydCommand
    {
        public string TableId { get; set; }
    }

    /// <summary>The default 报验单 SetDefaultBydCommand set, or null.</summary>
    public class GetDefaultBydCommand
    {
        public string ReturnTableId { get; set; }
    }
}
