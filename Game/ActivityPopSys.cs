/*
 * Builds the list of activity pop-up entries from the Lua ActivityData table, downloads their
 * pictures into persistent storage, and opens the pop-up window once every started download has
 * reported back. InitSys resets state and asks the Lua side to raise ActivityPopSysInit, whose
 * handler registered in Init runs InitData. InitData fills m_itemList directly for entries that
 * need no download and starts coroutines for the rest. Each coroutine increments
 * m_finishedDownloadNum when done, whether it succeeded or not. Once OpenUpdateSwitch has been
 * called, SysUpdate waits until the finished count equals the needed count, then sorts the list
 * and tries to open the window a single time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class ActivityPopSys : ISystem
{
    /// <summary>
    /// Entries shown by the pop-up window, filled both synchronously by InitData and later by
    /// DownloadPic coroutines; callers read it through GetItemListCount and GetPopItem.
    /// </summary>
    public List<ActivityPopItem> m_itemList = new List<ActivityPopItem>();
    /// <summary>
    /// Assigned in Init, so it is null until Init has run.
    /// </summary>
    public static ActivityPopSys Instance;
    public int m_actID;
    /// <summary>
    /// -1 means no count has started, and SysUpdate does nothing while the needed count is -1.
    /// InitData sets both counters to 0 when nothing needs downloading so the equality check in
    /// SysUpdate can pass at once.
    /// </summary>
    private int m_needDownloadNum = -1;
    private int m_finishedDownloadNum = -1;
    /// <summary>
    /// When true, InitData lists every in-time saving-type entry regardless of its skip flag or
    /// purchase state; Reset leaves this flag unchanged.
    /// </summary>
    public bool m_needShow = false;

    /// <summary>
    /// Gates SysUpdate; it stays false after Reset until OpenUpdateSwitch is called.
    /// </summary>
    private bool m_updateSwitch = false;
    /// <summary>
    /// Set after the first completed check so the window is attempted once per Reset cycle.
    /// </summary>
    private bool m_windowOpened = false;
    /// <summary>
    /// Every product picture name collected during the current InitData call; DownLoadAndDeletePic
    /// deletes any file in the Pop folder whose name is not here.
    /// </summary>
    private List<string> m_popPics = new List<string>();

    /// <summary>
    /// One-shot callback run at the end of a successful InitData and then cleared, so a caller must
    /// set it again before each load.
    /// </summary>
    public static System.Action InitDataCallBack = null;
    public override void Init()
    {
        Instance = this;
        base.Init();

        // The handler ignores the event arguments and rebuilds the data each time the event fires.
        EventSys.Instance.AddHander(EEventType.ActivityPopSysInit,
            (EEventType eventid, object p1, object p2) =>
            {
                InitData();
        });
    }

    public override void Reset()
    {
        base.Reset();

        // Only the list and the counters are reset here; m_popPics is cleared at the start of
        // InitData instead.
        m_itemList.Clear();

        m_needDownloadNum = -1;
        m_finishedDownloadNum = -1;

        m_updateSwitch = false;
        m_windowOpened = false;
    }

    public override void SysUpdate()
    {
        base.SysUpdate();

        // Example: if three downloads were started, the needed count is 3; after the third
        // coroutine finishes, the finished count reaches 3 and the window check runs.
        if (m_updateSwitch && m_needDownloadNum != -1)
        {
            if (m_needDownloadNum == m_finishedDownloadNum && !m_windowOpened)
            {
                // Sorted again here because DownloadPic coroutines append entries after InitData's
                // own sort.
                SortItemList();

                CheckOpenWindow();

                // Set even when CheckOpenWindow returns early, so a failed check is not retried
                // until Reset.
                m_windowOpened = true;
            }
        }

    }

    public void InitSys()
    {
        Reset();

        // Reset runs first so the counters are -1 before the Lua side answers with
        // ActivityPopSysInit and InitData runs.
        GameRoot.Instance.GetLuaSystem("ActivityData").CallLuaFunc("ReqDataCallbackEvent", EEventType.ActivityPopSysInit);
    }

    public void OpenUpdateSwitch()
    {
        m_updateSwitch = true;
    }

    private void CheckOpenWindow()
    {
        // The window opens only when not in pre-publish mode, in the main city state, at or above
        // the configured level threshold, and with at least one entry.
        if(TortadorVersion.Instance.CheckIsPrePublish())
        {
            return;
        }

        if (GameRoot.Instance.GetCurStateType() != EGameStateType.MainCityState)
        {
            return;
        }

        if(CAccMgr.Instance.Level < ConstantsData.GetValue(260003))
        {
            return;
        }

        if (m_itemList.Count < 1)
        {
            return;
        }

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.act_pop_ui_window,RessType.RT_ActivityWindow,true);
    }
    //--排序，默认从小到大
    void SortItemList()
    {
        // Entries that have products come before those without; within each group, lower m_rank
        // comes first. Example: A (products, rank 5), B (no products, rank 1) and C (products,
        // rank 2) sort to C, A, B.
        m_itemList.Sort((x, y) => {
            if (x.m_products.Count > 0 && y.m_products.Count == 0)
            {
                return -1;
            }
            else if (x.m_products.Count == 0 && y.m_products.Count > 0)
            {
                return 1;
            }
            else
            {
                return x.m_rank - y.m_rank;
            }
        });
    }
    private string GetPicName(string addr)
    {
        // Returns the text after the last '/', so "a/b/c.png" gives "c.png". An address with no
        // '/' is returned whole, and null gives an empty string.
        if(addr == null)
        {
            return "";
        }
        string[] url = addr.Split('/');
        if (url.Length > 0)
        {
            return url[url.Length - 1];
        }
        else
        {
            return "";
        }
        
    }

    private Dictionary<int,bool> ChangePickedDataToList(int count,Hashtable tbl)
    {
        // Keys in the Lua picked table are numeric strings. A key that does not parse, or a value
        // that is not a bool, makes this throw.
        Dictionary<int, bool> picked = new Dictionary<int, bool>();
        int id;
        foreach (DictionaryEntry entry in tbl)
        {
            id = int.Parse((string)entry.Key);
            picked.Add(id,(bool)entry.Value);
        }

        return picked;
    }

    void InitData()
    {
        // Lua table data arrives as a Hashtable whose numbers are doubles, which is why the code
        // uses (int)(double) casts throughout.
        Hashtable tbl = GameRoot.Instance.GetLuaSystem("ActivityData").GetLuaTableData("Data", 5);
        if (tbl == null)
        {
            return;
        }

        // Cleared before collecting, so the Pop folder cleanup only keeps pictures from this load.
        m_popPics.Clear();
        List<ActivityPopItem> popItems = new List<ActivityPopItem>();


        IDictionaryEnumerator ie = tbl.GetEnumerator();
        while (ie.MoveNext())
        {
            //------比冲活动数据处理
            if ((int)(double)((Hashtable)ie.Value)["type"] == (int)EActivityType.EActivity로Saving)
            {
                // Saving-type entries build one item with several purchasable products; all other
                // entries are treated as single-picture pop-ups in the else branch.
                Hashtable valuesTbl = (Hashtable)ie.Value;

                int id = (int)(double)valuesTbl["id"];
                int rank = (int)(double)valuesTbl["rank"];
                string name = (string)valuesTbl["name"];
                double endTime = (double)valuesTbl["time_end"];
                double startTime = (double)valuesTbl["time_start"];
                long now = TimerSys.Instance.GetCurrentDateTimeLong();
                // Entries outside their start and end times are dropped, compared against the
                // current time from TimerSys.
                if (now < startTime || now > endTime)
                {
                    continue;
                }

                ActivityPopItem pItem = new ActivityPopItem(id, rank, name, false, 0, 0);

                pItem.text = (string)valuesTbl["description"];

                Hashtable table1 = (Hashtable)((Hashtable)valuesTbl["context"])["content"];
                Hashtable table2 = (Hashtable)((Hashtable)valuesTbl["context"])["picked"];
                Dictionary<int, bool> pickedList = ChangePickedDataToList(table1.Count, table2);//改变后台data中picked的类型

                // The picked table must hold key 4; its value becomes the item's skip flag.
                pItem.m_skip = pickedList[4];

                foreach (DictionaryEntry entry in table1)
                {
                    if (entry.Value is Hashtable)
                    {
                        Hashtable mailsTable = (Hashtable)entry.Value;

                        // The price field is reused as the product id, and also as the key looked
                        // up in the picked table for the bought state.
                        rank = (int)(double)mailsTable["price"];
                        string addrEx = (string)mailsTable["url"];
                        name = GetPicName(addrEx);

                        ActivityPopItem.ProductInfo pInfo = new ActivityPopItem.ProductInfo();

                        bool isBuyed;
                        if(pickedList.ContainsKey(rank))
                        {
                            isBuyed = pickedList[rank];
                        }
                        else
                        {
                            isBuyed = false;
                        }
                        
                        pInfo.m_isBuyed = isBuyed;
                        pInfo.m_pic = name;
                        pInfo.m_productId = rank;
                        pInfo.m_addr = addrEx;

                        // Products with no matching diamond info are not added to the item, so
                        // they also never reach m_popPics.
                        zenrelin.DiamondInfo info = CIAPSys.GetDiamondInfoByID(pInfo.m_productId);
                        if (info != null)
                        {
                            // Android uses the AZ pricing block; every other platform uses the IOS
                            // block.
                            if (Application.platform == RuntimePlatform.Android)
                            {
                                pInfo.m_rmbNum = info.AZ.RMB;
                                pInfo.m_items.Add(100030, info.AZ.diamond);
                                pInfo.m_items.Add(100050, info.AZ.points);
                            }
                            else
                            {
                                pInfo.m_rmbNum = info.IOS.RMB;
                                pInfo.m_items.Add(100030, info.IOS.diamond);
                                pInfo.m_items.Add(100050, info.IOS.points);
                            }

                            // Extra items are merged into m_items, and amounts are summed when an
                            // id already exists. For example, an id holding 60 plus an entry with
                            // num 40 gives 100.
                            if (mailsTable["item"] != null)
                            {
                                Hashtable itemTable = (Hashtable)mailsTable["item"];
                                foreach (DictionaryEntry itemDE in itemTable)
                                {
                                    Hashtable itemEntry = (Hashtable)itemDE.Value;
                                    if (itemEntry["num"] != null && itemEntry["id"] != null)
                                    {
                                        int itemid = (int)(double)itemEntry["id"];
                                        int itemNum = (int)(double)itemEntry["num"];
                                        if (pInfo.m_items.ContainsKey(itemid))
                                        {
                                            pInfo.m_items[itemid] = pInfo.m_items[itemid] + itemNum;
                                        }
                                        else
                                        {
                                            pInfo.m_items.Add(itemid, itemNum);
                                        }
                                    }
                                }
                            }

                            pItem.AddProductInfo(pInfo);
                        }

                    }
                }



                // Queued before the list decision, so pictures are fetched even for items that end up
                // hidden.
                popItems.Add(pItem);
                for (int i = 0; i < pItem.m_products.Count; i++)
                {
                    m_popPics.Add(pItem.m_products[i].m_pic);
                }

                // iSBB ends true only when every product is bought; an item with no products also
                // counts as all bought.
                bool iSBB = true;
                for (int i = 0; i < pItem.m_products.Count; i++)
                {
                    if (!pItem.m_products[i].m_isBuyed)
                    {
                        iSBB = false;
                        break;
                    }
                }

                //--------------------可能为从配置加载数据调用，必须显示
                if (m_needShow)
                {
                    m_itemList.Add(pItem);
                    continue;
                }
                //--------------------后台活动数据判断字条和购买情况
                else if (!pItem.m_skip && !iSBB)
                {
                    // Without m_needShow, an item is listed only when it is not skipped and at
                    // least one product is still unbought.
                    m_itemList.Add(pItem);
                }
            }
            else
            {
                // Each non-saving entry overwrites m_actID, so with several such entries the value
                // depends on Hashtable enumeration order.
                m_actID = int.Parse((string)ie.Key);
                Hashtable valuesTable = (Hashtable)ie.Value;
                Hashtable table1 = (Hashtable)((Hashtable)valuesTable["context"])["content"];
                Hashtable table2 = (Hashtable)((Hashtable)valuesTable["context"])["picked"];
                Dictionary<int, bool> pickedList = ChangePickedDataToList(table1.Count, table2);//改变后台data中picked的类型
                foreach (DictionaryEntry entry in table1)
                {
                    Hashtable mailsTable = (Hashtable)entry.Value;

                    // Here the picked table is keyed by pic_id and its value is the skip flag; ids
                    // that are missing default to not skipped.
                    int id = (int)(double)mailsTable["pic_id"];
                    int version = (int)(double)mailsTable["version"];
                    int rank = (int)(double)mailsTable["rank"];
                    int act_id = 0;
                    if(mailsTable["activity_id"] != null)
                    {
                        act_id = (int)(double)mailsTable["activity_id"];
                    }

                    int sys_id = 0;
                    if (mailsTable["system_id"] != null)
                    {
                        sys_id = (int)(double)mailsTable["system_id"];
                    }
                    string addr = (string)mailsTable["addr"];
                    string name = GetPicName(addr);

                    bool skip;
                    if(pickedList.ContainsKey(id))
                    {
                        skip = pickedList[id];
                    }
                    else
                    {
                        skip = false;
                    }
                    //--------------数据有更新
                    if (TortadorVersion.Instance.CheckActivityPopVersion(id, version))
                    {
                        // A version check that reports new data counts and starts a download, and
                        // the item is added only after its picture is saved. Otherwise the cached
                        // picture is used and the item is added now unless skipped.
                        if (m_needDownloadNum == -1)
                        {
                            m_needDownloadNum = 0;
                        }
                        m_needDownloadNum++;

                        StartCoroutine(DownloadPic(id, version, rank, addr, name, skip, sys_id, act_id));
                    }
                    //--------------数据无更新，从本地加载并判断是否显示
                    else
                    {
                        if (!skip)
                        {
                            m_itemList.Add(new ActivityPopItem(id, rank, name, skip, sys_id, act_id));
                        }
                    }
                }
            }

        }

        // Product pictures are fetched after the loop, once m_popPics holds every name, so the
        // folder cleanup sees the full set.
        for (int i = 0; i < popItems.Count; i++)
        {
            DownLoadAndDeletePic(popItems[i]);//预下载
        }

        // With no downloads started, both counters become 0, letting SysUpdate proceed on its next
        // pass once the switch is on.
        if(m_needDownloadNum == -1)
        {   
            m_needDownloadNum = 0;
            m_finishedDownloadNum = 0;
        }

        // Sorted before the callback so callers reached through InitDataCallBack see the ordered
        // list.
        SortItemList();

        if(InitDataCallBack != null)
        {
            InitDataCallBack();
            InitDataCallBack = null;
        }
    }
    //-----------------新弹窗系统切图--------------------
    void DownLoadAndDeletePic(ActivityPopItem popItem)
    {
        List<string> pics = new List<string>();
        for(int i = 0, count = popItem.m_products.Count; i < count; ++i)
        {
            pics.Add(popItem.m_products[i].m_pic);
        }

        List<string> picsNameInFloder = new List<string>();

        // Any file in Pop whose name is not one of the current items' pictures is deleted. Files that
        // remain are not downloaded again.
        DirectoryInfo folder = new DirectoryInfo(Application.persistentDataPath + "/Pop/");
        List<FileInfo> deleteFiles = new List<FileInfo>();
        if (folder.Exists)
        {
            FileInfo[] files = folder.GetFiles();
            for (int i = 0; i < files.Length; ++i)
            {
                if (!m_popPics.Contains(files[i].Name))
                {
                    deleteFiles.Add(files[i]);
                }
                else
                {
                    // Names already on disk are remembered so matching products skip the download.
                    picsNameInFloder.Add(files[i].Name);
                }

            }
        }

        for (int i = 0, count = deleteFiles.Count; i < count; ++i)
        {
            File.Delete(deleteFiles[i].FullName);
        }

        for (int i = 0, count = popItem.m_products.Count; i < count; ++i)
        {
            if (!picsNameInFloder.Contains(popItem.m_products[i].m_pic))
            {
                // Both counters leave -1 together here, so the finished count is not left at -1
                // while downloads are pending.
                if (m_needDownloadNum == -1)
                {
                    m_needDownloadNum = 0;
                    m_finishedDownloadNum = 0;
                }
                m_needDownloadNum++;

                StartCoroutine(DownloadPopPic(popItem.m_products[i].m_addr, popItem.m_products[i].m_pic));
            }
        }
    }

    IEnumerator DownloadPopPic(string address, string picName)
    {
        // Fetches one product picture into the Pop folder. The finished count rises whether the
        // request or the save failed, so the wait in SysUpdate ends once every started download
        // has returned.
        WWW www = new WWW(address);
        while (!www.isDone)
        {
            // Polls at roughly one-frame intervals until the request completes.
            yield return new WaitForSeconds(Time.deltaTime);
        }
        if (www.error != null)
        {
            Debug.LogError(www.error + address);
        }
        else
        {
            if (!Directory.Exists(Application.persistentDataPath + "/Pop/"))
            {
                Directory.CreateDirectory(Application.persistentDataPath + "/Pop/");
            }
            if(!SaveFiles(Application.persistentDataPath + "/Pop/" + picName, www.bytes))
            {
                CDebug.Log("save file error" + picName);
            }
        }

        if(m_finishedDownloadNum == -1)
        {
            m_finishedDownloadNum = 0;
        }
        m_finishedDownloadNum++;
        www.Dispose();
    }
    //---切图功能
    IEnumerator DownloadPic(int id,int version,int rank,string addr, string name,bool skip,int sys_id,int act_id)
    {
        // 开始下载  
        WWW www = new WWW(addr);
        while (!www.isDone)
        {
            yield return new WaitForSeconds(Time.deltaTime);
        }
        // 检查是否有错误  
        if (www.error != null)
        {
            // 输出错误 
            Debug.LogError(www.error + addr);
        }
        else
        {
            // Unlike DownloadPopPic, this saves into ACTexture. A successful save records and
            // stores the new version so the picture is not fetched again, and only then adds the
            // item, if it is not skipped.
            if (!Directory.Exists(Application.persistentDataPath + "/ACTexture/"))
            {
                Directory.CreateDirectory(Application.persistentDataPath + "/ACTexture/");
            }
            if (SaveFiles(Application.persistentDataPath + "/ACTexture/" + name, www.bytes))
            {
                TortadorVersion.Instance.SetActivityPopVersion(id, version);
                TortadorVersion.Instance.StoreActivityPopVersion();

                if (!skip)
                {
                    m_itemList.Add(new ActivityPopItem(id, rank, name, skip, sys_id, act_id));
                }
            }
            else
            {
                CDebug.Log("save file error"  + name);
            }

        }

        // Counted on every path, failure included, so the wait in SysUpdate still completes.
        if(m_finishedDownloadNum == -1)
        {
            m_finishedDownloadNum = 0;
        }
        m_finishedDownloadNum++;
        www.Dispose();
    }

    protected bool SaveFiles(string name, byte[] bytes)
    {
        // Deletes any existing file first, logging but not stopping on a delete failure, then
        // writes the bytes; returns false if creating or writing the file throws.
        bool ret = true;
        string name1 = name;
        if (File.Exists(name1))
        {
            try
            {
                File.Delete(name1);
            }
            catch (System.Exception e)
            {
                CDebug.LogError("delete file error:" + e.Message);
            }
        }
        try
        {
            FileStream fileStream = new FileStream(name1, FileMode.Create);
            BinaryWriter bw = new BinaryWriter(fileStream);
            bw.Write(bytes);

            bw.Close();
            fileStream.Close();
        }
        catch (System.Exception)
        {
            ret = false;
        }
        return ret;
    }


    public int GetItemListCount()
    {
        return m_itemList.Count;
    }

    public ActivityPopItem GetPopItem(int index)
    {
        // Indexes at or past the end return null instead of throwing.
        if(m_itemList.Count <= index)
        {
            return null;
        }
        return m_itemList[index];
    }


    public void SetSkip(int id,bool skip_flag)
    {
        // Updates every listed entry with the given id without removing it from the list.
        for(int i = 0;i < m_itemList.Count;i++)
        {
            if(m_itemList[i].m_id == id)
            {
                m_itemList[i].m_skip = skip_flag;
            }
        }
    }

}
