/*
 * Checks the project's Debug wrapper. SetEnable(false) in a non-debug build drops both Log and
 * LogRed, so GetLastLog still returns the last kept text, and LogRed adds a red colour tag only
 * while Application.isEditor is true.
 */
using Xunit;

public class DebugTests
{
    [Fact]
    public void DisabledReleaseBuildLogsNothingAndKeepsNoLastLog()
    {
        UnityEngine.Debug.isDebugBuild = false;
        try
        {
            Debug.SetEnable(true);
            Debug.Log("kept");
            Debug.SetEnable(false);
            Debug.Log("dropped");
            Debug.LogRed("dropped too");
            Assert.Equal("kept", Debug.GetLastLog());
        }
        finally
        {
            Debug.SetEnable(true);
            UnityEngine.Debug.isDebugBuild = true;
        }
    }

    [Fact]
    public void LogRedTagsTheTextInTheEditorOnly()
    {
        UnityEngine.Application.isEditor = true;
        try
        {
            Debug.LogRed("hi");
            Assert.Equal("<color=#ff0000>hi</color> ", Debug.GetLastLog());
        }
        finally
        {
            UnityEngine.Application.isEditor = false;
        }
        // With isEditor false again, the same call stores the text bare, without the tag or the
        // trailing space.
        Debug.LogRed("hi");
        Assert.Equal("hi", Debug.GetLastLog());
    }
}
