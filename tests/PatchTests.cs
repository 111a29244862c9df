/*
 * Runs the title patch end to end against a GameServer.Server started on a free port over one
 * temporary folder, with the game's persistent data in a second one. The first part picks English
 * at the language popup and starts the download through STitle.RePatch. It then checks the
 * archive, the saved PatchRevision and rows read from the loaded tables and texts. The second part
 * serves one more patch item that deletes a file and runs PatchsByProtocol directly. Dispose
 * clears the world and removes both folders.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class PatchTests : IDisposable
{
    readonly string strServerData = Directory.CreateTempSubdirectory().FullName;
    readonly string strPdp = Directory.CreateTempSubdirectory().FullName;

    public void Dispose()
    {
        World.Clear();
        Directory.Delete(strServerData, true);
        Directory.Delete(strPdp, true);
    }

    static void WaitFor(Func<bool> done, float fSeconds)
    {
        // Polls in Host.Frame steps and returns as soon as done holds or fSeconds have passed, so
        // a stuck patch ends in a failed assert rather than a hang.
        for (float t = 0; t < fSeconds && !done(); t += Host.Frame)
            Host.Wait(Host.Frame);
    }

    [Fact]
    public void Title_patch_downloads_unpacks_and_loads_the_tables_then_a_delete_item_removes_its_file()
    {
        using (GameServer.Server server = GameServer.Server.Start(World.FreePort(), strServerData, World.DataSrc, TextWriter.Null))
        {
            int iArchives = Directory.GetFiles(strServerData).Length;    // each one a patch item
            GamePatchManager._bComplete = false;                         // as in a new process
            World.Setup(strPdp, server.Port);
            Host.Wait(0.5f);
            GameObject.Find("PopLanguage").SendMessage("OnClick_Eng");    // the first run asks for a language
            Host.Wait(0.5f);
            STitle._this.RePatch();                                       // as the error popup's re-download does
            WaitFor(() => GamePatchManager._bComplete, 60f);

            Assert.True(GamePatchManager._bComplete);
            Assert.True(File.Exists(Path.Combine(strPdp, "datas.pp")));
            // PatchRevision ends at the count of served files, one revision per patch item.
            Assert.Equal(iArchives, IniManager.Instance.GetInt("PatchRevision", 0));
            Assert.Equal(1, TeamDatabase.GetUnit(1).iLibId);                          // a DataUnit row
            Assert.Equal("weapon_0001", TeamDatabase.GetTankWeaponData(100000001).strFileName);   // a DataTankWeapon row
            Assert.Equal("Commander", TextManager.Get(2101).strText);                  // text<lang>.pp
            Assert.Equal("Updating resources", TextManager.Get(1, TextManager.E_TYPE.TEXT_IN_GAME).strText);   // Resources

            // The next patch's one item deletes a file of the data folder.
            string strOld = Path.Combine(strPdp, "old.pp");
            File.WriteAllBytes(strOld, new byte[] { 1 });
            File.WriteAllText(Path.Combine(strServerData, "delete.txt"), "/old.pp\n");
            File.WriteAllText(Path.Combine(strServerData, "GetPatchListRes.json"),
                "{ \"PatchFileList\": [ { \"Rev\": " + (iArchives + 1) + ", \"opt\": " + (int)Patch.E_PROCESS_COMPLETED.DELETE + ", \"url\": \"delete.txt\" } ] }");
            bool bDone = false;
            // Only the last callback does anything: it sets bDone, which the wait below polls.
            PatchsByProtocol.AddComponent(SRoot._this.gameObject, 1, iArchives, s => { }, (c, t, p, d, f) => { }, () => bDone = true);
            WaitFor(() => bDone, 30f);

            Assert.True(bDone);
            // The new item removes old.pp and raises the saved revision by one, to iArchives + 1.
            Assert.False(File.Exists(strOld));
            Assert.Equal(iArchives + 1, IniManager.Instance.GetInt("PatchRevision", 0));
        }
    }
}
