using System;
using System.IO;
using UnityEngine;
using Xunit;

// Needs the Start project (Host) and the server stand-in (stubs/GameServer) referenced by Tests.csproj.
// The client's config (Resources/1Config/config) points at http://127.0.0.1:18080/.
public class PatchTests
{
    static string DataSrc => Path.Combine(FindUp("stubs"), "GameServer", "data-src");

    static string FindUp(string strName)
    {
        for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
            if (Directory.Exists(Path.Combine(d.FullName, strName)))
                return Path.Combine(d.FullName, strName);
        throw new DirectoryNotFoundException(strName);
    }

    static void WaitFor(Func<bool> done, float fSeconds)
    {
        for (float t = 0; t < fSeconds && !done(); t += Host.Frame)
            Host.Wait(Host.Frame);
    }

    [Fact]
    public void Title_patch_downloads_unpacks_and_loads_the_tables_then_a_delete_item_removes_its_file()
    {
        string strPdp = Directory.CreateTempSubdirectory().FullName;
        string strServerData = Directory.CreateTempSubdirectory().FullName;
        int iArchives;
        using (GameServer.Server.Start(18080, strServerData, DataSrc))
        {
            iArchives = Directory.GetFiles(strServerData, "*.pp").Length;
            Host.Setup(strPdp, FindUp("Resources"));
            WaitFor(() => GamePatchManager._bComplete, 60f);
        }

        Assert.True(GamePatchManager._bComplete);
        Assert.True(File.Exists(Path.Combine(strPdp, "datas.pp")));
        Assert.Equal(iArchives, IniManager.Instance.GetInt("PatchRevision", 0));
        Assert.Equal(1, TeamDatabase.GetUnit(1).iLibId);                          // a DataUnit row
        Assert.Equal(100000001, TeamDatabase.GetTankWeaponData(100000001).iId);
        Assert.Equal("Commander", TextManager.Get(2101).strText);                  // text<lang>.pp
        Assert.Equal("Updating resources", TextManager.Get(1, TextManager.E_TYPE.TEXT_IN_GAME).strText);   // Resources

        // A second patch whose one item deletes a file of the data folder.
        string strOld = Path.Combine(strPdp, "old.pp");
        File.WriteAllBytes(strOld, new byte[] { 1 });
        string strServer2 = Directory.CreateTempSubdirectory().FullName;
        File.WriteAllText(Path.Combine(strServer2, "delete.txt"), "/old.pp\n");
        File.WriteAllText(Path.Combine(strServer2, "GetPatchListRes.json"),
            "{ \"PatchFileList\": [ { \"Rev\": " + (iArchives + 1) + ", \"opt\": " + (int)Patch.E_PROCESS_COMPLETED.DELETE + ", \"url\": \"delete.txt\" } ] }");
        bool bDone = false;
        using (GameServer.Server.Start(18080, strServer2))
        {
            PatchsByProtocol.AddComponent(SRoot._this.gameObject, 1, iArchives, s => { }, (c, t, p, d, f) => { }, () => bDone = true);
            WaitFor(() => bDone, 30f);
        }

        Assert.True(bDone);
        Assert.False(File.Exists(strOld));
        Assert.Equal(iArchives + 1, IniManager.Instance.GetInt("PatchRevision", 0));
    }
}
