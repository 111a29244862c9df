// Packs the readable data tables (data-src/<archive>/<table>.tsv) into the client's table layout
// with the project's own COut, and zips each archive folder into <archive>.pp.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;

namespace GameServer
{
    /// <summary>
    /// A table file: the first line names the column types (int, short, byte, sbyte, bool, float,
    /// double, long, datetime, string), lines starting with '#' are notes (the column names), every
    /// other line is a row of tab-separated values. The packed layout is the one CIn reads: int rows,
    /// int columns, a ushort type code per column, then the values row by row; a string is an int
    /// byte length and UTF-8 bytes; "\n" in a string cell is a line break; a datetime is
    /// "yyyy-MM-dd HH:mm:ss" (packed as ticks, 0 for "-").
    /// </summary>
    public static class DataPacker
    {
        static readonly string[] TYPES = { "", "int", "short", "byte", "sbyte", "bool", "float", "double", "long", "datetime", "string" };

        public static byte[] PackTable(string strTsvPath)
        {
            List<string[]> rows = new List<string[]>();
            string[] aType = null;
            foreach (string strLine in File.ReadAllLines(strTsvPath, Encoding.UTF8))
            {
                if (strLine.Length == 0 || strLine.StartsWith("#"))
                    continue;
                string[] aCell = strLine.Split('\t');
                if (aType == null)
                    aType = aCell;
                else
                    rows.Add(aCell);
            }
            if (aType == null)
                throw new InvalidDataException(strTsvPath + ": no type line");

            COut cout = new COut();
            cout.AddInt(rows.Count);
            cout.AddInt(aType.Length);
            foreach (string strType in aType)
            {
                int iCode = Array.IndexOf(TYPES, strType.Trim());
                if (iCode <= 0)
                    throw new InvalidDataException(strTsvPath + ": unknown column type " + strType);
                cout.AddShort((short)iCode);
            }
            for (int r = 0; r < rows.Count; ++r)
            {
                if (rows[r].Length != aType.Length)
                    throw new InvalidDataException(string.Format("{0}: row {1} has {2} cells, not {3}", strTsvPath, r + 1, rows[r].Length, aType.Length));
                for (int c = 0; c < aType.Length; ++c)
                    AddCell(cout, aType[c].Trim(), rows[r][c]);
            }
            return cout.ToArray();
        }

        static void AddCell(COut cout, string strType, string strCell)
        {
            CultureInfo inv = CultureInfo.InvariantCulture;
            switch (strType)
            {
                case "int": cout.AddInt(int.Parse(strCell, inv)); break;
                case "short": cout.AddShort(short.Parse(strCell, inv)); break;
                case "byte": cout.AddByte(byte.Parse(strCell, inv)); break;
                case "sbyte": cout.AddByte((byte)sbyte.Parse(strCell, inv)); break;
                case "bool": cout.AddBool(strCell == "1" || strCell.Equals("true", StringComparison.OrdinalIgnoreCase)); break;
                case "float": cout.AddFloat(float.Parse(strCell, inv)); break;
                case "double": cout.AddDouble(double.Parse(strCell, inv)); break;
                case "long": cout.AddInt64(long.Parse(strCell, inv)); break;
                case "datetime":
                    cout.AddInt64(strCell == "-" ? 0L : DateTime.ParseExact(strCell, "yyyy-MM-dd HH:mm:ss", inv).Ticks);
                    break;
                case "string":
                    string strText = strCell.Replace("\\n", "\n");
                    cout.Push(Encoding.UTF8.GetByteCount(strText), strText);
                    break;
            }
        }

        static List<string[]> Rows(string strPath)
        {
            List<string[]> rows = new List<string[]>();
            foreach (string strLine in File.ReadAllLines(strPath, Encoding.UTF8))
                if (strLine.Trim().Length > 0 && !strLine.StartsWith("#"))
                    rows.Add(strLine.Split(new[] { '\t', ' ' }, StringSplitOptions.RemoveEmptyEntries));
            return rows;
        }

        /// <summary>
        /// A battle sequence script (.seq, the layout SequenceData reads): a line a command,
        /// "id label gotoLabel param1 param2 param3 param4 param5"; no label table.
        /// </summary>
        public static byte[] PackSequence(string strPath)
        {
            List<string[]> rows = Rows(strPath);
            COut cout = new COut();
            cout.AddInt(rows.Count);
            cout.AddInt(0);
            foreach (string[] aCell in rows)
            {
                if (aCell.Length != 8)
                    throw new InvalidDataException(strPath + ": a command has 8 numbers");
                cout.AddShort(short.Parse(aCell[0], CultureInfo.InvariantCulture));
                cout.AddByte(byte.Parse(aCell[1], CultureInfo.InvariantCulture));
                cout.AddByte(byte.Parse(aCell[2], CultureInfo.InvariantCulture));
                for (int i = 3; i < 8; ++i)
                    cout.AddShort(short.Parse(aCell[i], CultureInfo.InvariantCulture));
            }
            return cout.ToArray();
        }

        /// <summary>
        /// A sequence's places (.seqadd, the layout SequenceAddData reads): lines
        /// "pos index x y z rotX rotY rotZ scaleX scaleY scaleZ"; no way points, no trigger areas.
        /// </summary>
        public static byte[] PackSequenceAdd(string strPath)
        {
            List<string[]> rows = Rows(strPath).FindAll(a => a[0] == "pos");
            COut cout = new COut();
            cout.AddShort((short)rows.Count);
            foreach (string[] aCell in rows)
            {
                if (aCell.Length != 11)
                    throw new InvalidDataException(strPath + ": a pos line has an index and 9 numbers");
                cout.AddShort(short.Parse(aCell[1], CultureInfo.InvariantCulture));
                for (int i = 2; i < 11; ++i)
                    cout.AddFloat(float.Parse(aCell[i], CultureInfo.InvariantCulture));
            }
            cout.AddShort(0);
            cout.AddShort(0);
            return cout.ToArray();
        }

        /// <summary>
        /// Zips every table of a folder as "&lt;table&gt;.bytes" (the key ZipLib.Decompress gives is the
        /// table name). Other files of the folder (ver.txt, ...) go in as they are; files whose name
        /// starts with '.' stay out (a ".keep" holds the folder of an archive with no tables). Files in
        /// subfolders go in under their relative path ("effect/Base1.aos").
        /// </summary>
        public static byte[] PackArchive(string strDir)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (ZipOutputStream zip = new ZipOutputStream(ms))
                {
                    zip.IsStreamOwner = false;
                    // A subfolder named like a bundle ("map/map1.aos/") goes in as one file, itself packed as an archive.
                    string[] aBundle = Directory.GetDirectories(strDir, "*.aos", SearchOption.AllDirectories);
                    List<string> listFile = new List<string>(aBundle);
                    foreach (string strFile in Directory.GetFiles(strDir, "*", SearchOption.AllDirectories))
                        if (!Array.Exists(aBundle, b => strFile.StartsWith(b + Path.DirectorySeparatorChar, StringComparison.Ordinal)))
                            listFile.Add(strFile);
                    string[] aFile = listFile.ToArray();
                    Array.Sort(aFile, StringComparer.Ordinal);
                    foreach (string strFile in aFile)
                    {
                        if (Path.GetFileName(strFile).StartsWith(".", StringComparison.Ordinal))
                            continue;
                        bool bTable = strFile.EndsWith(".tsv", StringComparison.Ordinal) || strFile.EndsWith(".seq", StringComparison.Ordinal) || strFile.EndsWith(".seqadd", StringComparison.Ordinal);
                        byte[] abyData = Directory.Exists(strFile) ? PackArchive(strFile) : strFile.EndsWith(".seq", StringComparison.Ordinal) ? PackSequence(strFile)
                            : strFile.EndsWith(".seqadd", StringComparison.Ordinal) ? PackSequenceAdd(strFile) : bTable ? PackTable(strFile) : File.ReadAllBytes(strFile);
                        string strName = Path.GetRelativePath(strDir, bTable ? Path.ChangeExtension(strFile, ".bytes") : strFile).Replace('\\', '/');
                        ZipEntry entry = new ZipEntry(strName);
                        entry.Size = abyData.Length;
                        entry.DateTime = new DateTime(2020, 1, 1);
                        zip.PutNextEntry(entry);
                        zip.Write(abyData, 0, abyData.Length);
                        zip.CloseEntry();
                    }
                    zip.Finish();
                }
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Each folder of strSrcRoot but "Resources" becomes strOutDir/&lt;folder&gt;.pp, a folder named
        /// "&lt;name&gt;.zip" (files to unpack into the client's data folder) strOutDir/&lt;name&gt;.zip. The tables
        /// under strSrcRoot/Resources become .bytes files at the same place under strResourcesDir
        /// (when it is given): the tables the client reads through Resources.Load.
        /// </summary>
        public static List<string> PackAll(string strSrcRoot, string strOutDir, string strResourcesDir = null)
        {
            List<string> listOut = new List<string>();
            Directory.CreateDirectory(strOutDir);
            foreach (string strDir in Directory.GetDirectories(strSrcRoot))
            {
                string strName = Path.GetFileName(strDir);
                if (strName == "Resources")
                    continue;
                string strPath = Path.Combine(strOutDir, strName.EndsWith(".zip", StringComparison.Ordinal) ? strName : strName + ".pp");
                File.WriteAllBytes(strPath, PackArchive(strDir));
                listOut.Add(strPath);
            }

            string strRes = Path.Combine(strSrcRoot, "Resources");
            if (strResourcesDir != null && Directory.Exists(strRes))
            {
                foreach (string strTsv in Directory.GetFiles(strRes, "*.tsv", SearchOption.AllDirectories))
                {
                    string strRel = Path.GetRelativePath(strRes, strTsv);
                    string strPath = Path.Combine(strResourcesDir, Path.ChangeExtension(strRel, ".bytes"));
                    Directory.CreateDirectory(Path.GetDirectoryName(strPath));
                    File.WriteAllBytes(strPath, PackTable(strTsv));
                    listOut.Add(strPath);
                }
            }
            return listOut;
        }
    }
}
