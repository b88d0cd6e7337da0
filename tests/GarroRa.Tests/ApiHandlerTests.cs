/*
 * Sends the program's web-service commands over an InProcessBus whose handlers
 * HandlerRegistry.RegisterAll wires to the fixture server's address, and checks the results
 * against the server's demo data. Each test gets a new bus and a temporary data folder, deleted in
 * Dispose, while all tests share the server process. Cell files are fetched from the URLs the
 * service returns and read through CellUtils. A second bus with a wrong token checks how refusals
 * are reported.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using GarroRa.Commands.Apis.Master;
using GarroRa.Commands.Apis.Mb;
using GarroRa.Commands.Apis.SpaceSelfExample;
using GarroRa.Handlers;
using GarroRa.Models;
using GarroRa.Utils;
using NortaNia;
using SyroRex.Bus;
using SyroRex.Exceptions;
using SyroRex.Logging;
using Xunit;

namespace GarroRa.Tests
{
    /// <summary>The program's web-service handlers, over the bus, against the stand-in and its demo data.</summary>
    public class ApiHandlerTests : IClassFixture<ApiServerProcess>, IDisposable
    {
        private readonly ApiServerProcess _server;
        /// <summary>
        /// xUnit creates a new instance for every test, so each test gets its own folder under the
        /// temp path.
        /// </summary>
        private readonly string _dataFolder = Path.Combine(Path.GetTempPath(), "garrora-" + Guid.NewGuid());
        private readonly FileLogFactory _logFactory;
        private readonly InProcessBus _bus;

        public ApiHandlerTests(ApiServerProcess server)
        {
            _server = server;
            _logFactory = new FileLogFactory(Path.Combine(_dataFolder, "logs", "GarroRa.log"));
            _bus = new InProcessBus(_logFactory);
            // "demo-token" is the token the server accepts; AWrongTokenIsRefused swaps it to show
            // the difference.
            HandlerRegistry.RegisterAll(_bus, _logFactory, new AppSettings { SiteUrl = server.SiteUrl, TokenId = "demo-token", ProjectId = 1, DataFolder = _dataFolder });
        }

        public void Dispose()
        {
            // The delete is recursive, so the log files written under "logs" go with the folder.
            Directory.Delete(_dataFolder, true);
        }

        private static byte[] Download(string url)
        {
            // DownloadData throws WebException on an error status, and the shared-example test
            // relies on that to see the 404.
            using (var client = new WebClient())
            {
                return client.DownloadData(url);
            }
        }

        /// <summary>The text of a cell of the content, read by the Cell control on the UI thread.</summary>
        private static string ReadCellString(byte[] content, int col, int row)
        {
            // text is filled inside the lambda and read once the call has returned.
            string text = null;
            Ui.Run(() =>
            {
                using (var cell = CellUtils.GetCell(content))
                {
                    text = cell.GetCellString(col, row, 0);
                }
            });
            return text;
        }

        [Fact]
        public void TheProjectsTemplateLibrariesAndTheirNodesAreListed()
        {
            var mbs = _bus.SendAndGetResult(new GetProjectMbsCommand(), m => m.ReturnMbs);
            // Assert.Equal on sequences compares order, so the libraries must come back in this
            // order.
            Assert.Equal(new[] { "建筑工程施工质量验收资料（示范）", "市政道路工程资料（示范）" }, mbs.Select(m => m.Name));

            var nodes = _bus.SendAndGetResult(new GetMbNodesCommand { MbId = mbs[0].Id }, m => m.ReturnNodes);
            var table = nodes.Single(n => n.Title == "钢筋原材料检验批质量验收记录");
            Assert.Equal(MbNodeType.Jian, table.NodeType);
            Assert.NotNull(table.CellInfoId);
            Assert.Equal("钢筋原材料检验批（填写示例）", table.Examples.Single().Title);
            Assert.Equal("钢筋", nodes.Single(n => n.Id == table.ParentId).Title);
            Assert.All(nodes, n => Assert.Equal(mbs[0].Id, n.MbId));
        }

        [Fact]
        public void ATemplateCellIsDownloadedFromTheAddressTheServiceGives()
        {
            var nodes = _bus.SendAndGetResult(new GetMbNodesCommand { MbId = 1 }, m => m.ReturnNodes);
            var table = nodes.Single(n => n.Title == "砖砌体检验批质量验收记录");
            // .Value throws if CellInfoId is null.
            var url = _bus.SendAndGetResult(new GetMbCellFileUrlCommand { CellInfoId = table.CellInfoId.Value }, m => m.ReturnCellFileUrl);

            // Cell (1,1) of the downloaded template holds the table's title.
            Assert.Equal("砖砌体检验批质量验收记录", ReadCellString(Download(url), 1, 1));
        }

        [Fact]
        public void ASharedExampleIsAddedFromATableAndDeletedFromTheService()
        {
            // list queries the service again on each call, so every assertion sees the current
            // state.
            Func<List<SpaceSelfExampleModel>> list = () => _bus.SendAndGetResult(new GetSpaceSelfExampleListCommand { MbNodeId = 113 }, m => m.ReturnExamples);
            Assert.Equal(new[] { "砖砌体（1#楼二层）" }, list().Select(e => e.Title));

            // Table 3 of the unit project was made from template table 113.
            var added = _bus.SendAndGetResult(new AddSpaceSelfExampleCommand { InfoId = 3 }, m => m.ReturnExample);
            Assert.Equal(113, added.MbNodeId);
            Assert.Contains(added.Id, list().Select(e => e.Id));
            Assert.Equal("二层填充墙", ReadCellString(Download(added.CellInfoUrl), 2, 3));

            _bus.Send(new DeleteSpaceSelfExampleCommand { ExampleId = added.Id });
            // Deleting the example restores the original list for the other tests that share the
            // server.
            Assert.DoesNotContain(added.Id, list().Select(e => e.Id));
            var gone = Assert.Throws<WebException>(() => Download(added.CellInfoUrl));
            // After deletion the file's URL answers 404; the status is read from the
            // WebException's response.
            Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)gone.Response).StatusCode);
        }

        [Fact]
        public void TheUsersOtherProjectsAreListedWithoutTheCurrentOne()
        {
            var projects = _bus.SendAndGetResult(new GetProjectsWithJoinedCommand(), m => m.ReturnProjects);
            // Only "城南道路改造(市政)" is listed as the user's own project, because the current ProjectId
            // 1 is left out.
            Assert.Equal(new[] { "城南道路改造(市政)" }, projects.MyProjects.Select(p => p.Name));
            Assert.Equal(new[] { "滨江花园二期" }, projects.JoinedProjects.Select(p => p.Name));
        }

        [Fact]
        public void AWrongTokenIsRefused()
        {
            // A separate bus shares the log factory and data folder and differs only in its token.
            var bus = new InProcessBus(_logFactory);
            HandlerRegistry.RegisterAll(bus, _logFactory, new AppSettings { SiteUrl = _server.SiteUrl, TokenId = "wrong-token", ProjectId = 1, DataFolder = _dataFolder });

            var error = Assert.Throws<BizException>(() => bus.SendAndGetResult(new GetProjectMbsCommand(), m => m.ReturnMbs));
            // The refusal message has to carry both the HTTP status and the API path that was
            // called.
            Assert.Contains("401", error.Message);
            Assert.Contains(ApiPaths.Mb.GetProjectMbs, error.Message);
        }
    }
}
