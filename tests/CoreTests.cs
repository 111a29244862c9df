/*
 * Checks two kinds of shared game state. IniManager settings written through its typed setters
 * survive a second Init that rereads the saved file from a per-test temporary persistentDataPath,
 * and deleting one key makes only that key fall back to its default.
 * TutorialManager.ReqTutorialSeq answers false for an earlier sequence and true for the current
 * one, and neither call moves SharedData.iTutorialSequence.
 */
using System.IO;
using Xunit;

public class CoreTests
{
    [Fact]
    public void IniSettingsKeepTheirTypesAcrossARestartAndFallBackToDefaults()
    {
        // A fresh GUID-named folder means no saved file from an earlier run exists, so the first
        // Init below starts with every getter at its default.
        string strDir = Path.Combine(Path.GetTempPath(), "ini-" + System.Guid.NewGuid().ToString("N"));
        UnityEngine.Application.persistentDataPath = strDir;
        try
        {
            IniManager ini = IniManager.Instance;
            ini.Init();
            Assert.Equal(0, ini.GetInt("LANG", 0));
            Assert.True(ini.GetBool("menuguide", true));

            ini.SetInt("LANG", (int)Language.E_LANGUAGE.ENG);
            ini.SetBool("menuguide", false);
            ini.SetFloat("S_BGM", 0.25f);
            ini.SetByte("speed", 2);
            ini.SetString("loginbonus", "636500000000000000");

            ini.Init();   // a new run reads the saved file
            Assert.Equal(Language.E_LANGUAGE.ENG, (Language.E_LANGUAGE)ini.GetInt("LANG", 0));
            Assert.False(ini.GetBool("menuguide", true));
            Assert.Equal(0.25f, ini.GetFloat("S_BGM", 1f));
            Assert.Equal(2, ini.GetByte("speed", 1));
            Assert.Equal("636500000000000000", ini.GetString("loginbonus", "0"));

            // After this and a reread, loginbonus falls back to "0" while speed still reads 2, so
            // only the named key of "SAV" was removed.
            ini.DeleteSetting("SAV", "loginbonus");
            ini.Init();
            Assert.Equal("0", ini.GetString("loginbonus", "0"));
            Assert.Equal(2, ini.GetByte("speed", 1));
        }
        finally
        {
            // The folder is deleted in finally, so it goes even when an assert fails.
            Directory.Delete(strDir, true);
        }
    }

    [Fact]
    public void TutorialSequenceNeverGoesBack()
    {
        // iTutorialSequence is static and shared with other tests, so it is saved here and put
        // back in finally.
        int iSaved = SharedData.iTutorialSequence;
        try
        {
            SharedData.iTutorialSequence = 20;
            // A prologue drama watched again from the gallery leaves the progress alone.
            Assert.False(TutorialManager.ReqTutorialSeq(Defines.E_TUTORIAL_SEQ.S1_PROLOGUE_A));
            Assert.Equal(20, SharedData.iTutorialSequence);
            // At its own step a screen still gets its tutorial.
            Assert.True(TutorialManager.ReqTutorialSeq((Defines.E_TUTORIAL_SEQ)20));
            Assert.Equal(20, SharedData.iTutorialSequence);
        }
        finally
        {
            SharedData.iTutorialSequence = iSaved;
        }
    }
}
