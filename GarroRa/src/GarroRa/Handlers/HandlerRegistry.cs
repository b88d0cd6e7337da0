using SyroRex.Bus;
using SyroRex.Logging;
using GarroRa.Utils;

namespace GarroRa.Handlers
{
    /// <summary>The handlers of the web service and the local files, for the main window's start.</summary>
    public static class HandlerRegistry
    {
        /// <summary>
        /// Creates the handlers for the settings' web service, token and project and registers
        /// them on the bus. The local files go under the settings' data folder.
        /// </summary>
        public static void RegisterAll(InProcessBus bus, ILogFactory logFactory, AppSettings settings)
        {
            PathUtils.DataFolder = settings.DataFolder;
            bus.Register(new ApiHandlers(bus, bus, logFactory, settings.SiteUrl, settings.TokenId, settings.ProjectId));
            bus.Register(new MasterApiHandlers(bus, bus, logFactory, settings.SiteUrl, settings.TokenId, settings.ProjectId));
            bus.Register(new CacheHandlers());
            bus.Register(new BaoYanDanCellHandlers());
            bus.Register(new SettingsHandlers());
            bus.Register(new CellContentHandlers());
            bus.Register(new InfoApiHandlers(settings.SiteUrl, settings.TokenId));
            bus.Register(new BaoYanDanApiHandlers(settings.SiteUrl, settings.TokenId, settings.ProjectId));
            bus.Register(new LinkApiHandlers(settings.SiteUrl, settings.TokenId));
            bus.Register(new SelfMbCellHandlers());
            bus.Register(new NYAppCell.Links.LinkHandlers());
            bus.Register(new BraroRia.Handlers.GongLuHandlers());
            bus.Register(new PrintHandlers(settings.SiteUrl, settings.TokenId));
            bus.Register(new SignatureApiHandlers(settings.SiteUrl, settings.TokenId));
            bus.Register(new PackageApiHandlers(settings.SiteUrl, settings.TokenId, settings.ProjectId, settings.UnitProjectId));
            bus.Register(new AxisApiHandlers(settings.SiteUrl, settings.TokenId));
            bus.Register(new FileUploadHandlers(bus));
            bus.Register(new BydApiHandlers(settings.SiteUrl, settings.TokenId));
            bus.Register(new NYAppCell.BaoYan.BydCellHandlers());
        }
    }
}
