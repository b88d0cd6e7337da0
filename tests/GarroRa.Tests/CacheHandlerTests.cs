/*
 * Checks the caching handlers end to end. Each test registers every handler on a fresh bus, sends
 * commands through that bus and reads the results back from it. xUnit builds a new instance for
 * each test, so the data folder, log factory and bus are never shared between tests. Dispose
 * resets the static ReadOnly flag and deletes the folder along with its logs.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using GarroRa.Commands.Apis.Mb;
using GarroRa.Commands.AppDatas;
using GarroRa.Commands.InfoCells;
using GarroRa.Commands.InfoChangedCells;
using GarroRa.Commands.MbCellCache.BaoYanDanMbCells;
using GarroRa.Commands.MbCells;
using GarroRa.Handlers;
using GarroRa.Utils;
using SyroRex.Bus;
using SyroRex.Exceptions;
using SyroRex.Logging;
using SyroRex.Securitys;
using Xunit;

namespace GarroRa.Tests
{
    /// <summary>The program's local files, through its handlers over the bus, in a temporary data folder.</summary>
    public class CacheHandlerTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance keeps repeated or parallel runs from reading each other's cached
        /// cells.
        /// </summary>
        private readonly string _dataFolder = Path.Combine(Path.GetTempPath(), "garrora-" + Guid.NewGuid());
        private readonly FileLogFactory _logFactory;
        private readonly InProcessBus _bus;

        public CacheHandlerTests()
        {
            // The log file sits inside the data folder, so the recursive delete in Dispose removes
            // it as well.
            _logFactory = new FileLogFactory(Path.Combine(_dataFolder, "logs", "GarroRa.log"));
            _bus = new InProcessBus(_logFactory);
        }

        public void Dispose()
        {
            // ReadOnly is static and outlives the instance, so resetting it here keeps a failed
            // assertion in the read-only test from leaving later tests in read-only mode.
            ClientLoginType.ReadOnly = false;
            Directory.Delete(_dataFolder, true);
        }

        private void Register(string siteUrl)
        {
            // Handlers are only attached to the bus here, so Register must run before any Send.
            // The settings point them at the given site and at this instance's data folder.
            HandlerRegistry.RegisterAll(_bus, _logFactory, new AppSettings { SiteUrl = siteUrl, TokenId = "demo-token", ProjectId = 1, DataFolder = _dataFolder });
        }

        [Fact]
        public void ACachedTemplateCellIsReturnedWhenTheServiceIsGone()
        {
            byte[] cached;
            // The server exists only inside this using block, so after it the same handlers must
            // answer from the local cache alone.
            using (var server = new ApiServerProcess())
            {
                Register(server.SiteUrl);
                // Nothing has been saved yet, so the cache lookup returns null.
                Assert.Null(_bus.SendAndGetResult(new GetCellCommand { CellInfoId = 1001 }, m => m.ReturnCellData));
                var url = _bus.SendAndGetResult(new GetMbCellFileUrlCommand { CellInfoId = 1001 }, m => m.ReturnCellFileUrl);
                using (var client = new WebClient())
                {
                    // The downloaded template is encrypted in the V2 format before saving, and the
                    // same bytes are kept to compare with what the cache hands back later.
                    cached = client.DownloadData(url).EncryptCell(SecurityHelper.EncryptCellVersion.V2);
                }
                _bus.Send(new SaveCellCommand { CellInfoId = 1001, CellData = cached });
            }

            // With the server disposed, the cached bytes still come back unchanged, but the URL
            // query needs the service and fails with a BizException.
            Assert.Equal(cached, _bus.SendAndGetResult(new GetCellCommand { CellInfoId = 1001 }, m => m.ReturnCellData));
            var error = Assert.Throws<BizException>(() => _bus.SendAndGetResult(new GetMbCellFileUrlCommand { CellInfoId = 1001 }, m => m.ReturnCellFileUrl));
            Assert.Contains("无法连接网络服务", error.Message);
        }

        [Fact]
        public void AReadOnlyLoginWritesNoCell()
        {
            // Nothing listens on port 1 of the loopback address, so any handler that reached for
            // the network would fail; this test works only with local state.
            Register("http://127.0.0.1:1");
            ClientLoginType.ReadOnly = true;
            var data = new byte[] { 1, 2, 3 };
            _bus.Send(new SaveCellCommand { CellInfoId = 1, CellData = data });
            _bus.Send(new SaveFileDataCommand { FileId = 2, FileData = data });
            _bus.Send(new SaveBaoYanDanMbCellCommand { CellFileId = 3, CellData = data });

            // All three saves were skipped while read-only, so every lookup is null and no .cell
            // file exists anywhere under the data folder.
            Assert.Null(_bus.SendAndGetResult(new GetCellCommand { CellInfoId = 1 }, m => m.ReturnCellData));
            Assert.Null(_bus.SendAndGetResult(new GetFileDataCommand { FileId = 2 }, m => m.ReturnFileData));
            Assert.Null(_bus.SendAndGetResult(new GetBaoYanDanMbCellCommand { CellFileId = 3 }, m => m.ReturnCellData));
            Assert.Empty(Directory.GetFiles(_dataFolder, "*.cell", SearchOption.AllDirectories));

            // With read-only off, the same save succeeds, which shows the nulls above came from
            // the flag.
            ClientLoginType.ReadOnly = false;
            _bus.Send(new SaveFileDataCommand { FileId = 2, FileData = data });
            Assert.Equal(data, _bus.SendAndGetResult(new GetFileDataCommand { FileId = 2 }, m => m.ReturnFileData));
        }

        [Fact]
        public void SearchKeywordsComeNewestFirstOnceEachAndAtMostTwenty()
        {
            Register("http://127.0.0.1:1");
            // A fresh folder yields an empty keyword list, not null.
            Assert.Empty(_bus.SendAndGetResult(new GetSearchKeywordsCommand(), m => m.ReturnKeywordList));
            foreach (var keyword in new[] { "钢筋", "砖砌体", "钢筋", " " })
            {
                _bus.Send(new AppendSearchKeywordCommand { Keywords = keyword });
            }
            // The repeated 钢筋 is kept once and the blank entry is dropped; 钢筋 comes first because
            // adding it again moved it to the newest position.
            Assert.Equal(new[] { "钢筋", "砖砌体" }, _bus.SendAndGetResult(new GetSearchKeywordsCommand(), m => m.ReturnKeywordList));

            for (int i = 1; i <= 25; i++)
            {
                _bus.Send(new AppendSearchKeywordCommand { Keywords = "k" + i });
            }
            var keywords = _bus.SendAndGetResult(new GetSearchKeywordsCommand(), m => m.ReturnKeywordList);
            // After 25 more appends only the newest twenty remain, k25 down to k6, so k1 to k5 and
            // the earlier words are pushed out.
            Assert.Equal(Enumerable.Range(6, 20).Reverse().Select(i => "k" + i), keywords);
        }
    }
}
