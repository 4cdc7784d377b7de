/*
 * Reads JSON table files into row objects and caches them under a single lock. Load<T> caches the
 * whole list object. GetTable builds and caches an ID-keyed dictionary from its own read of the
 * file, and GetEntry looks up rows in it through changeKey. GenMap builds field-value indexes of
 * row IDs, and the map lookups resolve those IDs through GetTable again. ClearTable or a path
 * change with clear drops every cache, so the next access rereads from the current folders.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using LitJson;
using ProtoBuf;
using UnityEngine;
using NewResourceSolution;

/// <summary>
/// 资源表系统. A table is the zenrelin list class T (a "list" of rows); it is read from
/// "T.json" ({"list":[row, ...]}, fields by property name) under m_updatePath, else m_basicPath,
/// and kept as a map from row ID (changeKey) to row. A missing file gives an empty table.
/// Tables may be built from the loading thread, so building is locked.
/// </summary>
public class ResourceSys : ISystem
{
    /// <summary>
    /// Set by Init. SetTablePath checks it for null, so paths can be set before the system exists.
    /// </summary>
    public static ResourceSys Instance;

    public static string m_basicPath = Application.streamingAssetsPath + "/TableData/";
    public static string m_updatePath = Application.persistentDataPath + "/Table/";
    public static ResourceCrypte cry = new ResourceCrypte();

    public delegate void InitTableCallBack(Type type, Dictionary<object, IExtensible> table);
    // Called on every table built (the dynamic table overrides).
    public InitTableCallBack m_initTableCallBack;

    Dictionary<Type, Dictionary<object, IExtensible>> m_tables = new Dictionary<Type, Dictionary<object, IExtensible>>();
    Dictionary<Type, IExtensible> m_lists = new Dictionary<Type, IExtensible>();
    /// <summary>
    /// Map name to the joined field-value key to row IDs. m_mapKeys keeps each map's distinct
    /// first-field values, and m_mapTypes keeps the list type used to resolve the IDs.
    /// </summary>
    Dictionary<string, Dictionary<string, List<object>>> m_maps = new Dictionary<string, Dictionary<string, List<object>>>();
    Dictionary<string, ArrayList> m_mapKeys = new Dictionary<string, ArrayList>();
    Dictionary<string, Type> m_mapTypes = new Dictionary<string, Type>();
    object m_lock = new object();

    public override void Init()
    {
        base.Init();
        Instance = this;
    }

    public static void InitCry()
    {
        cry = new ResourceCrypte();
    }

    /// <summary>
    /// Table folders: the language sub-folder (none when empty) under TableData and Table.
    /// </summary>
    public static void SetTablePath(LangEnum lang, string subPath, bool clear)
    {
        // For example, subPath "en" gives ".../TableData/en/" and ".../Table/en/".
        string sub = string.IsNullOrEmpty(subPath) ? "" : subPath + "/";
        m_basicPath = Application.streamingAssetsPath + "/TableData/" + sub;
        m_updatePath = Application.persistentDataPath + "/Table/" + sub;
        // Without clear, tables already cached from the old folder stay in use.
        if (clear && Instance != null)
        {
            Instance.ClearTable();
        }
    }

    #region 表
    public T Load<T>() where T : IExtensible
    {
        lock (m_lock)
        {
            IExtensible list;
            // The cached list is separate from the one GetTable reads, so Load and GetTable hand
            // out different row objects for the same file.
            if (!m_lists.TryGetValue(typeof(T), out list))
            {
                list = ReadList(typeof(T));
                m_lists[typeof(T)] = list;
            }
            return (T)list;
        }
    }

    public Dictionary<object, IExtensible> GetTable<T>() where T : IExtensible
    {
        return GetTable(typeof(T));
    }

    public Dictionary<object, IExtensible> GetTable(Type type)
    {
        lock (m_lock)
        {
            Dictionary<object, IExtensible> table;
            if (m_tables.TryGetValue(type, out table))
            {
                return table;
            }
            table = new Dictionary<object, IExtensible>();
            // The type must have a "list" property holding an IList, otherwise this throws.
            IList rows = (IList)type.GetProperty("list").GetValue(ReadList(type), null);
            foreach (IExtensible row in rows)
            {
                // A row without an ID is keyed by its place from 1. When IDs repeat, the later row
                // overwrites the earlier one. changeKey lets a long ID and an int lookup meet.
                table[changeKey(RowID(row) ?? rows.IndexOf(row) + 1)] = row;
            }
            if (m_initTableCallBack != null)
            {
                m_initTableCallBack(type, table);
            }
            m_tables[type] = table;
            return table;
        }
    }

    // A row's key: its ID (id in a few tables); a row with neither (ResFishbonusList) is keyed by its place, from 1.
    static object RowID(IExtensible row)
    {
        // "ID" is tried before "id".
        PropertyInfo p = row.GetType().GetProperty("ID") ?? row.GetType().GetProperty("id");
        return p == null ? null : p.GetValue(row, null);
    }

    public IExtensible GetEntry<T>(object key) where T : IExtensible
    {
        IExtensible ret;
        // The table is built on first use. An unknown key gives null.
        GetTable<T>().TryGetValue(changeKey(key), out ret);
        return ret;
    }

    // Whole-number keys of any width (and enums) all become int.
    public static object changeKey(object key)
    {
        // For example, 5L becomes 5, and an enum value becomes its number. Values beyond the int
        // range make Convert throw OverflowException. Ints, strings and other objects pass
        // unchanged and are compared by Equals.
        if (key is Enum || key is long || key is uint || key is ulong || key is short || key is ushort || key is byte || key is sbyte)
        {
            return Convert.ToInt32(key);
        }
        return key;
    }

    public void RemoveMap(Type type)
    {
        lock (m_lock)
        {
            // Only the ID table is dropped. The cached list and any GenMap indexes built on it
            // stay.
            m_tables.Remove(type);
        }
    }

    public void ClearTable()
    {
        lock (m_lock)
        {
            m_tables.Clear();
            m_lists.Clear();
            m_maps.Clear();
            m_mapKeys.Clear();
            m_mapTypes.Clear();
        }
    }

    IExtensible ReadList(Type type)
    {
        IExtensible list = (IExtensible)Activator.CreateInstance(type);
        // The update folder wins, so a downloaded file overrides the shipped one of the same name.
        string path = m_updatePath + type.Name + ".json";
        if (!File.Exists(path))
        {
            path = m_basicPath + type.Name + ".json";
        }
        if (!File.Exists(path))
        {
            CDebug.LogWarning("no table file " + path);
            return list;
        }
        // The file must be a JSON object whose "list" is an array. Each element is converted to
        // the element type of the list property.
        JsonData json = JsonMapper.ToObject(File.ReadAllText(path, Encoding.UTF8))["list"];
        IList rows = (IList)type.GetProperty("list").GetValue(list, null);
        Type rowType = rows.GetType().GetGenericArguments()[0];
        for (int i = 0; i < json.Count; i++)
        {
            rows.Add(FromJson(rowType, json[i]));
        }
        return list;
    }

    static object FromJson(Type type, JsonData json)
    {
        if (json == null)
        {
            return null;
        }
        if (type == typeof(string))
        {
            return json.ToString();
        }
        if (type.IsEnum)
        {
            // Enums are read from their number's text; for example "3" gives the value 3.
            return Enum.ToObject(type, Convert.ToInt32(json.ToString()));
        }
        if (type.IsPrimitive)
        {
            // Booleans are taken as bool. Other primitives are parsed from their text with the
            // invariant culture, so "1.5" reads the same whatever the device's locale.
            return Convert.ChangeType(json.IsBoolean ? (object)(bool)json : json.ToString(), type, System.Globalization.CultureInfo.InvariantCulture);
        }
        object obj = Activator.CreateInstance(type);
        // Each JSON key is matched to a property of exactly that name, and keys with no such
        // property are skipped.
        foreach (string key in ((IDictionary)json).Keys)
        {
            PropertyInfo p = type.GetProperty(key);
            if (p == null)
            {
                continue;
            }
            if (json[key].IsArray)
            {
                // Arrays are appended to the list the property already holds, so such a property
                // must return a non-null list.
                IList lst = (IList)p.GetValue(obj, null);
                Type itemType = lst.GetType().GetGenericArguments()[0];
                for (int i = 0; i < json[key].Count; i++)
                {
                    lst.Add(FromJson(itemType, json[key][i]));
                }
            }
            else if (p.CanWrite)
            {
                // A read-only property that is not an array is left at its default.
                p.SetValue(obj, FromJson(p.PropertyType, json[key]), null);
            }
        }
        return obj;
    }
    #endregion

    #region 索引
    /// <summary>
    /// 按字段建索引: rows of T grouped by the values of the given fields; the map keeps row IDs.
    /// </summary>
    public void GenMap<T>(string mapName, params string[] fields) where T : IExtensible
    {
        lock (m_lock)
        {
            // A name already built returns at once, even if T or the fields differ, so each map
            // name must be unique.
            if (m_maps.ContainsKey(mapName))
            {
                return;
            }
            Dictionary<string, List<object>> map = new Dictionary<string, List<object>>();
            ArrayList keys = new ArrayList();
            foreach (IExtensible row in GetTable<T>().Values)
            {
                object[] values = new object[fields.Length];
                for (int i = 0; i < fields.Length; i++)
                {
                    // Each field must be a property of the row type, otherwise this throws.
                    values[i] = row.GetType().GetProperty(fields[i]).GetValue(row, null);
                }
                // The values' text joined with '|', so fields 3 and "a" give "3|a|".
                string key = MapKey(values);
                List<object> ids;
                if (!map.TryGetValue(key, out ids))
                {
                    ids = new List<object>();
                    map[key] = ids;
                    // Each first-field value is recorded once, in the order first seen, and only
                    // when a new combination appears.
                    if (!keys.Contains(values[0]))
                    {
                        keys.Add(values[0]);
                    }
                }
                // IDs are stored as RowID returns them, and changeKey is applied when they are
                // resolved.
                ids.Add(RowID(row));
            }
            m_maps[mapName] = map;
            m_mapKeys[mapName] = keys;
            m_mapTypes[mapName] = typeof(T);
        }
    }

    static string MapKey(object[] values)
    {
        StringBuilder sb = new StringBuilder();
        foreach (object v in values)
        {
            sb.Append(v).Append('|');
        }
        return sb.ToString();
    }

    // IDs of the rows with these field values, or null.
    public List<object> GetListFromMap(string mapName, params object[] values)
    {
        Dictionary<string, List<object>> map;
        List<object> ids = null;
        if (m_maps.TryGetValue(mapName, out map))
        {
            // Lookup values must format to the same text as stored. An enum field is stored by its
            // name, so querying it with the plain int misses.
            map.TryGetValue(MapKey(values), out ids);
        }
        return ids;
    }

    // The first row with these field values, or null.
    public IExtensible GetEntryFromMap(string mapName, params object[] values)
    {
        List<object> ids = GetListFromMap(mapName, values);
        if (ids == null || ids.Count == 0)
        {
            return null;
        }
        IExtensible row;
        // The first matching ID is resolved through the cached table of the map's type.
        GetTable(m_mapTypes[mapName]).TryGetValue(changeKey(ids[0]), out row);
        return row;
    }

    // The distinct values of the map's first field.
    public ArrayList GetKeysFromMap(string mapName, object[] values = null)
    {
        ArrayList keys;
        // Returns the map's own list, or a new empty list for an unknown name.
        return m_mapKeys.TryGetValue(mapName, out keys) ? keys : new ArrayList();
    }
    #endregion

    /// <summary>
    /// Base64 of zlib-deflated UTF-8 text, back to the text.
    /// </summary>
    public static string DeCompressByte64(string str)
    {
        // Invalid Base64 throws FormatException, and data that is not zlib-deflated fails while
        // the stream is read.
        using (InflaterInputStream zs = new InflaterInputStream(new MemoryStream(Convert.FromBase64String(str))))
        using (StreamReader sr = new StreamReader(zs, Encoding.UTF8))
        {
            return sr.ReadToEnd();
        }
    }
}
