using System.IO;
using UnityEngine;

/// <summary>
/// A small local save file in persistentDataPath. Values are appended with Add* and written by
/// Save; Load reads a file back and the Read* calls return the values in the order they were
/// added. The layout is COut's: a byte for a byte or a bool, four little-endian bytes for an int.
/// </summary>
public class ByteArrayManager
{
	private COut _out = new COut();
	private CIn _in = null;
	private int _iLoadedSize = 0;

	public void AddInt(int iValue)
	{
		_out.AddInt(iValue);
	}

	public void AddByte(byte byValue)
	{
		_out.AddByte(byValue);
	}

	public void AddBool(bool bValue)
	{
		_out.AddBool(bValue);
	}

	/// <summary>
	/// Writes what was added since the last Save and starts an empty buffer, so one manager can be
	/// reused for several files.
	/// </summary>
	public void Save(string strFileName)
	{
		File.WriteAllBytes(GetPath(strFileName), _out.ToArray());
		_out = new COut();
	}

	public void Load(string strFileName)
	{
		byte[] abyData = File.ReadAllBytes(GetPath(strFileName));
		_in = new CIn(abyData);
		_iLoadedSize = abyData.Length;
	}

	public bool IsExist(string strFileName)
	{
		return File.Exists(GetPath(strFileName));
	}

	/// <summary>
	/// Takes a file name or a full path (a rooted path is used as it is).
	/// </summary>
	public void DeleteFile(string strFileName)
	{
		string strPath = GetPath(strFileName);
		if (File.Exists(strPath))
			File.Delete(strPath);
	}

	public int ReadInt()
	{
		CheckRemain(sizeof(int));
		return _in.ReadInt();
	}

	public byte ReadByte()
	{
		CheckRemain(sizeof(byte));
		return _in.ReadByte();
	}

	public bool ReadBool()
	{
		CheckRemain(sizeof(bool));
		return _in.ReadBool();
	}

	/// <summary>
	/// A file shorter than the reads expect throws, so the callers' catch drops the broken file.
	/// </summary>
	void CheckRemain(int iSize)
	{
		if (null == _in || _in.Seek + iSize > _iLoadedSize)
			throw new EndOfStreamException();
	}

	static string GetPath(string strFileName)
	{
		return Path.Combine(Application.persistentDataPath, strFileName);
	}
}
