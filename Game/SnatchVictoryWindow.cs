/*
 * Shows the result screen after a snatch battle: a loss panel with the gold figure, or a victory
 * panel that leads into a four-card pick. On victory, pressing OK builds four face-down 3D cards
 * under their own camera and layer. Clicking one card fills all four with rewards, one real and
 * three fillers taken from the drop table, then starts the flip animations. Update follows each
 * animation's progress to turn, reveal and finally freeze the cards. The calls run in order:
 * InitWindowDetail(1), then the okbtn click (InitCard), then a card click (InitItems), then a bg
 * click once DelayOver has finished.
 */
using UnityEngine;
using System.Collections;
using tortador;
using System.Collections.Generic;

/// <summary>
/// Holds one possible reward with its probability weight and count; FindItem builds these and
/// HandleItem sorts them by rate.
/// </summary>
public class ItemRate
{
    /// <summary>
    /// Share of probability relative to the root drop, equal to the product of each level's rate
    /// divided by that level's rate sum.
    /// </summary>
    public float rate;
    public zenrelin.ResItem item;
    public int num;
    public ItemRate(zenrelin.ResItem item1, float rate1,int num1)
    {
        this.rate = rate1;
        this.item = item1;
        this.num = num1;
    }
}

public class SnatchVictoryWindow : WindowRoot
{
    /// <summary>
    /// Holds every instantiated card object, the camera prefab plus four cards, so that closing the
    /// window can destroy them all.
    /// </summary>
    List<GameObject> m_kapaiItems = new List<GameObject>();
    /// <summary>
    /// Card indexes 1 to 4 whose flip PlayerDelay has started and Update has not yet finished;
    /// Update does nothing while this list is empty.
    /// </summary>
    List<int> m_cardStates = new List<int>();
    /// <summary>
    /// Static, so it must be assigned before the window opens: InitWindowDetail reads gold and
    /// isGot, and InitItems reads and may append to items.
    /// </summary>
    public static SnatchVictoryData m_SnatchData;
    /// <summary>
    /// Set only by DelayOver; until then a click on bg does not close the window.
    /// </summary>
    bool m_isGetCard = false;
    int m_kapaiLayer;
    int m_itemLayer;
    Camera kaiCamera;
    bool m_isShowFx = false;
    /// <summary>
    /// Makes only the first card click deal rewards and start flips; InitWindowDetail resets it.
    /// </summary>
    bool isInit = false;
    /// <summary>
    /// 1-based index of the clicked card, compared against the loop index in Update.
    /// </summary>
    int m_selectIndex;
    /// <summary>
    /// On close, destroys every card object and empties the list, so reopening makes InitCard
    /// instantiate fresh cards.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state );
        if (open)
        {
            InitWindowDetail(state);
        }
        else
        {
            //卡牌特效销毁
            if (m_kapaiItems.Count > 0)
            {
                for (int i = 0; i < m_kapaiItems.Count; i++)
                {
                    DestroyObject(m_kapaiItems[i]);
                }
                m_kapaiItems.Clear();
            }
        }
    }

    /// <summary>
    /// State 1 shows the victory panel; any other value shows the loss panel.
    /// </summary>
    public  void InitWindowDetail(int state)
    {
        m_isGetCard = false;
        isInit = false;
        if (state == 1)
        {
            SetActive(GetTrans("lose_root"), false);
            SetActive(GetTrans("victory_root"), true);
            InitIsGot();
            PlayUISound(EnumCommonSounds.ES_LevelEndVictory);
        }
        else
        {
            SetActive(GetTrans("lose_root"), true);
            SetActive(GetTrans("victory_root"), false);
            Transform lose_root = GetTrans("lose_root");
            // Arabic text takes the enemy name as a format argument; the other branch appends the
            // name and a closing bracket to the text.
            if (LocalSys.Instance.IsArab)
            {
                SetLabel(GetTrans(lose_root, "lose_desc"), TextData.GetText( 400290,SnatchSys.Instance.CurEnemy.record.name));
            }
            else
            {
                SetLabel(GetTrans(lose_root, "lose_desc"), TextData.GetText( 400290) + SnatchSys.Instance.CurEnemy.record.name + "】");
            }
            SetLabel(GetTrans(lose_root, "lose_item_0"), m_SnatchData.gold);
        }
    }
    /// <summary>
    /// Shows the first victory panel and the enemy name; it shows the snatched item's icon only
    /// when isGot is set, and otherwise shows the plain label.
    /// </summary>
    void InitIsGot()
    {
        SetActive(GetTrans("jiesuan2"), false);
        Transform jiesuan1 = GetTrans("jiesuan1");
        SetActive(jiesuan1, true);
        // SMT and Russian locales concatenate the name; every other branch passes it as a format
        // argument.
        if (LocalSys.Instance.IsSMT() || LocalSys.Instance.IsRussia())
        {
            SetLabel(GetTrans(jiesuan1, "label"), TextData.GetText( 400291) + SnatchSys.Instance.CurEnemy.record.name + "】");
        }
        else
            if (LocalSys.Instance.IsME)
        {
            SetLabel(GetTrans(jiesuan1, "label"), TextData.GetText(400291, SnatchSys.Instance.CurEnemy.record.name));
        }
            else if (LocalSys.Instance.IsArab)
        {
            SetLabel(GetTrans(jiesuan1, "label"), TextData.GetText(400291, SnatchSys.Instance.CurEnemy.record.name));
        }
        else
        {
            SetLabel(GetTrans(jiesuan1, "label"), TextData.GetText( 400291, SnatchSys.Instance.CurEnemy.record.name));
        }
       Transform get = GetTrans(jiesuan1, "get");
       if (m_SnatchData.isGot)
       {
           SetActive(GetTrans(get, "label"), false);
           SetActive(GetTrans(get, "frame"), true);
           // The snatched item is looked up by SnatchSys.Instance.SnatchItemId, not taken from
           // m_SnatchData.
           zenrelin.ResItem item = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(SnatchSys.Instance.SnatchItemId) as zenrelin.ResItem;
           SetSprite(GetTrans(GetTrans(get, "frame"), "icon"), item.icon);
           SetItemQulity(GetTrans(GetTrans(get, "frame"), "quality"), item);
           CheckGemIsCanShow(GetTrans(get, "frame"), item);
           InitToolShowItem(GetTrans(get, "icon"), item);
       }
       else
       {
           SetActive(GetTrans(get, "label"), true);
           SetActive(GetTrans(get, "frame"), false);
       }
        // Clearing the list keeps Update idle until PlayerDelay starts the first flip.
        m_cardStates.Clear();
        SetLabel(GetTrans(GetTrans(GetTrans("reward_shengwang"), "get"), "num"), m_SnatchData.gold + "");
    }
    /// <summary>
    /// Runs on the okbtn click. It sets up two unused layers: cards on m_kapaiLayer are drawn by
    /// kaiCamera at depth+1, and item widgets on m_itemLayer are drawn by itemcamera at depth+2, so
    /// revealed items draw over the cards.
    /// </summary>
    void InitCard()
    {
        SetActive(GetTrans("jiesuan1"), false);
        Transform jiesuan2 = GetTrans("jiesuan2");
        SetActive(jiesuan2, true);
        SetLabel(GetTrans(jiesuan2, "note"), TextData.GetText( 400292));
        //实例化抽到的卡牌
        GameObject paiGo = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, "kapaiPrefab", RessStorgeType.RST_Never, false, false);
        m_kapaiItems.Add(paiGo);
        paiGo.name = "KapaiCamera";
        NGUITools.SetActive(paiGo, true);
        m_kapaiLayer = TortaDorWindowMgr.Instance.getUnusedLayer(3, m_currentTrans);
        NGUITools.SetLayer(paiGo, m_kapaiLayer);
        kaiCamera = TortaDorUITools.GetTrans(paiGo.transform, "kapaicamera").GetComponent<Camera>();
        // The mask holds just one layer bit; for example layer 9 gives 512.
        kaiCamera.cullingMask = (1 << m_kapaiLayer);
        TortaDorTools.SetCameraDepth(kaiCamera, m_cameraStruct.m_depth + 1);

        m_itemLayer = TortaDorWindowMgr.Instance.getUnusedLayer(3, m_currentTrans);
        SetLayer(GetTrans("itemsroot"), m_itemLayer);
        Camera itemCamera = GetTrans("itemcamera").GetComponent<Camera>();
        itemCamera.cullingMask = (1 << m_itemLayer);
        TortaDorTools.SetCameraDepth(itemCamera, m_cameraStruct.m_depth + 2);
        //显示奖励内容
        Transform kapairoot  = GetTrans("kapairoot");
        // Indexes 1 to 4 match the widget names card1..card4, carditem1..carditem4 and the
        // kapaifanpai names that Update and InitItems look up with GameObject.Find.
        for (int i = 1; i <= 4; i++)
        {
            Transform card = GetTrans("card" + i);
            GameObject paiObj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, "kapaiitem", RessStorgeType.RST_Never, false, false);
            m_kapaiItems.Add(paiObj);
            NGUITools.SetActive(paiObj, true);
            NGUITools.SetLayer(paiObj, m_kapaiLayer);
            //抽到的卡牌位置
            Vector3 position = m_cameraStruct.m_camera.WorldToScreenPoint(card.position);
            position = kaiCamera.ScreenToWorldPoint(position);
            position.z = 0;            
            paiObj.transform.position = position;
            paiObj.name = "kapaifanpai" + i;
            // The animator stays off and the card is turned 180 degrees so it shows its back until
            // PlayerDelay enables it.
            paiObj.GetComponentInChildren<Animator>().enabled = false;
            paiObj.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));

            // Parks the item widget on layer 31; it moves onto m_itemLayer, the only layer
            // itemcamera draws, partway through the flip.
            SetLayer(GetTrans("carditem" + i), 31);
            SetActive(GetTrans(GetTrans("carditem" + i), "fx_ui_fanpai"), false);
            SetActive(GetTrans(GetTrans("card" + i), "select"), false);
        }
        // Reset so the selected card's reveal effect fires only once per deal.
        m_isShowFx = false;
    }
    /// <summary>
    /// Each frame while flips are running, copies the card bone's rotation onto its item widget (x
    /// zeroed, y plus 180, so a bone y of 10 gives 190), making the item turn with the card.
    /// Unselected items are revealed once the clip passes 0.43 of its length. The selected item's
    /// effect starts at 0.6 and the item appears 0.1 s later. At 0.94 the animation is stopped, the
    /// rotations are fixed, and the index leaves m_cardStates.
    /// </summary>
    protected new void Update()
    {
        base.Update();
        if (m_cardStates.Count == 0)
        {
            return;
        }
        for ( int i = 1; i <= 4; i++)
        {
            Transform itemTran = GetTrans("carditem" + i);
            // Cards are found by name every frame, so these object names must stay unique in the
            // scene.
            GameObject paiobj = GameObject.Find("kapaifanpai" + i);
            if(paiobj == null)
                continue;
            Transform renwu = TortaDorUITools.GetTrans(paiobj.transform, "Bone001");
            if(renwu == null)
                continue;
            Vector3 vec = renwu.localRotation.eulerAngles;
            vec.x = 0;
            vec.y += 180;
            itemTran.localRotation = Quaternion.Euler(vec);
            AnimatorStateInfo stateInfo = paiobj.GetComponentInChildren<Animator>().GetCurrentAnimatorStateInfo(0);
            if (stateInfo.normalizedTime >= 0.43 && i != m_selectIndex)
            {
                NGUITools.SetLayer(GetTrans("carditem" + i).gameObject,m_itemLayer);
            }
            if (i == m_selectIndex)
            {
                stateInfo = paiobj.GetComponentInChildren<Animator>().GetCurrentAnimatorStateInfo(0);
                if (stateInfo.normalizedTime >= 0.6f && !m_isShowFx)
                {
                    SetActive(GetTrans(itemTran, "fx_ui_fanpai"), true);
                    StartCoroutine(DelayShowItem(i));
                    m_isShowFx = true;
                }
            }
            stateInfo = paiobj.GetComponentInChildren<Animator>().GetCurrentAnimatorStateInfo(0);
            if (stateInfo.normalizedTime >= 0.94 || (m_cardStates.Contains(i) && paiobj.GetComponentInChildren<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime <= 0.001))
            {
                paiobj.GetComponentInChildren<Animator>().GetComponent<Animator>().enabled = false;
                paiobj.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
                (TortaDorUITools.GetTrans(paiobj.transform, "Bone001")).localRotation = Quaternion.Euler(new Vector3(-90, 180, 0));
                // Only the chosen card gets its highlight, select frame and title once its flip
                // ends.
                if (i == m_selectIndex)
                {
                    SetActive(GetTrans(itemTran, "fx_ui_redian"), true);
                    SetActive(GetTrans(GetTrans("card" + i), "select"), true);
                    SetActive(GetTrans(itemTran, "title"), true);
                }
                m_cardStates.Remove(i);
            }
        }
    }
    /// <summary>
    /// Delays showing the selected item by 0.1 s so the reveal effect starts first.
    /// </summary>
    IEnumerator<WaitForSeconds> DelayShowItem(int i)
    {
        yield return new WaitForSeconds(0.1f);
        NGUITools.SetLayer(GetTrans("carditem" + i).gameObject, m_itemLayer);
        //显示卡牌里的内容
        
    }
    /// <summary>
    /// bg closes the window only after DelayOver; lose_ok_btn closes it at once.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);
        string name = gb.name;
        switch (name)
        {
            case "okbtn":
                InitCard();
                break;
            case "bg":
                if (m_isGetCard)
                {
                    QuiteGameState();
                }
                break;
            case "lose_ok_btn":
                QuiteGameState();
                break;
        }
        // Any widget whose name contains card is treated as a card pick and parsed from the fifth
        // character on, so card3 gives 3; this relies on the name starting with card.
        if (name.Contains("card") && !isInit)
        {
            int i = int.Parse(name.Substring(4));
            InitItems(i);
            isInit = true;
        }
    }
    
    /// <summary>
    /// If the server sent no items, a placeholder with id 100000 and count 0 is added so HandleItem
    /// still has a real item. Slots carditem1..carditem4 are filled from HandleItem, with titles
    /// and highlights hidden until Update shows them. The chosen card flips at once with a sound,
    /// the others after 1.5 s, and DelayOver fires at 1.8 s.
    /// </summary>
    void InitItems(int index)
    {
        ResourceSys resourceSys = GameRoot.GetGameSystem<ResourceSys>();
        zenrelin.ResRobotRate robotRate = resourceSys.GetEntry<zenrelin.ResRobotRateList>(SnatchSys.Instance.SnatchItemId) as zenrelin.ResRobotRate;
        zenrelin.RateDrop rateDrop = resourceSys.GetEntry<zenrelin.ResRateDropList>(robotRate.dropId) as zenrelin.RateDrop;
        if (m_SnatchData.items.Count == 0)
        {
            CSItem item = new CSItem();
            item.id = 100000;
            item.num = 0;
            m_SnatchData.items.Add(item);
        }
        Transform cardItemTrans = null;
        zenrelin.ResItem resItem = null;
        List<CSItem> items = HandleItem(m_SnatchData.items[0], index);
        for (int i = 1; i <= items.Count ; i++)
        {
            resItem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(items[i - 1].id) as zenrelin.ResItem;
            cardItemTrans = GetTrans("carditem" + i);
            SetSprite(GetTrans(cardItemTrans, "icon"), resItem.icon);
            SetLabel(GetTrans(cardItemTrans, "num"), items[i - 1].num);
            SetItemQulity(GetTrans(cardItemTrans, "iconbg"), resItem);
            SetLabel(GetTrans(cardItemTrans, "itemname"), resItem.name);
            SetActive(GetTrans(cardItemTrans, "title"), false);
            SetActive(GetTrans(cardItemTrans, "fx_ui_redian"), false);
            CheckGemIsCanShow(cardItemTrans, resItem);
            InitToolShowItem(GetTrans(cardItemTrans, "icon"), resItem);
        }
        m_selectIndex = index;
        //播放翻牌动画
        for (int i = 1; i <= 4; i++)
        {
            if (i == index)
            {
                StartCoroutine(PlayerDelay(GameObject.Find("kapaifanpai" + i).transform.GetChild(0), 0, i));
                PlayUISound(EnumCommonSounds.UI_duobao_fanka);
            }
            else
            {
                StartCoroutine(PlayerDelay(GameObject.Find("kapaifanpai" + i).transform.GetChild(0), 1.5f, i));
            }

        }
        StartCoroutine(DelayOver());
    }
    /// <summary>
    /// Builds four rewards with the real item at position index-1. The three other positions, left
    /// in indexs after removal, get fillers from the drop table flattened by FindItem and sorted by
    /// descending rate. indexs[0] gets the most likely entry, indexs[2] the least likely, and
    /// indexs[1] an entry next to findIndex. For example, index 2 leaves indexs {0,2,3}.
    /// </summary>
    List<CSItem> HandleItem(CSItem item, int index)
    {
        List<CSItem> csItems = new List<CSItem>();
        List<int> indexs = new List<int>() { 0, 1, 2, 3 };
        csItems.Add(new CSItem());
        csItems.Add(new CSItem());
        csItems.Add(new CSItem());
        csItems.Add(new CSItem());
        indexs.RemoveAt(index - 1);
        csItems[index - 1] = item;
        zenrelin.ResRobotRate robotRate = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResRobotRateList>(SnatchSys.Instance.SnatchItemId) as zenrelin.ResRobotRate;
        
        zenrelin.RateDrop rateDrop = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResRateDropList>(robotRate.dropId) as zenrelin.RateDrop;
        // findIndex is taken from this list before it is sorted below.
        List<ItemRate> itemRate = FindItem(robotRate.dropId, 1, 1);
        int findIndex = 0;
        for (int i = 0; i < itemRate.Count; i++)
        {
            if (itemRate[i].item.ID == item.id)
            {
                findIndex = i;
                break;
            }
        }
        itemRate.Sort(delegate(ItemRate item1, ItemRate item2) {
            // Negating CompareTo sorts in descending order; rates 0.2, 0.5, 0.3 become 0.5, 0.3,
            // 0.2.
            return -item1.rate.CompareTo(item2.rate); });
        if (findIndex != 0)
        {
            csItems[indexs[0]].id = itemRate[0].item.ID;
            csItems[indexs[0]].num = itemRate[0].num;
        }
        else
        {
            // Reaching entries [1] and [Count-2] needs the flattened list to hold at least two
            // entries.
            csItems[indexs[0]].id = itemRate[1].item.ID;
            csItems[indexs[0]].num = itemRate[1].num;
        }
        if (findIndex != itemRate.Count - 1)
        {
            csItems[indexs[2]].id = itemRate[itemRate.Count - 1].item.ID;
            csItems[indexs[2]].num = itemRate[itemRate.Count - 1].num;
        }
        else
        {
            csItems[indexs[2]].id = itemRate[itemRate.Count - 2].item.ID;
            csItems[indexs[2]].num = itemRate[itemRate.Count - 2].num;
        }
        // With Count 5, findIndex 3 exceeds 2 and so uses entry 2, findIndex 1 uses entry 2, and
        // findIndex 4 (the last) uses entry 3.
        if (findIndex > itemRate.Count / 2 || findIndex == itemRate.Count - 1)
        {
            csItems[indexs[1]].id = itemRate[findIndex - 1].item.ID;
            csItems[indexs[1]].num = itemRate[findIndex - 1].num;
        }
        else
        {
            csItems[indexs[1]].id = itemRate[findIndex + 1].item.ID;
            csItems[indexs[1]].num = itemRate[findIndex + 1].num;
        }
        return csItems;
    }
    /// <summary>
    /// Flattens an id into leaf rewards. A card state yields its first exchangeTo item, an item id
    /// yields itself, and a rate drop recurses into each child. Each child's weight is value times
    /// its rate over the sum of rates; with rates 30 and 70 and value 1 this gives 0.3 and 0.7, and
    /// a nested 1:1 split under 0.7 gives 0.35 each. Items reached by several paths appear once per
    /// path.
    /// </summary>
    List<ItemRate> FindItem(int id, int num, float value, int findLayer = 0)
    {
        List<ItemRate> itemsRates = new List<ItemRate>();
       
        ResourceSys resourceSys = GameRoot.GetGameSystem<ResourceSys>();
        zenrelin.CardState state = resourceSys.GetEntry<zenrelin.ResCardStateList>(id) as zenrelin.CardState;
        if (state != null)
        {
            zenrelin.ResItem exchangedItem = resourceSys.GetEntry<zenrelin.ResItemsList>(state.exchangeTo[0].id) as zenrelin.ResItem;
            if (exchangedItem != null)
            {
                if (itemsRates.Find((ItemRate rate) => { return rate.item.ID == state.ID; }) == null)
                {
                    itemsRates.Add(new ItemRate(resourceSys.GetEntry<zenrelin.ResItemsList>(state.exchangeTo[0].id) as zenrelin.ResItem, value, num));
                }
            }else{
                CDebug.LogError("state.exchangeTo : " + state.exchangeTo);
            }
            return itemsRates;
        }

        zenrelin.ResItem item = resourceSys.GetEntry<zenrelin.ResItemsList>(id) as zenrelin.ResItem;
        if (item != null)
        {
            if (itemsRates.Find((ItemRate rate) => { return rate.item.ID == item.ID; }) == null)
            {
                itemsRates.Add(new ItemRate(item, value, num));
            }
            return itemsRates;
        }
        zenrelin.RateDrop rateDrop = resourceSys.GetEntry<zenrelin.ResRateDropList>(id) as zenrelin.RateDrop;
        // The root call uses layer 0, and drops are expanded only while findLayer is at most 7, so
        // eight nested drop levels at most.
        if (findLayer <= 7)
        {
            findLayer++;
            if (rateDrop != null)
            {
                float rateSum = 0;
                for (int j = 0; j < rateDrop.items.Count; j++)
                {
                    rateSum += rateDrop.items[j].rate;
                }
                for (int j = 0; j < rateDrop.items.Count; j++)
                {
                    itemsRates.AddRange(FindItem(rateDrop.items[j].id, rateDrop.items[j].num, value * (rateDrop.items[j].rate / rateSum), findLayer));
                }
            }
        }

        return itemsRates;
    }
    /// <summary>
    /// After the delay, enables the animator, adds the index so Update starts tracking it, and
    /// plays the fandong state.
    /// </summary>
    IEnumerator<WaitForSeconds> PlayerDelay(Transform tran,float delayTime,int index)
    {
        yield return new WaitForSeconds (delayTime);
        Animator go = tran.GetComponent<Animator>();
        tran.parent.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
        go.enabled = true;
        m_cardStates.Add(index);
        go.Play("fandong");
    }

    /// <summary>
    /// Runs 1.8 s after the pick, after the 1.5 s flips have started; it picks the note text based
    /// on whether the game is in GameState, then lets bg close the window.
    /// </summary>
    IEnumerator<WaitForSeconds> DelayOver()
    {
        yield return new WaitForSeconds(1.8f);
        if (GameRoot.Instance.GetCurStateType() == EGameStateType.GameState)
        { 
            this.SetLabel(GetTrans(GetTrans("jiesuan2"), "note"), TextData.GetText( 400293));
        }
        else{
            this.SetLabel(GetTrans(GetTrans("jiesuan2"), "note"), TextData.GetText( 400294));
        }
        m_isGetCard = true;
    }
    /// <summary>
    /// Closes the window, which destroys the cards, and returns to MainCityState only when the
    /// current state is GameState.
    /// </summary>
    private void QuiteGameState()
    {
        InitWindow(false);
        if (GameRoot.Instance.GetCurStateType() == EGameStateType.GameState)
        {
            GameRoot.Instance.ChangeState(EGameStateType.MainCityState, false);
            
        }
    }
}
