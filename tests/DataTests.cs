/*
 * Writes values with the game's binary writers and reads them back with its readers, and unpacks
 * an archive built in memory. COut fills a buffer that CIn reads back in the same order, and a
 * length-prefixed string that runs past the end throws EndOfStreamException. ZipLib.Decompress
 * gets a small archive built with SharpZipLib. ByteArrayManager saves files under
 * Application.persistentDataPath, and a second instance loads them back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;
using Xunit;

public class DataTests
{
    [Fact]
    public void CIn_reads_each_value_type_and_a_string_written_by_COut()
    {
        string strText = "戦車 tank";
        COut cout = new COut();
        // Reads must follow this exact order. The final Int64 of 0 is the value that ReadDateTime
        // turns into DateTime.MinValue.
        cout.AddInt(-7).AddShort(300).AddByte(200).AddBool(true).AddFloat(1.5f).AddDouble(2.25).AddInt64(1L << 40)
            .AddInt64(new DateTime(2020, 5, 6).Ticks).AddInt64(0);
        // Push is given the UTF-8 byte count, not the character count. The non-ASCII characters
        // take more than one byte each, so a character count would be too short for ReadString.
        cout.Push(System.Text.Encoding.UTF8.GetByteCount(strText), strText);
        // A zero length written as an int reads back as an empty string.
        cout.AddInt(0);

        CIn cin = new CIn(cout.ToArray());
        Assert.Equal(-7, cin.ReadInt());
        Assert.Equal(300, cin.ReadShort());
        Assert.Equal(200, cin.ReadByte());
        Assert.True(cin.ReadBool());
        Assert.Equal(1.5f, cin.ReadFloat());
        Assert.Equal(2.25, cin.ReadDouble());
        Assert.Equal(1L << 40, cin.ReadInt64());
        Assert.Equal(new DateTime(2020, 5, 6), cin.ReadDateTime());
        Assert.Equal(DateTime.MinValue, cin.ReadDateTime());    // 0 ticks
        Assert.Equal(strText, cin.ReadString());
        Assert.Equal(string.Empty, cin.ReadString());
    }

    [Fact]
    public void CIn_reads_a_string_written_by_COut_AddString()
    {
        CIn cin = new CIn(new COut().AddString("戦車 tank").AddInt(7).ToArray());
        Assert.Equal("戦車 tank", cin.ReadString());
        Assert.Equal(7, cin.ReadInt());
    }

    [Fact]
    public void CIn_string_longer_than_the_data_throws()
    {
        // ReadString takes the int 50 as the string's length, but only one byte follows it, so the
        // read runs out of data.
        CIn cin = new CIn(new COut().AddInt(50).AddByte(1).ToArray());
        Assert.Throws<EndOfStreamException>(() => cin.ReadString());
    }

    [Fact]
    public void ZipLib_Decompress_keys_are_entry_paths_without_bytes()
    {
        MemoryStream ms = new MemoryStream();
        // IsStreamOwner = false leaves ms open when the zip stream is disposed. Disposing it
        // finishes the archive before ms.ToArray is called.
        using (ZipOutputStream zip = new ZipOutputStream(ms) { IsStreamOwner = false })
        {
            foreach (string strName in new[] { "DataUnit.bytes", "sub/EnemyData.bytes", "ver.txt" })
            {
                zip.PutNextEntry(new ZipEntry(strName) { Size = 3 });
                zip.Write(new byte[] { 1, 2, 3 }, 0, 3);
                zip.CloseEntry();
            }
        }

        Dictionary<string, byte[]> dic = ZipLib.Decompress("test.pp", ms.ToArray());

        // Keys keep the folder part and the entry order. A ".bytes" ending is dropped, and
        // "ver.txt" keeps its own ending.
        Assert.Equal(new[] { "DataUnit", "sub/EnemyData", "ver.txt" }, new List<string>(dic.Keys).ToArray());
        Assert.Equal(new byte[] { 1, 2, 3 }, dic["DataUnit"]);
    }

    [Fact]
    public void ByteArrayManager_save_reads_back_after_a_new_load()
    {
        // Points the saves at a fresh temporary folder, so files from another run can't be found.
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        ByteArrayManager save = new ByteArrayManager();
        save.AddInt(123456);
        save.AddByte(7);
        save.AddBool(true);
        save.Save("sortunit2.sav");
        save.AddInt(9);                 // the next file starts empty
        save.Save("other.sav");

        ByteArrayManager load = new ByteArrayManager();
        Assert.True(load.IsExist("sortunit2.sav"));
        load.Load("sortunit2.sav");
        Assert.Equal(123456, load.ReadInt());
        Assert.Equal(7, load.ReadByte());
        Assert.True(load.ReadBool());
        Assert.Throws<EndOfStreamException>(() => load.ReadInt());     // the callers' catch drops the file

        load.Load("other.sav");
        Assert.Equal(9, load.ReadInt());

        load.DeleteFile(Path.Combine(Application.persistentDataPath, "other.sav"));    // a full path, as ProtoHandler passes
        Assert.False(load.IsExist("other.sav"));
    }
}
