/*
 * Tests for config and resource downloading against a real HTTP listener on loopback. ResServer
 * picks a free port and serves an in-memory map of paths to text. It answers 404 for any other
 * path and records every requested path in arrival order, so tests can compare exact request
 * lists. Downloads and UI callbacks only advance while StepUntil steps EngineLoop. The first test
 * walks the config update flow through the exit box and tips box. The second checks how
 * WWWDownLoader shares one fetch per name, keeps a good result until every callback is removed,
 * and does not keep a failure.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using PrideLor.Client.Common;
using PrideLor.Client.Data.Setting;
using PrideLor.Client.Loader;
using UnityEngine;
using Xunit;

namespace Client.Tests
{
    /// <summary>
    /// A resource server on loopback: serves the given files, 404 for the rest, and notes each request.
    /// </summary>
    sealed class ResServer : IDisposable
    {
        /// <summary>
        /// Started in the constructor and closed in Dispose. Closing it makes the pending
        /// GetContextAsync throw, and that is the only way Serve's loop ends.
        /// </summary>
        private HttpListener m_Listener = new HttpListener();
        /// <summary>
        /// Keys are request paths without the leading slash, e.g. "Config/SceneConfig.txt". Serve
        /// is already running when the tests fill this, so each entry must be added before the
        /// client asks for that path.
        /// </summary>
        public Dictionary<string, string> m_Files = new Dictionary<string, string>();
        /// <summary>
        /// Appended from the Serve task under a lock on the list itself. Tests read it only after
        /// stepping has shown the matching callbacks ran.
        /// </summary>
        public List<string> m_Requests = new List<string>();
        public string m_Url;

        public ResServer()
        {
            // Binding to port 0 makes the OS pick a free port. The probe is stopped at once so
            // HttpListener can take the same port for its prefix.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            m_Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            m_Listener.Prefixes.Add(m_Url);
            m_Listener.Start();
            // Serve runs on the thread pool for the server's whole lifetime; its task is never
            // awaited.
            Task.Run(Serve);
        }

        private async Task Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = await m_Listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                // A request for "/Config/ConfigVersion.txt" is both recorded and looked up as
                // "Config/ConfigVersion.txt".
                string path = context.Request.Url.AbsolutePath.TrimStart('/');
                string text;
                lock (m_Requests)
                {
                    m_Requests.Add(path);
                }
                if (m_Files.TryGetValue(path, out text))
                {
                    byte[] body = Encoding.UTF8.GetBytes(text);
                    context.Response.OutputStream.Write(body, 0, body.Length);
                }
                else
                {
                    // A missing file gets an empty 404 response, which the tests expect the client
                    // to treat as a failed download.
                    context.Response.StatusCode = 404;
                }
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            m_Listener.Close();
        }
    }

    [Collection("Engine")]
    public class DownloadTests
    {
        /// <summary>
        /// Steps the engine in 0.02 s ticks for up to 10 s of wall time. Each tick sleeps 5 ms so
        /// the Serve task and socket I/O can make progress. done is checked once more after the
        /// loop, so a timeout fails the assertion.
        /// </summary>
        static void StepUntil(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < end)
            {
                EngineLoop.Step(0.02f);
                Thread.Sleep(5);
            }
            Assert.True(done());
        }

        static GameObject Find(GameObject root, string path)
        {
            // Throws when the child path does not exist, which fails the test.
            return root.transform.Find(path).gameObject;
        }

        [Fact]
        public void ConfigUpdateLoadsCurrentConfigsLocallyAndFetchesOutdatedOnesOnceThePlayerAgrees()
        {
            // Deletes both data roots so version files from earlier runs cannot change which
            // configs count as outdated.
            foreach (string dir in new[] { Application.persistentDataPath, Application.streamingAssetsPath })
            {
                if (Directory.Exists(dir))
                {
                    Directory.Delete(dir, true);
                }
            }
            Directory.CreateDirectory(CommonValue.InClientVerDir);
            Directory.CreateDirectory(CommonValue.InServerVerDir);
            // The local list has UIConfig 2 and SceneConfig 1. Against the server list below,
            // UIConfig matches and should load from the bundled copy, SceneConfig 1 < 3 is
            // outdated, and ClothConfig is unknown to the client.
            File.WriteAllText(CommonValue.InClientVerDir + "ConfigVersion.txt", "UIConfig.txt 2\nSceneConfig.txt 1\n");
            File.WriteAllText(CommonValue.InServerVerDir + "UIConfig.txt", "ui_main 4\n");
            GameObject exitBox = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("UI/GameExitControl"));
            GameObject tipsBox = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("UI/DownLoadTipsBoxControl"));
            using (ResServer server = new ResServer())
            {
                server.m_Files["Config/ConfigVersion.txt"] = "UIConfig.txt 2\nSceneConfig.txt 3\nClothConfig.txt 1\n";
                server.m_Files["Config/SceneConfig.txt"] = "scene_world 5\n";

                // As MainLogic starts it; the platform then reports a mobile network.
                DownLoadControl.InitDownLoadControl();
                WWWDownLoaderConfig.IsDownLoadOpen = SystemSetting.IsWWWDownLoadOpen;
                WWWDownLoaderConfig.HasParseServerConfig = false;
                WWWDownLoader.InitWWWDownLoader(server.m_Url, PAutoUpdateLogic.GetMemorySize());
                DownLoadControl.downLoadControl.gameObject.SendMessage("CallBack_NetowrkType", "2");
                EngineLoop.Step(0.02f);
                DownLoadControl.StartDownloadConfig();

                // With the network reported as "2", the client is expected to prompt through the
                // exit box before fetching anything beyond the version list.
                StepUntil(() => Find(exitBox, "Box").activeSelf);
                Assert.True(Find(exitBox, "Box/NeedUpdate").activeSelf);
                Find(exitBox, "Box/YesBtns/Sure").SendMessage("OnClick");
                StepUntil(() => Find(tipsBox, "Camera").activeSelf);
                Assert.True(Find(tipsBox, "Camera/NeedUpdate").activeSelf);
                // Up to this point only the version list has been fetched; the outdated configs
                // wait for the tips box answer.
                Assert.Equal(new[] { "Config/ConfigVersion.txt" }, server.m_Requests);
                Find(tipsBox, "Camera/Yes").SendMessage("OnClick");
                // Agreeing triggers one request each for SceneConfig and ClothConfig. ClothConfig
                // is answered with 404.
                StepUntil(() => WWWDownLoaderConfig.HasParseServerConfig);

                Assert.Equal(new[] { "Config/ConfigVersion.txt", "Config/SceneConfig.txt", "Config/ClothConfig.txt" }, server.m_Requests);

                // The next starts, on wifi, with a bundled scene config older than the one downloaded;
                // the box's Cancel goes on as its Sure does.
                foreach (string button in new[] { "Sure", "Cancel" })
                {
                    // Each pass starts from a new DownLoadControl object and a bundled SceneConfig
                    // older than the downloaded one.
                    UnityEngine.Object.Destroy(DownLoadControl.downLoadControl.gameObject);
                    File.WriteAllText(CommonValue.InServerVerDir + "SceneConfig.txt", "scene_world 1\n");
                    DownLoadControl.InitDownLoadControl();
                    WWWDownLoaderConfig.HasParseServerConfig = false;
                    DownLoadControl.downLoadControl.gameObject.SendMessage("CallBack_NetowrkType", ((int)NetworkType._Wifi).ToString());
                    EngineLoop.Step(0.02f);
                    // Hidden here so the next StepUntil waits for this run to show the box again,
                    // not for the earlier run's box.
                    Find(exitBox, "Box").SetActive(false);
                    DownLoadControl.StartDownloadConfig();
                    StepUntil(() => Find(exitBox, "Box").activeSelf);
                    Find(exitBox, "Box/YesBtns/" + button).SendMessage("OnClick");
                    StepUntil(() => WWWDownLoaderConfig.HasParseServerConfig);
                }
            }
            // After both reruns, the downloaded copies still win over the older bundled
            // SceneConfig.
            Assert.Equal("ui_main 4\n", File.ReadAllText(CommonValue.ServerVerDir + "UIConfig.txt"));
            Assert.Equal("scene_world 5\n", File.ReadAllText(CommonValue.ServerVerDir + "SceneConfig.txt"));
            Assert.Contains("SceneConfig.txt 3", File.ReadAllText(CommonValue.ClientVerDir + "ConfigVersion.txt"));
            // The client version list now records SceneConfig at 3, matching the server.
            Assert.False(WWWDownLoaderConfig.CheckResNeedUpdate("SceneConfig.txt"));
            Assert.False(WWWDownLoaderConfig.CheckResNeedUpdate("UIConfig.txt"));
            // The 404 leaves ClothConfig outdated; the fetched config's asset is new to the client.
            Assert.True(WWWDownLoaderConfig.CheckResNeedUpdate("ClothConfig.txt"));
            Assert.True(WWWDownLoaderConfig.CheckResNeedUpdate("scene_world"));
            UnityEngine.Object.Destroy(exitBox);
            UnityEngine.Object.Destroy(tipsBox);
        }

        [Fact]
        public void RequestsForANameShareOneFetchKeptUntilRemovedAndAFailureIsNotKept()
        {
            using (ResServer server = new ResServer())
            {
                server.m_Files["a.txt"] = "A";
                WWWDownLoader.InitWWWDownLoader(server.m_Url, PAutoUpdateLogic.GetMemorySize());
                WWWDownLoader.IgnoreDownLoad = false;
                WWWDownLoader.IsShowTipsBox = false;
                List<string> got = new List<string>();
                Callback<object> first = pack => got.Add("1:" + ((DownLoadPack)pack).AssetText);
                Callback<object> second = pack => got.Add("2:" + ((DownLoadPack)pack).AssetText);
                Callback<object> failed = pack => got.Add("failed:" + ((DownLoadPack)pack).AssetInfo.m_strName);

                // Trace: first and second share one request for "a.txt" and both receive "A". Once
                // first is removed, re-inserting it gets "1:A" from the kept result without a new
                // request. Once both are removed, the result is no longer expected to be used.
                WWWDownLoader.InsertDownLoad("a.txt", "a.txt", DownLoadAssetType.ConfigVersion, first, null, DownLoadOrderType.AfterRunning);
                // Unlike InsertDownLoad, this call takes no DownLoadOrderType.
                WWWDownLoader.InsertDownLoadImmediate("a.txt", "a.txt", DownLoadAssetType.ConfigVersion, second, null);
                StepUntil(() => got.Count == 2);
                // Only first is removed, so second still holds the fetched result.
                WWWDownLoader.RemoveDownLoad("a.txt", first);
                WWWDownLoader.InsertDownLoad("a.txt", "a.txt", DownLoadAssetType.ConfigVersion, first, null, DownLoadOrderType.AfterRunning);
                WWWDownLoader.RemoveDownLoad("a.txt", first);
                WWWDownLoader.RemoveDownLoad("a.txt", second);

                // "b.txt" is not served, so the 404 runs failed with the name.
                WWWDownLoader.InsertDownLoadImmediate("b.txt", "b.txt", DownLoadAssetType.ConfigVersion, first, failed);
                StepUntil(() => got.Count == 4);
                // The failure was not kept, so this asks the server again. With no failure
                // callback, first is called with empty text, which gives "1:".
                WWWDownLoader.InsertDownLoadImmediate("b.txt", "b.txt", DownLoadAssetType.ConfigVersion, first, null);
                StepUntil(() => got.Count == 5);

                Assert.Equal(new[] { "1:A", "2:A", "1:A", "failed:b.txt", "1:" }, got);
                // One request for "a.txt" and two for "b.txt".
                Assert.Equal(new[] { "a.txt", "b.txt", "b.txt" }, server.m_Requests);
            }
        }
    }
}
