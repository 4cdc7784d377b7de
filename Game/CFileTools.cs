/*
 * Static helpers for file I/O, MD5 hashing, zipping folders and building resource paths.
 * LoadFile/SaveFile protobuf-serialize objects under Application.persistentDataPath, and
 * LoadDataFile/SaveDataFile do the same under Application.dataPath. The load methods return
 * default(T) when the file is missing or an exception is caught. ReadFile sends Android paths
 * containing TortaDorTools.StreamPath through WWW and all other paths through ReadFileStream. The
 * MD5 helpers format their hex differently: GetMD5 and getFileHash give lowercase, GenMD5 gives
 * padded uppercase, and GenMD5ByBytes gives unpadded uppercase.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using ProtoBuf;
using UnityEngine;

public class CFileTools
{
	/// <summary>
	/// Hashes the UTF-8 bytes of the string and returns 32 lowercase hex characters; each byte is
	/// padded to two digits, so 0x0A becomes "0A" and then "0a".
	/// </summary>
	public static string GetMD5(string sDataIn)
	{
		MD5CryptoServiceProvider md5CryptoServiceProvider = new MD5CryptoServiceProvider();
		byte[] bytes = Encoding.UTF8.GetBytes(sDataIn);
		byte[] hashBytes = md5CryptoServiceProvider.ComputeHash(bytes);
		md5CryptoServiceProvider.Clear();
		string hex = "";
		for (int i = 0; i < hashBytes.Length; i++)
		{
			hex += hashBytes[i].ToString("X").PadLeft(2, '0');
		}
		return hex.ToLower();
	}

	/// <summary>
	/// Any exception is logged and default(T) is returned, the same result as a missing file.
	/// </summary>
	public static T LoadFile<T>(string fileName)
	{
		T result = default(T);
		try
		{
			if (File.Exists(Application.persistentDataPath + "/" + fileName))
			{
				Stream streamer = new FileStream(Application.persistentDataPath + "/" + fileName, FileMode.OpenOrCreate);
				result = Serializer.Deserialize<T>(streamer);
				streamer.Close();
			}
		}
		catch (Exception ex)
		{
			Debug.LogError(ex.ToString());
		}
		return result;
	}

	public static void SaveFile<T>(string fileName, T intance)
	{
		try
		{
			// A new file is opened with OpenOrCreate. An existing one is opened with Truncate, so
			// a shorter payload leaves none of the old bytes behind.
			if (!File.Exists(Application.persistentDataPath + "/" + fileName))
			{
				Stream streamer = new FileStream(Application.persistentDataPath + "/" + fileName, FileMode.OpenOrCreate);
				Serializer.Serialize(streamer, intance);
				streamer.Close();
			}
			else
			{
				Stream streamer2 = new FileStream(Application.persistentDataPath + "/" + fileName, FileMode.Truncate);
				Serializer.Serialize(streamer2, intance);
				streamer2.Close();
			}
		}
		catch (Exception ex)
		{
			Debug.LogError(ex.ToString());
		}
	}

	/// <summary>
	/// Works like LoadFile but relative to Application.dataPath. Exceptions are swallowed without
	/// logging, so default(T) is the only sign of failure.
	/// </summary>
	public static T LoadDataFile<T>(string fileName)
	{
		T result = default(T);
		try
		{
			if (File.Exists(Application.dataPath + "/" + fileName))
			{
				Stream streamer = new FileStream(Application.dataPath + "/" + fileName, FileMode.OpenOrCreate);
				result = Serializer.Deserialize<T>(streamer);
				streamer.Close();
			}
		}
		catch (Exception)
		{
		}
		return result;
	}

	/// <summary>
	/// Mirrors SaveFile under Application.dataPath, but any exception is dropped silently.
	/// </summary>
	public static void SaveDataFile<T>(string fileName, T intance)
	{
		try
		{
			if (!File.Exists(Application.dataPath + "/" + fileName))
			{
				Stream streamer = new FileStream(Application.dataPath + "/" + fileName, FileMode.OpenOrCreate);
				Serializer.Serialize(streamer, intance);
				streamer.Close();
			}
			else
			{
				Stream streamer2 = new FileStream(Application.dataPath + "/" + fileName, FileMode.Truncate);
				Serializer.Serialize(streamer2, intance);
				streamer2.Close();
			}
		}
		catch
		{
		}
	}

	/// <summary>
	/// Takes a full path, not one under a Unity folder. A failed delete is only logged, and the
	/// write still runs with FileMode.Create. Returns false only when creating or writing the file
	/// throws.
	/// </summary>
	public static bool SaveFiles(string name, byte[] bytes)
	{
		bool result = true;
		string filePath = name;
		if (File.Exists(filePath))
		{
			try
			{
				File.Delete(filePath);
			}
			catch (Exception ex)
			{
				CDebug.LogError("delete file error:" + ex.Message);
			}
		}
		try
		{
			FileStream fileStream = new FileStream(filePath, FileMode.Create);
			BinaryWriter binaryWriter = new BinaryWriter(fileStream);
			binaryWriter.Write(bytes);
			binaryWriter.Close();
			fileStream.Close();
		}
		catch (Exception)
		{
			result = false;
		}
		return result;
	}

	public static byte[] ReadFile(string path)
	{
		byte[] result = null;
		// Here the loop spins on the calling thread until the WWW request is done. A non-empty
		// error leaves the result null; either way the request is disposed.
		if (Application.platform == RuntimePlatform.Android && path.Contains(TortaDorTools.StreamPath))
		{
			WWW wWW = new WWW(path);
			while (true)
			{
				if (wWW.isDone)
				{
					if (string.IsNullOrEmpty(wWW.error))
					{
						result = wWW.bytes;
					}
					wWW.Dispose();
					break;
				}
			}
		}
		else
		{
			result = ReadFileStream(path);
		}
		return result;
	}

	/// <summary>
	/// Sizes the buffer from stream.Length and fills it with a single Read call. A missing file
	/// throws, since nothing here catches.
	/// </summary>
	public static byte[] ReadFileStream(string path)
	{
		byte[] result = null;
		using (Stream stream = File.OpenRead(path))
		{
			result = new byte[stream.Length];
			stream.Read(result, 0, result.Length);
			stream.Close();
			stream.Dispose();
		}
		return result;
	}

	public static void FastZipCompress(string path)
	{
		// Zips the folder at path recursively into the sibling file path + ".zip", with an empty
		// filter.
		string zipPath = path + ".zip";
		ICSharpCode.SharpZipLib.Zip.FastZip fastZip = new ICSharpCode.SharpZipLib.Zip.FastZip();
		fastZip.CreateZip(zipPath, path, true, "");
	}

	public static void FastZipUnCompress(string path)
	{
		// Drops the last four characters, so "a/b.zip" extracts into "a/b"; a path shorter than
		// four characters throws.
		string targetDir = path.Substring(0, path.Length - 4);
		ICSharpCode.SharpZipLib.Zip.FastZip fastZip = new ICSharpCode.SharpZipLib.Zip.FastZip();
		fastZip.ExtractZip(path, targetDir, "");
	}

	public static bool VerifyMD5(string fn, string srcMD5)
	{
		// The comparison is exact and case-sensitive, so srcMD5 must be in GenMD5's uppercase
		// form.
		return GenMD5(fn) == srcMD5;
	}

	public static string GenMD5(string fn)
	{
		MD5CryptoServiceProvider mD5CryptoServiceProvider = new MD5CryptoServiceProvider();
		FileStream fileStream = new FileStream(fn, FileMode.Open, FileAccess.Read);
		byte[] value = mD5CryptoServiceProvider.ComputeHash(fileStream);
		// BitConverter yields "AB-CD-..."; removing the dashes leaves 32 uppercase hex characters.
		string result = BitConverter.ToString(value).Replace("-", "");
		fileStream.Close();
		return result;
	}

	/// <summary>
	/// Builds AvailablePath/&lt;ut&gt;/[language folder/]&lt;last segment of rn&gt;.&lt;suffix&gt;
	/// and returns it if that file exists. Otherwise DLL falls back to streamingAssets with the
	/// default suffix, ignoring suf. MapFile falls back to streamingAssets/MapFile/&lt;whole
	/// rn&gt;.mapFile, and every other type returns rn unchanged.
	/// </summary>
	public static string GetResPath(UpdateType ut, string rn, string suf = "")
	{
		string relPath = rn;
		char[] separator = new char[2]
		{
			'/',
			'\\'
		};
		// Splits on both separators and keeps the last segment, so "ui/icons/sword" gives "sword".
		string[] pathParts = relPath.Split(separator);
		string resName = pathParts[pathParts.Length - 1];
		CommonStringBuilder.Append(TortaDorTools.AvailablePath, true);
		CommonStringBuilder.Append("/", false);
		CommonStringBuilder.Append(ut.ToString(), false);
		CommonStringBuilder.Append("/", false);
		// Only BinData gets a language folder. Under IsSMT the current language picks zn/, en/ or
		// th/, and any other language adds none. Otherwise m_langFloder is used when Language is
		// not 0.
		if (ut == UpdateType.BinData)
		{
			if (LocalSys.Instance.IsSMT())
			{
				if (MultilingualSys.Instance.GetLang() == LangEnum.ZN)
				{
					CommonStringBuilder.Append("zn/", false);
				}
				else if (MultilingualSys.Instance.GetLang() == LangEnum.EN)
				{
					CommonStringBuilder.Append("en/", false);
				}
				else if (MultilingualSys.Instance.GetLang() == LangEnum.TH)
				{
					CommonStringBuilder.Append("th/", false);
				}
			}
			else if (LocalSys.Instance.Language != 0)
			{
				CommonStringBuilder.Append(LocalSys.Instance.m_langFloder + "/", false);
			}
		}
		CommonStringBuilder.Append(resName, false);
		CommonStringBuilder.Append(".", false);
		// An empty suf selects the default suffix for ut from UpdateSys.UpdateFileSuffix, indexed
		// by the enum's integer value.
		CommonStringBuilder.Append(suf.Equals("") ? UpdateSys.UpdateFileSuffix[(int)ut] : suf, false);
		string fullPath = CommonStringBuilder.GetString();
		if (File.Exists(fullPath))
		{
			CDebug.LogWarning("get res path:" + fullPath);
			return fullPath;
		}
		if (ut == UpdateType.DLL)
		{
			CommonStringBuilder.Append(Application.streamingAssetsPath, true);
			CommonStringBuilder.Append(Path.DirectorySeparatorChar, false);
			CommonStringBuilder.Append(resName, false);
			CommonStringBuilder.Append(".", false);
			CommonStringBuilder.Append(UpdateSys.UpdateFileSuffix[(int)ut], false);
			return CommonStringBuilder.GetString();
		}
		if (ut == UpdateType.MapFile)
		{
			return Application.streamingAssetsPath + "/MapFile/" + rn + ".mapFile";
		}
		CDebug.Log("get res path:" + rn);
		return rn;
	}

	/// <summary>
	/// Resolves the path through TortaDorTools.GetResPath as a MapFile and returns lowercase MD5
	/// hex. Returns "" when ReadFile gives null or a FileNotFoundException is caught; other
	/// exceptions propagate.
	/// </summary>
	public static string getFileHash(string fileName)
	{
		try
		{
			string resPath = TortaDorTools.GetResPath(UpdateType.MapFile, fileName, "");
			byte[] buffer = ReadFile(resPath);
			if (buffer == null)
			{
				return "";
			}
			MD5 md5 = new MD5CryptoServiceProvider();
			byte[] hashBytes = md5.ComputeHash(buffer);
			string hex = "";
			foreach (int byteValue in hashBytes)
			{
				// Writes the high nibble and then the low nibble as one lowercase hex digit each,
				// so 0x0A gives "0a".
				hex += Convert.ToString(byteValue >> 4 & 0xF, 16);
				hex += Convert.ToString(byteValue & 0xF, 16);
			}
			return hex;
		}
		catch (FileNotFoundException ex)
		{
			Console.WriteLine(ex.Message);
			return "";
		}
	}

	public static string GenMD5ByBytes(byte[] b)
	{
		MD5 md5 = MD5.Create();
		StringBuilder stringBuilder = new StringBuilder();
		byte[] hashBytes = md5.ComputeHash(b);
		for (int i = 0; i < hashBytes.Length; i++)
		{
			// "X" adds no padding, so a byte below 0x10 gives a single digit (0x0A gives "A") and
			// the result can be shorter than 32 characters.
			stringBuilder.Append(hashBytes[i].ToString("X"));
		}
		return stringBuilder.ToString();
	}
}
