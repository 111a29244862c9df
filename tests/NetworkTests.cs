/*
 * Starts a game server on a free loopback port that serves a fresh temp folder, and sets up the
 * game world pointing at it. Each test writes the reply for one response name into that folder,
 * issues a request through ProtoHandler, and pumps the player loop until the effect appears in
 * shared data, the UI or the server's log. The fixture is shared across the class, so state set by
 * one test, such as the suid from auth, stays for later tests.
 */
using System;
using System.IO;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The root as the host builds it (SRoot makes the ProtoHandler from the config), its config pointing at the
/// game server stand-in on loopback, serving a data folder of its own that each test writes its answers into.
/// </summary>
public sealed class NetworkFixture : IDisposable
{
    /// <summary>
    /// The GUID's "N" format is 32 hex digits without hyphens, so each fixture gets its own folder.
    /// </summary>
    public readonly string strData = Path.Combine(Path.GetTempPath(), "net-" + Guid.NewGuid().ToString("N"));
    public readonly StringWriter log = new StringWriter();
    /// <summary>
    /// Readers of log must lock sync, as the hash test does, because the server may be writing at
    /// the same time.
    /// </summary>
    public readonly TextWriter sync;   // the server writes log from its own threads; the synchronized writer locks on itself
    public readonly GameServer.Server server;

    public NetworkFixture()
    {
        Directory.CreateDirectory(strData);
        // sync is assigned inline so the same synchronized writer goes to the server and is kept
        // for locking.
        server = GameServer.Server.Start(World.FreePort(), strData, null, sync = TextWriter.Synchronized(log));
        // Persistent data is kept under strData, so the recursive delete in Dispose removes it as
        // well.
        World.Setup(Path.Combine(strData, "persistent"), server.Port);
        PlayerLoop.Run(0.5f);   // the title opens
    }

    public void Dispose()
    {
        World.Clear();
        server.Dispose();
        Directory.Delete(strData, true);
    }
}

public class NetworkTests : IClassFixture<NetworkFixture>
{
    readonly NetworkFixture f;

    public NetworkTests(NetworkFixture f) { this.f = f; }

    /// <summary>
    /// The file name is the response name plus .json, for example GetFuelRes.json; a later Answer
    /// for the same name overwrites it.
    /// </summary>
    void Answer(string strRes, string strJson)
    {
        File.WriteAllText(Path.Combine(f.strData, strRes + ".json"), strJson);
    }

    /// <summary>
    /// Steps up to 3000 frames of 1/30 s game time, sleeping 10 ms of real time each, which leaves
    /// time for the server's threads to reply. The final assert fails the test if the condition
    /// never held.
    /// </summary>
    static void Pump(Func<bool> done)
    {
        for (int i = 0; i < 3000 && !done(); ++i)
        {
            PlayerLoop.Step(1 / 30f);
            Thread.Sleep(10);
        }
        Assert.True(done());
    }

    [Fact]
    public void AResponseReachesItsHandlerWithTheServersValues()
    {
        Answer("GetFuelRes", "{ \"RestFuel\": 37, \"MaxFuel\": 80, \"FuelChargeMinute\": 6 }");
        ProtoHandler._this.ReqGetFuel();
        Pump(() => SharedData.stFuel.iRestFuel == 37);
        Assert.Equal(80, SharedData.stFuel.iMaxFuel);
        Assert.Equal(6, SharedData.stFuel.iFuelChargeMinute);
    }

    [Fact]
    public void ANegativeResultShowsItsErrorTextInAToast()
    {
        Answer("TitleListRes", "{ \"Result\": -1, \"Titles\": [ 9 ] }");
        // Clears the list first, so the empty check reflects only this reply.
        SharedData.listTitle.Clear();
        string strText = TextManager.Get(-1, TextManager.E_TYPE.ERROR_PROTOCOL).strText;
        ProtoHandler._this.ReqTitleList();
        Pump(() => SRoot._this._toast._text.text == strText);
        Assert.Empty(SharedData.listTitle);   // the handler stops at the error
    }

    [Fact]
    public void LoggedInElsewhereShowsItsTextOnTheTitle()
    {
        Answer("ServerTimeRes", "{ \"Result\": -5 }");
        string strText = TextManager.Get(-5, TextManager.E_TYPE.ERROR_PROTOCOL).strText;
        ProtoHandler._this.ReqServerTime();
        Pump(() => GameObject.Find("PopupError") != null
            && GameObject.Find("PopupError").GetComponent<PopupError>()._text.text == strText);
    }

    [Fact]
    public void TheHashFromAuthGoesIntoTheNextRequest()
    {
        Answer("AuthRes", "{ \"Suid\": 77, \"Hash\": 3405691582 }");
        ProtoHandler._this.ReqAuth(1, "id", "token", DeviceOS.Android, Market.Google, "1.0.0", "0", 0);
        // Auth is complete once the client holds the suid from the reply.
        Pump(() => ProtoHandler._this.client.Suid == 77);
        ProtoHandler._this.ReqGetFuel();
        // The next request must carry the suid and hash from the auth reply; the lock keeps the
        // read from overlapping the server's writes.
        Pump(() => { lock (f.sync) return f.log.ToString().Contains("POST GetFuelReq mode=2 suid=77 hash=3405691582 "); });
    }
}
