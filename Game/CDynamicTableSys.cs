/*
 * Fetches a JSON sheet of table overrides from the server and builds protobuf rows from it by
 * reflection, keyed by ID under a table type from the zenrelin namespace. It then overlays those
 * rows onto ResourceSys tables, replacing rows that share a key and adding new ones.
 * GetDynamicTableStr clears earlier results and sends the request. The network reply fills
 * m_dynamicMap and also renders the same JSON as Lua source text. The overrides reach ResourceSys
 * through the init-table callback, or once through CheckApplyDone after the load thread finishes.
 * Reset removes the affected tables from ResourceSys and re-arms that one-time apply.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using LitJson;
using tortador;
using System.Collections;
using ProtoBuf;
using zenrelin;

public class CDynamicTableSys : ISystem
{
    /// <summary>
    /// Set in Init; Reset reaches the shared map through it.
    /// </summary>
    public static CDynamicTableSys Instance;
    /// <summary>
    /// Maps each table type to its override rows, keyed by what ResourceSys.changeKey returns for
    /// each row's ID. InitDynamicMap fills it, and a new request empties it.
    /// </summary>
    Dictionary<System.Type, Dictionary<object, IExtensible>> m_dynamicMap = new Dictionary<System.Type, Dictionary<object, IExtensible>>();
    /// <summary>
    /// Lua source built from the last reply, starting with "return "; it stays empty until a reply
    /// arrives.
    /// </summary>
    string m_luaTable = "";
    /// <summary>
    /// Guards CheckApplyDone so the overlay runs once per load; Reset clears it.
    /// </summary>
    bool m_applyDone = false;
    public override void Init()
    {
        base.Init();

        Instance = this;
    }

    public override void Reset()
    {
        base.Reset();
        // Only the table types that received overrides are removed from ResourceSys; m_dynamicMap
        // itself is kept, so its rows are still there for the next apply.
        Dictionary<Type, Dictionary<object, IExtensible>> map=Instance.GetDynamicMap();

        foreach (KeyValuePair<Type, Dictionary<object, IExtensible>> pair in map)
        {
            ResourceSys.Instance.RemoveMap(pair.Key);
        }

        // Lets the next CheckApplyDone that sees the tables loaded apply the overrides again.
        m_applyDone = false;
    }
    /// <summary>
    /// 请求动态数据表的内容
    /// </summary>
    public void GetDynamicTableStr()
    {
        // Earlier overrides and Lua text are dropped before the request, so until the reply
        // arrives GetTable returns null and GetLuaTableStr returns an empty string.
        m_dynamicMap.Clear();
        m_luaTable = "";
        // ResourceSys calls this back so the dynamic overrides are applied again when it builds
        // its tables. It is only set when no other callback is registered.
        if(ResourceSys.Instance.m_initTableCallBack == null)
        {
            ResourceSys.Instance.m_initTableCallBack = new ResourceSys.InitTableCallBack(ApplyDynamicTable);
        }

        // The request has no body. The reply content is decoded by ResourceSys.DeCompressByte64
        // and parsed once, and that one parse feeds both the map and the Lua text.
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_DYNAMIC_SHEET, null
            , (msg) => { 
                string str = ResourceSys.DeCompressByte64(msg.body.dynamicSheet.content);
                LitJson.JsonData json=InitDynamicMap(str);
                // InitLuaTable reuses the JsonData parsed by InitDynamicMap instead of parsing the
                // string again.
                InitLuaTable(json);
            });
        
    }

    public Dictionary<object,IExtensible> GetTable(Type type)
    {
        // Returns null, not an empty map, when the reply had no usable rows for the type.
        if (m_dynamicMap.ContainsKey(type))
            return m_dynamicMap[type];
        return null;
    }
    public Dictionary<Type, Dictionary<object, IExtensible>> GetDynamicMap()
    {
        return m_dynamicMap;
    }

    /// <summary>
    /// 资源表加载完成后应用一次动态表
    /// </summary>
    /// <returns></returns>
    public bool CheckApplyDone()
    {
        // Can be polled: it returns false while the load thread is still loading tables and true
        // on every call after that, but it applies the overrides only on the first such call.
        if (GameRoot.Instance.m_loadThrad.CheckLoadTableDone())
        {
            if (!m_applyDone)
            {
                ApplyDynamicTable();   
                m_applyDone = true;
            }
            return true;
        }
        return false;
    }
    /// <summary>
    /// 将Json转成对应资源表类型的对象,按ID存入动态表
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    private LitJson.JsonData InitDynamicMap(string str)
    {
        LitJson.JsonData json=LitJson.JsonMapper.ToObject(str);

        if (json != null)
        {

            IDictionary idc = json as IDictionary;

            foreach (string key in idc.Keys)
            {
                // Each top-level key names a table type in the zenrelin namespace; keys that
                // resolve to no type are skipped.
                Type type = Type.GetType(TortaDorTools.LinkStr("zenrelin.", key));
                if (type != null)
                {
                    if (!m_dynamicMap.ContainsKey(type))
                    {
                        //获取其内部的List类型
                        ConstructorInfo constructor = type.GetConstructor(Type.EmptyTypes);
                        // A throwaway instance is made so the getter can return its list object,
                        // whose runtime type gives the row type.
                        object obj = constructor.Invoke(null);

                        // Reads the list property through its generated getter to find the row
                        // type, which is the list's single generic argument.
                        MethodInfo listInfo = type.GetMethod("get_list");
                        if (listInfo != null)
                        {
                            object lisObj = listInfo.Invoke(obj, null);
                            Type listType = lisObj.GetType();
                            if (listType.IsGenericType)
                            {
                                Type[] types = listType.GetGenericArguments();
                                if (types != null && types.Length > 0)
                                {

                                    if (json[key] != null)
                                    {
                                        Dictionary<object, IExtensible> entryMap = new Dictionary<object, IExtensible>();

                                        // Each array element becomes one row built by
                                        // CreateObject.
                                        for (int i = 0; i < json[key].Count; i++)
                                        {

                                            //这里将表中对应resouceType,然后通过key获取到对应的列表类型,然后根据其元素的mapkey进行存储,并记录在动态表中
                                            Type resType = types[0];
                                            
                                            IExtensible pbEty = CreateObject(resType, json[key][i]) as IExtensible;
                                            // Rows are keyed by their ID property after
                                            // ResourceSys.changeKey, so they land on the same keys
                                            // as the static table. A duplicate ID keeps the last
                                            // row.
                                            PropertyInfo idInfo = resType.GetProperty("ID");
                                            object pKey = idInfo.GetValue(pbEty, null);
                                            entryMap[ResourceSys.changeKey(pKey)] = pbEty;
                                        }
                                        // Stores the freshly built map for the type, so the entry
                                        // holds only rows from this reply.
                                        m_dynamicMap[type] = entryMap;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        return json;
    }
    /// <summary>
    /// 数据转换
    /// </summary>
    /// <param name="json"></param>
    private void InitLuaTable(LitJson.JsonData json)
    {
        StringBuilder strBuild = new StringBuilder();
        strBuild.Append("return ");
        InitLuaByJson(json, ref strBuild);
        // Drops the comma the outermost value leaves behind. For example, {"A":[1,"x"]} is first
        // written as return {A={1,"x",},}, and this removal turns it into return {A={1,"x",},}.
        // Inner trailing commas stay, which Lua table constructors accept.
        strBuild.Remove(strBuild.Length - 1, 1);

        m_luaTable = strBuild.ToString();

    }
    /// <summary>
    /// 将Json转成Lua表的字符串
    /// </summary>
    /// <param name="json"></param>
    /// <param name="strBuild"></param>
    private void InitLuaByJson(LitJson.JsonData json,ref StringBuilder strBuild)
    {
        IDictionary idc= json as IDictionary;
        if (json.IsObject)
        {
            strBuild.Append("{");
            foreach (string key in idc.Keys)
            {
                // Object keys are written as bare Lua identifiers.
                strBuild.Append(key);
                strBuild.Append("=");
                InitLuaByJson(json[key], ref strBuild);
            }
            strBuild.Append("},");
        }
        else if (json.IsArray)
        {
            strBuild.Append("{");
            for (int i = 0; i < json.Count; i++)
            {
                InitLuaByJson(json[i], ref strBuild);
            }
            strBuild.Append("},");
        } 
        else if (json.IsString)
        {
            // String values are wrapped in quotes with backslashes, quotes and line breaks escaped.
            strBuild.Append("\"");
            // Backslashes are doubled first, so the backslashes added by the later quote and
            // line-break replacements are not doubled again.
            strBuild.Append(json.ToString().Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n").Replace("\r", "\\r"));
            strBuild.Append("\"");
            strBuild.Append(",");
        }
        else
        {
            // Numbers and booleans use JsonData's own text; like every other value, each is
            // followed by a comma separator.
            strBuild.Append(json.ToString());
            strBuild.Append(",");
        }
    }
    public string GetLuaTableStr()
    {
        return m_luaTable;
    }

    /// <summary>
    /// 应用动态表格
    /// </summary>
    private void ApplyDynamicTable()
    {
        // Rows overwrite entries with the same key in the loaded table, and new keys are added.
        // Types that ResourceSys has no table for are skipped, and no rows are ever removed.
        foreach (KeyValuePair<Type, Dictionary<object, IExtensible>> pair in m_dynamicMap)
        {
            Dictionary<object, IExtensible> tableType = ResourceSys.Instance.GetTable(pair.Key);
            if (tableType != null)
            {
                foreach (object key in pair.Value.Keys)
                {
                    tableType[key] = pair.Value[key];
                }
            }
        }
    }

    /// <summary>
    /// Overlays one type's overrides onto a table the caller passes in; it does nothing if the
    /// reply had no rows for that type.
    /// </summary>
    public void ApplyDynamicTable(Type type, Dictionary<object, IExtensible> tableType)
    {
        if (m_dynamicMap.ContainsKey(type))
        {
            foreach (object key in m_dynamicMap[type].Keys)
            {
                tableType[key] = m_dynamicMap[type][key];
            }
        }
    }

    /// <summary>
    /// A type with no parameterless constructor is treated as a primitive and returned as its plain
    /// JSON value. Otherwise each JSON field is matched to the type's generated set_ or get_
    /// accessor by name, and fields without a matching accessor are ignored.
    /// </summary>
    private object CreateObject(Type type,LitJson.JsonData json)
    {
        // String has no parameterless constructor, so string list items also take the plain-value
        // path.
        ConstructorInfo constructor= type.GetConstructor(Type.EmptyTypes);
        //没有无参构造函数的按基础数据类型处理
        if (constructor == null)
        {
            return GetObject(json);
        }

        object obj = constructor.Invoke(null);

        IDictionary dc = json as IDictionary;
        foreach (string key in dc.Keys)
        {
            object value;
            // Nested objects are built recursively, using the setter's parameter type as the
            // target type.
            if (json[key].IsObject)
            {
                //先获取set方法,然后获取其参数类型,创建实例,然后再设置进去
                MethodInfo methodInfo = type.GetMethod("set_" + key);
                if (methodInfo != null)
                {
                    ParameterInfo[] pars= methodInfo.GetParameters();
                    if (pars != null && pars.Length > 0)
                    {
                        methodInfo.Invoke(obj, new object[] { CreateObject(pars[0].ParameterType, json[key]) });
                    }
                }
            }
            else if (json[key].IsArray)
            {
                // Repeated fields have no setter, so items are added to the list the getter
                // returns.
                MethodInfo methodInfo = type.GetMethod("get_" + key);
                if (methodInfo != null)
                {
                    //代表是列表    
                    value = methodInfo.Invoke(obj, null);
                    Type listType = value.GetType();
                    if (listType.IsGenericType)
                    {
                        Type[] types = listType.GetGenericArguments();
                        if (types != null && types.Length > 0)
                        {
                            Type resType = types[0];
                            IList list = value as IList;
                            for (int i = 0; i < json[key].Count; i++)
                            {
                                list.Add(CreateObject(resType, json[key][i]));
                            }
                        }
                    }
                }
            }
            else
            {
                MethodInfo methodInfo = type.GetMethod("set_" + key);
                if (methodInfo != null)
                {
                    object arg = GetObject(json[key]);
                    Type parType = methodInfo.GetParameters()[0].ParameterType;
                    // Converts only to primitive parameter types. For example, a JSON 5 read as
                    // int and passed to a float setter becomes 5f, and a long going to an int
                    // setter becomes int. An argument already of the right type is passed
                    // unchanged.
                    if (arg is IConvertible && parType.IsPrimitive && !parType.IsInstanceOfType(arg))
                    {
                        arg = Convert.ChangeType(arg, parType, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    methodInfo.Invoke(obj, new object[] { arg });
                }
            }
        }
        
        return obj;
    }
    private object GetObject(LitJson.JsonData json)
    {
        // Checks run in the order int, long, double, string, bool, so each value comes back as the
        // CLR type matching the JSON kind LitJson assigned it.
        if(json.IsInt)
        {
            return (int)json;
        }
        else if (json.IsLong)
        {
            return (long)json;
        }
        else if (json.IsDouble)
        {
            return (double)json;
        }
        else if (json.IsString)
        {
            return (string)json;
        }
        else if (json.IsBoolean)
        {
            return (bool)json;
        }

        // Null and other JSON kinds fall through and come back as the JsonData itself.
        return json;
    }
}
