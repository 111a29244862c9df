using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// The engine stand-in keeps one world for the whole run, as the engine does: a test that builds the root
/// (Host.Setup) clears it again when done. The client finds its servers in Resources/1Config/config: a test
/// starts it on a copy of the resources whose config points at its own server.
/// </summary>
public static class World
{
    static string strResources;

    public static string FindUp(string strName)
    {
        for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
            if (Directory.Exists(Path.Combine(d.FullName, strName)))
                return Path.Combine(d.FullName, strName);
        throw new DirectoryNotFoundException(strName);
    }

    public static string DataSrc => Path.Combine(FindUp("stubs"), "GameServer", "data-src");

    /// <summary>A free port below the system's range for outgoing connections (32768 up), so that no connection
    /// of a test running beside this one takes it between this probe and the server's start.</summary>
    public static int FreePort()
    {
        System.Random random = new System.Random();
        while (true)
        {
            int iPort = 20000 + random.Next(12000);
            try
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, iPort);
                probe.Start();
                probe.Stop();
                return iPort;
            }
            catch (SocketException) { }
        }
    }

    /// <summary>Builds the root as the start does, on a copy of Resources whose config names the given port.</summary>
    public static void Setup(string strPersistent, int iPort)
    {
        Host.Setup(strPersistent, strResources = CopyResources(iPort));
    }

    /// <summary>A new copy of Resources whose config names the given port; the caller deletes it.</summary>
    public static string CopyResources(int iPort)
    {
        string strRes = Directory.CreateTempSubdirectory().FullName;
        CopyDir(FindUp("Resources"), strRes);
        string strConfig = Path.Combine(strRes, "1Config", "config");
        File.WriteAllText(strConfig, Regex.Replace(File.ReadAllText(strConfig), @"127\.0\.0\.1:\d+", "127.0.0.1:" + iPort));
        return strRes;
    }

    /// <summary>Destroys every root object and drops the resources copy, so that the next test starts afresh.</summary>
    public static void Clear()
    {
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
            if (t != null && t.parent == null)
                UnityEngine.Object.DestroyImmediate(t.gameObject);
        Resources.root = null;
        if (strResources != null)
            Directory.Delete(strResources, true);
        strResources = null;
    }

    static void CopyDir(string strFrom, string strTo)
    {
        Directory.CreateDirectory(strTo);
        foreach (string strFile in Directory.GetFiles(strFrom))
            File.Copy(strFile, Path.Combine(strTo, Path.GetFileName(strFile)), true);
        foreach (string strDir in Directory.GetDirectories(strFrom))
            CopyDir(strDir, Path.Combine(strTo, Path.GetFileName(strDir)));
    }
}
