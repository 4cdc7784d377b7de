/*
 * Packs every file under a folder, including subfolders through recursion, into a new zip at
 * compression level 6 using SharpZipLib. Each file is read whole into memory, given a CRC-32 and
 * written as its own entry. ZipFile adds a trailing separator if needed, and finishes the stream
 * once the recursion returns.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Checksums;

public class ZipFloClass
{
	
	public void ZipFile(string strFile, string strZip)
	{
		if (strFile[strFile.Length - 1] != Path.DirectorySeparatorChar)
		strFile += Path.DirectorySeparatorChar;
		ZipOutputStream s = new ZipOutputStream(File.Create(strZip));
		s.SetLevel(6);
		zip(strFile, s, strFile);
		s.Finish();
		s.Close();
	}
	
	private void zip(string strFile, ZipOutputStream s, string staticFile)
	{
		if (strFile[strFile.Length - 1] != Path.DirectorySeparatorChar)
		strFile += Path.DirectorySeparatorChar;
		Crc32 crc = new Crc32();
		string[] filenames = Directory.GetFileSystemEntries(strFile);
		foreach (string file in filenames)
		{
			
			if (Directory.Exists(file))
			{
				zip(file, s, staticFile);
			}
			
			else
			{
				FileStream fs = File.OpenRead(file);
				byte[] buffer = new byte[fs.Length];
				fs.Read(buffer, 0, buffer.Length);
				// Entry names start after the root path's last backslash. For example, root
				// "C:\data\" and file "C:\data\sub\a.txt" give the entry name "sub\a.txt".
				string tempfile = file.Substring(staticFile.LastIndexOf("\\") + 1);
				ZipEntry entry = new ZipEntry(tempfile);
				
				entry.DateTime = DateTime.Now;
				entry.Size = fs.Length;
				
				fs.Close();
				
				crc.Reset();
				crc.Update(buffer);
				
				entry.Crc = crc.Value;
				s.PutNextEntry(entry);
				
				s.Write(buffer, 0, buffer.Length);
			}
			
		}
	}
	
	
}
