/*
 * Extracts a zip archive into a target folder using SharpZipLib, creating subfolders and rejecting
 * any entry whose resolved path falls outside that folder. It returns the name of the last file
 * found at the archive root, or a single space if there was none. If anything throws, it returns
 * "1; " plus the error message.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

public class UnZipFloClass
{
	
	public string unZipFile(string TargetFile, string fileDir)
	{
		string strBack = " ";
		try
		{
			ZipInputStream s = new ZipInputStream(File.OpenRead(TargetFile.Trim()));
			ZipEntry theEntry;
			string rootDir = " ";
			string strDir = fileDir; 
			while ((theEntry = s.GetNextEntry()) != null)
			{
				rootDir = Path.GetDirectoryName(theEntry.Name);
				// Trims rootDir to its first path segment plus the backslash, so "a\b" becomes
				// "a\".
				if (rootDir.IndexOf("\\") >= 0)
				{
					rootDir = rootDir.Substring(0, rootDir.IndexOf("\\") + 1);
				}
				string dir = Path.GetDirectoryName(theEntry.Name);
				string pathToFileName = Path.GetFileName(theEntry.Name);
				
				if (dir != "" )
				{
					strDir = fileDir + "\\" + dir;
					if (!Directory.Exists(fileDir + "\\" + dir))
					{
						strDir = fileDir + "\\" + dir;
						if (!IsInsideDir(fileDir, strDir))
						{
							throw new IOException("Entry is outside the target directory: " + theEntry.Name);
						}
						Directory.CreateDirectory(strDir);
					}
				}
				else if (dir == "" && pathToFileName != "")
				{
					strDir = fileDir;
					strBack = pathToFileName;
				}
				else if (dir != " " && pathToFileName != "" && dir.IndexOf("\\") > 0)
				{
					strDir = fileDir + "\\" + dir;
				}

				if (dir == rootDir)
				{
					strDir = fileDir + "\\" + rootDir;
				}
				
				//解压文件到指定的目录
				if (pathToFileName != String.Empty)
				{
					string outFile = strDir + "\\" + pathToFileName;
					// The final output path is checked here as well, because the earlier directory
					// check runs only when the folder is new.
					if (!IsInsideDir(fileDir, outFile))
					{
						throw new IOException("Entry is outside the target directory: " + theEntry.Name);
					}
					FileStream streamWriter = File.Create(outFile);
					int size = 2048;
					byte[] data = new byte[2048];
					// Copies the entry in 2048-byte chunks until Read returns 0, which marks the
					// end of the current entry.
					while (true)
					{
						size = s.Read(data, 0, data.Length);
						if (size > 0)
						{
							streamWriter.Write(data, 0, size);
						}
						else
						{
							break;
						}
					}
					
					streamWriter.Close();
				}
			}
			s.Close();
			return strBack;
		}
		catch (System.Exception ex)
		{
			return  "1" + "; " + ex.Message ;
		}
	}

	private static bool IsInsideDir(string baseDir, string path)
	{
		// Appending the separator stops a sibling folder such as "out2" from passing as inside the
		// base folder "out".
		string fullBase = Path.GetFullPath(baseDir + "\\");
		string fullPath = Path.GetFullPath(path);
		return fullPath.StartsWith(fullBase, StringComparison.Ordinal);
	}
}
