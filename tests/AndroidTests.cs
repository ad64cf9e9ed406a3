/*
 * Checks the bridge to the Java side and the asset bundle loader by running the game from
 * StartScene and reading the shared Game.Log, where Java calls, errors and loaded bundles each
 * appear as a line. The first test registers an ad callback, answers ads with the "ad N" touch and
 * checks that only a registered callback of the matching purpose runs. The second writes bundle
 * files into AssetsBundleFactory.Dir, loads them synchronously, as coroutines and over file and
 * HTTP URIs, then checks the manifest-driven dependency order. Game.Start clears the log first, so
 * assertions on its tail see only this run.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class AndroidTests
{
    /// <summary>
    /// Every Java call is logged with this prefix, which the test strips to compare bare method
    /// names.
    /// </summary>
    const string Activity = "Java: com.unity3d.player.UnityPlayer.currentActivity.";

    [Fact]
    public void AdAnswersRunTheCallbackOfTheirPurposeAndTheOtherCallsReachTheJavaSide()
    {
        Game.Start();
        int watched = 0;
        AndroidTool.AdCallBack callBack = () => watched++;
        // The log shows Light asks for GameVideo1(1), so the later "ad 1" answers this request.
        AndroidTool.single.CallAdEvent(AndroidToolEnum.Light, callBack);
        Assert.Contains(Activity + "GameVideo1(1)", Game.Log);
        Game.Do("ad 1");
        Assert.Equal(1, watched);
        // No callback is registered for ad 2, so the host throws with a message mentioning
        // PlusTime, the purpose the battle tests show asking for ad 2.
        Assert.Contains("PlusTime", Assert.Throws<Exception>(() => Game.Do("ad 2")).Message);
        // The same delegate instance must be passed for removal to match it; afterwards "ad 1" has
        // no callback and throws as well.
        AndroidTool.single.RemoveEvent(AndroidToolEnum.Light, callBack);
        Assert.Throws<Exception>(() => Game.Do("ad 1"));
        AndroidTool.single.InsertFunc();
        AndroidTool.single.KeFu();
        AndroidTool.single.MoreGame();
        AndroidTool.single.Quit();
        // The last eight lines are searched so other lines logged alongside the four calls do not
        // matter; filtering by the prefix and comparing in sequence checks both which Java methods
        // ran and their order.
        Assert.Equal(new[] { "InsertScreen()", "KeFu()", "MoreGame()", "Quit()" }, Game.Log.Skip(Game.Log.Count - 8).Where(l => l.StartsWith(Activity)).Select(l => l.Substring(Activity.Length)));
    }

    [Fact]
    public void BundlesLoadFromFilesAsCoroutinesFromTheWebAndInDependencyOrder()
    {
        Game.Start();
        Directory.CreateDirectory(AssetsBundleFactory.Dir);
        // A bundle file here lists one prefab name per line, so each load of it instantiates a
        // CubeWall and a CubeDoor.
        File.WriteAllText(AssetsBundleFactory.Dir + "cube_wall.001", "CubeWall\nCubeDoor\n");
        // The manifest's "bundle: dependency" lines give the chain cube_wall.001, materials,
        // textures used at the end of the test.
        File.WriteAllText(AssetsBundleFactory.Dir + "AssetsBundles", "AssetBundleManifest\ncube_wall.001: materials\nmaterials: textures\n");
        var factory = new AssetsBundleFactory();
        int Walls() => Engine.Objects.Count(go => go.name == "CubeWall(Clone)");

        factory.LoadAsset("cube_wall.001", true);
        factory.LoadAsset("cube_wall.001", true);
        Assert.Equal(2, Walls());
        Assert.NotNull(GameObject.Find("CubeDoor(Clone)"));
        // A missing bundle logs the open error below and the call throws NullReferenceException.
        Assert.Throws<NullReferenceException>(() => factory.LoadAsset("missing", true));
        Assert.Contains("Error: Unable to open archive file: AssetsBundles/missing", Game.Log);

        // Binding port 0 picks a free port, which is released and reused for the HttpListener
        // prefix.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        using var server = new HttpListener { Prefixes = { $"http://127.0.0.1:{port}/" } };
        server.Start();
        // Serves a single request with the body "CubeDoor", which the loader reads as a bundle
        // holding one CubeDoor prefab.
        server.GetContextAsync().ContinueWith(task =>
        {
            var bytes = Encoding.UTF8.GetBytes("CubeDoor");
            task.Result.Response.OutputStream.Write(bytes);
            task.Result.Response.Close();
        });
        var gameMain = GameObject.Find("GameMain").GetComponent<GameMain>();
        File.WriteAllText(AssetsBundleFactory.Dir + "cube_door", "CubeDoor\n");
        gameMain.StartCoroutine(factory.AsyncLoadAsset("cube_door", true));
        gameMain.StartCoroutine(factory.WebLoadAsset(new Uri(Path.GetFullPath(AssetsBundleFactory.Dir + "cube_wall.001")).AbsoluteUri, true));
        gameMain.StartCoroutine(factory.WebLoadAsset($"http://127.0.0.1:{port}/cube_door", true));
        Game.Do("wait 0.1");
        factory.LoadAsset("cube_door", true);
        Assert.Equal(3, Walls());
        // Doors: two from the first two wall loads, one each from the async load, the file URI
        // wall bundle and HTTP, and one from the synchronous load above, six in all.
        Assert.Equal(6, Engine.Objects.Count(go => go.name == "CubeDoor(Clone)"));

        File.WriteAllText(AssetsBundleFactory.Dir + "materials", "");
        File.WriteAllText(AssetsBundleFactory.Dir + "textures", "");
        // With both dependency files present, the last three log lines show the manifest, then
        // materials, then textures loaded.
        factory.OrderDependenceLoad();
        Assert.Equal(new[] { "AssetsBundles", "materials", "textures" }.Select(b => "AssetBundle loaded: AssetsBundles/" + b), Game.Log.Skip(Game.Log.Count - 3));
        factory.OrderDependenceLoad();
        // A second call loads the manifest again, so its line appears twice.
        Assert.Equal(2, Game.Log.Count(l => l == "AssetBundle loaded: AssetsBundles/AssetsBundles"));
    }
}
