/*
 * Keeps the client-side mailbox: it turns each server MailInfo into a CEmailItem, stores it by
 * mail id, and keeps a separate id list with unread mail first. Full lists arrive through
 * saveNetData, and single new mails arrive through the net handler that Init registers. In both
 * cases every item goes through the optional m_mailCallBack, and the UI is told through EventSys.
 * Display text comes from a ResEmailItem template whose STR placeholders are filled from the
 * item's m_selectParaList: STRToDigital splits the parameters between title, sender name and
 * content, and TransferString substitutes them.
 */
using System.Collections.Generic;
using zenrelin;
using tortador;
using System;
using System.Text.RegularExpressions;  


public class CEmailSys : ISystem
{

    /// <summary>
    /// One mail as the UI sees it. m_selectParaList holds the placeholder values in template order,
    /// title first, then sender name, then content.
    /// </summary>
    public class CEmailItem
    {
        public int m_mailId;
        public string m_senderName;
        public long m_time;
        public long m_readTime;
        public int m_textId;
        /// <summary>
        /// Zero means unread. Sorting and checkRedPoint both test for exactly 0.
        /// </summary>
        public int m_isReaded;
        public List<mailitems> m_dropItemList;
        public List<string> m_selectParaList;

        public mailitems m_coin;
        public mailitems m_diamond;

        /// <summary>
        /// Copies the server fields and builds m_selectParaList. On SMT, overseas or non-release
        /// builds, the text ids listed below get parameters resolved locally from mailInfo.ext.
        /// When one of them succeeds, needReplace is set and str_list is skipped. Otherwise every
        /// str_list entry is passed through MultilingualSys.GetLangContent.
        /// </summary>
        public CEmailItem(MailInfo mailInfo)
        {
            m_mailId = mailInfo.mail_id;
            m_time   = mailInfo.datesec;
            m_readTime = mailInfo.readtime;
            m_textId = mailInfo.textid;
            m_isReaded = mailInfo.isreaded;
            m_dropItemList = new List<mailitems>();
            m_selectParaList = new List<string>();

            bool needReplace = false;//检查是否已经取过了 就不用去字符串了
            // 梳理客户端做得特殊处理（工会名字替换，服务器先发int，客户端再根据int取对应的城市名字显示。）
            if (LocalSys.Instance.IsSMT() || LocalSys.Instance.IsOverSea() || !Constants.RELEASE)//非正式区都要返回自己的名字
            {
                // 打劫文案，现在只有打劫邮件会显示工会名字，而且所有邮件都要知道是自己的
                if (m_textId == 12)
                {
                    var resourceSys = GameRoot.GetGameSystem<ResourceSys>();
                    Dictionary<int, GuildSys.CGuildFuBenLevel> allLevelLib = GuildSys.Instance.getAllLevelList();
                    foreach (KeyValuePair<int, GuildSys.CGuildFuBenLevel> fbLevelPair in allLevelLib)
                    {
                        // The first guild level whose city index matches ext supplies the name. If
                        // none matches, needReplace stays false and str_list is used instead.
                        if (fbLevelPair.Value.m_cityIndex == mailInfo.ext)
                        {
                            m_selectParaList.Add(fbLevelPair.Value.m_name);
                            needReplace = true;
                            break;
                        }
                    }
                }
                else if (m_textId == 20 || m_textId == 21)//工会升级、降级邮件只有ext
                {
                    if (mailInfo.ext != 0)
                    {
                        m_selectParaList.Add(TextData.GetText((int)GuildSys.m_titleTextMap[(GuildTitleType)mailInfo.ext]));
                        needReplace = true;
                    }
                }
                else if (m_textId == 49 || m_textId == 50 || m_textId == 51 || m_textId == 52)//大富翁活动奖励邮件，或者是被处罚邮件
                {
                    if (mailInfo.ext != 0)
                    {
                        var resGuildPveGroup = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResGuildPVEGroupList>(mailInfo.ext) as ResGuildPVEGroup;
                        m_selectParaList.Add(resGuildPveGroup.name);

                        // Templates 51 and 52 take a second parameter from str_list[1], which is
                        // added only when the list has at least two entries.
                        if (m_textId == 51 || m_textId == 52)
                        {
                            if (mailInfo.str_list.Count > 1)
                            {
                                m_selectParaList.Add(mailInfo.str_list[1]);
                            }
                        }
                        needReplace = true;
                    }
                }
                else if (m_textId == 46)//工会擂台战邮件
                {
                    // Each entry is a comma-separated mix of text ids and literal strings, joined
                    // with no separator. For example, "101,abc" becomes the text for id 101
                    // followed by "abc". The caller's str_list is rewritten in place, and because
                    // needReplace stays false, the joined strings then go through GetLangContent
                    // below.
                    for (int i = 0; i < mailInfo.str_list.Count; i++)
                    {
                        string tmExplainStr = "";
                        string[] idStrList = mailInfo.str_list[i].Split(',');
                        foreach (string idStr in idStrList)
                        {
                            int textId;
                            string retTextId = "";
                            if (int.TryParse(idStr, out textId))
                            {
                                retTextId = TextData.GetText(textId);
                            }
                            else
                            {
                                retTextId = idStr;
                            }
                            tmExplainStr += retTextId;
                        }

                        mailInfo.str_list[i] = tmExplainStr;
                    }
                }
                else if (m_textId == 111)//领主转职
                {
                    if (mailInfo.ext != 0)
                    {
                        var resAvatar = ResourceSys.Instance.GetEntry<ResAvatarList>(mailInfo.ext) as ResAvatar;
                        if(resAvatar !=null)
                        {
                            m_selectParaList.Add(resAvatar.name);
                            needReplace = true;
                        }
                    }
                }
                else if (m_textId == 81)
                {
                    if (mailInfo.ext != 0)
                    {
                        var resAvatarWeapon = ResourceSys.Instance.GetEntry<ResWeaponAvatarList>(mailInfo.ext) as ResWeaponAvatar;
                        if (resAvatarWeapon != null)
                        {
                            m_selectParaList.Add(resAvatarWeapon.name);
                            needReplace = true;
                        }
                    }
                }
            }

            //文取取多国语言
            if (!needReplace)
            {
                for (int i = 0; i < mailInfo.str_list.Count; ++i)
                {
                    m_selectParaList.Add(MultilingualSys.GetLangContent(mailInfo.str_list[i]));
                }
            }

            // Every reward, including the coin and diamond entries, goes into m_dropItemList. If
            // an id repeats, the last match becomes m_coin or m_diamond.
            foreach (mailitems item in mailInfo.rewarditems)
            {
                if (item.id == 100000)
                {
                    m_coin = item;
                }
                else if (item.id == 100030)
                {
                    m_diamond = item;
                }

                m_dropItemList.Add(item);
            }
        }
        /// <summary>
        /// Leaves every field at its default with the lists null, so callers must assign the lists
        /// themselves.
        /// </summary>
        public CEmailItem() { }

        ~CEmailItem()
        {
            if (m_dropItemList != null)
                m_dropItemList.Clear();
        }
    }

    //邮件管理器--用于创建ui所需要的信息--并且用于接收邮件
    public static CEmailSys Instance;

    /// <summary>
    /// Holds all mails keyed by mail id. m_sortEmailIdList must hold only keys that exist here,
    /// because sorting and lookups index this dictionary.
    /// </summary>
    private Dictionary<int, CEmailItem> m_emailList = new Dictionary<int, CEmailItem>(); //邮箱中的邮件列表 int--id
    //服务器返回的排序过后的id列表
    List<int> m_sortEmailIdList = new List<int>();

    public CEmailSys(){}

    /// <summary>
    /// Publishes the singleton before registering the new-mail handler, so handlers can reach
    /// CEmailSys.Instance.
    /// </summary>
    public override void Init()
    {
        Instance = GameRoot.GetGameSystem<CEmailSys>();
        base.Init();
        
        RegistNewEmail();
    }

    /// <summary>
    /// Returns to an empty mailbox with no selection, for example before a new login fills it
    /// again.
    /// </summary>
    public override void Reset()
    {
        base.Reset();
        m_emailList.Clear();
        m_selectEmailId = 0;
        m_sortEmailIdList.Clear();
        ByEmailIdStrList.Clear();
    }

    //从网络中得到邮件信息
    public delegate void MailCallBack(CEmailItem mailItem, MailInfo mailInfo);
    public MailCallBack m_mailCallBack;
    /// <summary>
    /// Replaces the whole mailbox. Dictionary.Add throws if the message repeats a mail_id. The
    /// callback sees each item right after it is stored, and the sorted id list is rebuilt only
    /// once, after all mails are added.
    /// </summary>
    public void saveNetData(SCMailInfoRsp msg)//将服务器返回的邮件数据，存储到客户端，同时处理字符串替换
    {
        m_emailList.Clear();
        for (int i = 0; i < msg.mails.Count; ++i)
        {
            CEmailItem mailItem = new CEmailItem(msg.mails[i]);

            m_emailList.Add(msg.mails[i].mail_id, mailItem);
            if(m_mailCallBack != null)
                m_mailCallBack(mailItem, msg.mails[i]);
        }

        SortEmailIdList();
    }
    
    //用于注册接收服务器发送的新邮件处理
    private void RegistNewEmail() 
    {
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_MAIL_NEW, AddNewEmailItem);
    }

    //向本地添加新的邮件
    private void AddNewEmailItem(SCPackage msg)
    {
        if (null != msg.body && null != msg.body.MailNewMailRsp)
        {
            CEmailItem mailItem = new CEmailItem(msg.body.MailNewMailRsp.new_mailinfo);

            m_emailList.Add(mailItem.m_mailId, mailItem);
            if (m_mailCallBack != null)
                m_mailCallBack(mailItem, msg.body.MailNewMailRsp.new_mailinfo);
            insertNewEmailId(mailItem.m_mailId);

            // Tells the UI that new mail arrived so it can refresh the list or red point.
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_EmailNewMsg, true, null);
        }
    }

    //测试用的邮件数据
    public void NewSaveTestData()
    {
        m_emailList.Clear();
        CEmailItem item1 = new CEmailItem();

        item1.m_mailId = 1101;
        item1.m_isReaded = 0;
        item1.m_textId = 9;
        ResEmailItem resItem = new ResEmailItem();

        List<string> test_str = new List<string>(); //邮件中的替代字符串
        string[] add_strs = { "我爱你", "天使之剑" };
        foreach (string tstr in add_strs)
        {
            test_str.Add(tstr);
        }
        resItem=GetEmailTextTitle(item1);
        item1.m_senderName = resItem.name;
        item1.m_time = 100000000;
        mailitems item = new mailitems();
        item.id = 10001;
        item.num = 100;

        mailitems item2 = new mailitems();
        item2.id = 100000;
        item2.num = 1000;

        // Assigned by hand because the parameterless constructor leaves the list null.
        item1.m_dropItemList = new List<mailitems>();
        item1.m_dropItemList.Add(item);
        item1.m_coin = item2;
        

        m_emailList.Add(item1.m_mailId, item1);

        CEmailItem item2_1 = new CEmailItem();
        item2_1.m_mailId = 1102;
        item2_1.m_senderName = "4564535";
        item2_1.m_isReaded = 0;
        item2_1.m_textId = 3;
        item2_1.m_time = 100000000;
        item2_1.m_dropItemList = new List<mailitems>();

        m_emailList.Add(item2_1.m_mailId, item2_1);

        SortEmailIdList();
    }

    //对某邮件更新
    public void updateSingleEmailById(int emailId, int isRead)
    {
        if (m_emailList.ContainsKey(emailId))
        {
            m_emailList[emailId].m_isReaded = isRead;
            m_emailList[emailId].m_readTime = TimerSys.Instance.GetCurrentDateTimeLong();
        }
    }
    //得到某个邮件信息
    public CEmailItem getSingleEmailById(int emailId)
    {
        if (m_emailList.ContainsKey(emailId))
        {
            return m_emailList[emailId];
        }
        return null;
    }

    //得到列表大小
    public int getEmailCount()
    {
        return m_emailList.Count;
    }

    //得到排序后的列表
    public List<int> getEmailIdList()
    {
        return m_sortEmailIdList;
    }

    //排序列表中的编号,目前按照的是邮件的接收时间排序 如果是排序是将未读过的放在前面，将已读过的放在后面排序
    public void SortEmailIdList()
    {
        m_sortEmailIdList.Clear();

        List<int> alreadyIdList = new List<int>();
        List<int> notReadIdList = new List<int>();

        foreach (int index in m_emailList.Keys)
        {
            if (m_emailList[index].m_isReaded == 0)//没有读过的放到未读列表中
            {
                notReadIdList.Add(m_emailList[index].m_mailId);
            }
            else//放到已读列表中
            {
                alreadyIdList.Add(m_emailList[index].m_mailId);
            }
        }

        notReadIdList.Sort(delegate(int x, int y)
        {
            return -(int)(m_emailList[x].m_time - m_emailList[y].m_time);
        });

        for (int i = 0; i < notReadIdList.Count; ++i)
        {
            this.m_sortEmailIdList.Add(notReadIdList[i]);
        }
        for (int i = 0; i < alreadyIdList.Count; ++i)
        {
            this.m_sortEmailIdList.Add(alreadyIdList[i]);
        }
    }

    //插入一个新的邮件id到列表最前面
    public void insertNewEmailId(int newEmailId)
    {
        m_sortEmailIdList.Insert(0, newEmailId);
    }

    //删除一个邮件id如果邮件删除的话
    public void removeReadEmailId(int readEmailId)
    {
        if (m_emailList.ContainsKey(readEmailId) && m_emailList[readEmailId].m_dropItemList.Count > 0)
        {
            m_sortEmailIdList.Remove(readEmailId);
            m_emailList.Remove(readEmailId);
        }
    }
    //根据后面秒的时间返回当前的时间
    public string  getDateBySecond(long sec)
    {
        System.DateTime d= new System.DateTime(1970, 1, 1);
        d = d.AddSeconds(sec);
        string str = d.ToString("yyyy-MM-dd");
        return str;
    }

    int m_selectEmailId = 0;
    //选中邮件
    public void setSelectEmailId(int emailId)
    {
        m_selectEmailId = emailId;
    }

    //获取选中邮件
    public int getSelectEmailId()
    {
        return m_selectEmailId;
    }

    //获取选定的Email
    public CEmailItem getSelectEmailItem()
    {
        return m_emailList[m_selectEmailId];
    }

    //---------------------------------------↓对不同的邮件处理部分↓-------------------------------
    //通过资源的id获取资源的邮件内容
    List<ResEmailItem> ByEmailIdStrList = new List<ResEmailItem>();

    //从ResourceSys中得到resource
    private ResEmailItem GetEmailLabelById(int EmailLabelId)
    {
        ResourceSys resource = GameRoot.GetGameSystem<ResourceSys>();

        ResEmailItem entry = resource.GetEntry<ResEmailList>(EmailLabelId) as ResEmailItem;
        return entry;
    }

    //通过返回的EMailItem,得到具体的资源文字部分
    public ResEmailItem GetEmailTextTitle(CEmailItem emailItem)
    {
        ResEmailItem retItem = new ResEmailItem();
        retItem = GetEmailLabelById(emailItem.m_textId);

        return STRToDigital(retItem,emailItem);
    
    }
    //将字符串ItemStr装换为实际的Item对象

    private ResEmailItem STRToDigital(ResEmailItem Item,CEmailItem emailItem)
    {
        List<string> m_selectParaList = emailItem.m_selectParaList;
        int name_Character;
        int title_Character; 
        int content_Character;  
        
        ResEmailItem newResEmail = new ResEmailItem();

        title_Character = CalculateSTRNum(Item.title, "STR"); //邮件标题中的需要填充的数量

        name_Character = CalculateSTRNum(Item.name, "STR"); //邮件名中需要填充的数量

        content_Character = CalculateSTRNum(Item.content, "STR"); //邮件内容中需要填充的数量

        // With fewer parameters than placeholders, the template's raw strings are returned
        // unfilled.
        if (m_selectParaList.Count <title_Character+name_Character+content_Character)
        {
            newResEmail.title = Item.title; //无效的资源计数
            newResEmail.name = Item.name;
            newResEmail.content = Item.content;

            return newResEmail;
        }

        List<string> newStrList_Title = new List<string>(); // 不同资源中需要填充的内容
        List<string> newStrList_Name = new List<string>();
        List<string> newStrList_Content = new List<string>();


        for (int i = 0; i < title_Character; i++)//title替换文字list
        {
            newStrList_Title.Add(m_selectParaList[i]);
        }

        for (int i = title_Character; i < (title_Character + name_Character); i++)//发送者文字list
        {
            newStrList_Name.Add(m_selectParaList[i]);
        }

        int startCount = title_Character + name_Character;

        for (int i = startCount; i < m_selectParaList.Count; i++)//Content文字list
        {
            newStrList_Content.Add(m_selectParaList[i]);
        }

        //邮件模板9、10的内容第一项用奖励道具名替换
        switch (Item.ID)
        {
            case 9:
            case 10:
                // Templates 9 and 10 replace the first content value with the resource name of the
                // first drop item, when both exist.
                if (newStrList_Content.Count >= 1 && emailItem.m_dropItemList.Count >= 1)
                {
                    ResItem itemData = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(emailItem.m_dropItemList[0].id) as ResItem;
                    newStrList_Content[0] = itemData.name;
                }
                break;
        }

        newResEmail.title = TransferString(Item.title, newStrList_Title);
        newResEmail.name = TransferString(Item.name, newStrList_Name);
        newResEmail.content = TransferString(Item.content, newStrList_Content);

        return newResEmail;
    }

    //通过资源ID获取资源的邮件内容的STR数 目前用STR
    public int CalculateSTRNum(string text, string index)
    {
        int count = Regex.Matches(text, index).Count;
        return count;
    }
    //进行字符串填充，格式化STR为s
    public string TransferString(string resourceStr, List<string> valueList)
    {
        for (int i = 0; i < valueList.Count; i++)
        {
            string textIndex = "";
            if (LocalSys.Instance.IsArab)
            {
                textIndex = string.Format("[STR{0}]", i.ToString());
                if (resourceStr.IndexOf(textIndex) < 0)
                {
                    textIndex = string.Format("#STR{0}#", i.ToString());
                }

                if (resourceStr.Contains(":") && resourceStr.IndexOf(":") == resourceStr.Length - 1)
                {
                    resourceStr = ":" + resourceStr.Split(':')[0];
                }
            }
            else
            {
                textIndex = string.Format("#STR{0}#", i.ToString());
            }

            resourceStr = resourceStr.Replace(textIndex, valueList[i]);

            // Runs after the locale-specific replace so #STRi# is filled in every locale.
            textIndex = string.Format("#STR{0}#", i.ToString());
            resourceStr = resourceStr.Replace(textIndex, valueList[i]);
        }
        return resourceStr;
    }

    //转换文字加入换行段落
    public string TransfernText(string text)
    {
        
        if (text != null)
        {
            string str = text.Replace("\\n", "\n");
            
            return str;
        }
        return null;
    }

    //检查邮件是否有未读取的，用于判断邮箱图标是否需要有红点显示
    public bool checkRedPoint()
    {
        foreach (int mailId in m_emailList.Keys)
        {
            if (m_emailList[mailId].m_isReaded == 0)
                return true;
        }
        return false;
    }
}
