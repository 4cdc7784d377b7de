/*
 * Turns attribute values into display text. GetTextOneAttr maps one attribute type to a text entry
 * and fills it with the separators and the value. GetTextByAttrData walks an AttrData in a fixed
 * order and appends text for each positive stat. ChooseChangeLineOrSideCenter shares a counter
 * with that walk through a ref parameter, so entries are grouped sideNum to a line.
 */
using UnityEngine;


public class AttrTool  {

    public static string GetTextOneAttr(AttrType type, int value, string addFlagStr = "+", string ColonsStr = ":")
    {
        string ret = "";
        int itemID = 0;

        // Types without a case leave itemID at 0, so the method returns an empty string for them.
        switch (type)
        {
            case AttrType.MaxHP: itemID = 185039; break;
            case AttrType.Attack: itemID = 185040; break;
            case AttrType.Crit: itemID = 185043; break;
            case AttrType.Defense: itemID = 185041; break;
            case AttrType.Dodge: itemID = 185045; break;
            case AttrType.MagicDefense: itemID = 185042; break;
            case AttrType.Hit: itemID = 185044; break;
        }

        if (itemID != 0)
        {
            // The colon and sign strings are joined by TortaDorTools.AssembleStr and passed to
            // TextData.GetText together with the value as text.
            ret += TextData.GetText(itemID, TortaDorTools.AssembleStr(ColonsStr, addFlagStr), value.ToString());
        }

        return ret;
    }

    private static string ChooseChangeLineOrSideCenter(string changeLineStr, string sideCenterStr, ref int countNum, int sideNum)
    {
        string ret = "";

        // With sideNum 2, the first entry raises countNum to 1 and gets sideCenterStr; the second
        // raises it to 2, gets changeLineStr and resets it to 0 for the next row.
        if(countNum >= sideNum)
        {
            ret = changeLineStr;
            countNum = 0;
        }
        else
        {
            ret = sideCenterStr;
        }

        return ret;
    }

    public static string GetTextByAttrData(AttrData attrData, string addFlagStr = "+", string ColonsStr = ":", string changeLineStr = "\n", int sideNum = 1, string sideCenterStr = "")
    {
        string ret = "";
        // Stats at zero or below are skipped and do not advance countNum; each shown stat gets a
        // separator after it, including the last one.
        int countNum = 0;
        
		if (attrData.m_maxHP > 0)
		{
			ret += GetTextOneAttr(AttrType.MaxHP, attrData.m_maxHP, addFlagStr, ColonsStr);

            countNum++;
            ret += ChooseChangeLineOrSideCenter(changeLineStr, sideCenterStr, ref countNum, sideNum); 
		}
		if (attrData.m_attack > 0)
		{
			ret += GetTextOneAttr(AttrType.Attack, attrData.m_attack, addFlagStr, ColonsStr);

            countNum++;
            ret += ChooseChangeLineOrSideCenter(changeLineStr, sideCenterStr, ref countNum, sideNum); 
		}
		if (attrData.m_defense > 0)
		{
			ret += GetTextOneAttr(AttrType.Defense, attrData.m_defense, addFlagStr, ColonsStr);

            countNum++;
            ret += ChooseChangeLineOrSideCenter(changeLineStr, sideCenterStr, ref countNum, sideNum); 
		}
		if (attrData.m_magicDefense > 0)
		{
			ret += GetTextOneAttr(AttrType.MagicDefense, attrData.m_magicDefense, addFlagStr, ColonsStr);

            countNum++;
            ret += ChooseChangeLineOrSideCenter(changeLineStr, sideCenterStr, ref countNum, sideNum); 
		}
		if (attrData.m_dodge > 0)
		{
			ret += GetTextOneAttr(AttrType.Dodge, attrData.m_dodge, addFlagStr, ColonsStr);

            countNum++;
            ret += ChooseChangeLineOrSideCenter(changeLineStr, sideCenterStr, ref countNum, sideNum); 
		}
		if (attrData.m_crit > 0)
		{
			ret += GetTextOneAttr(AttrType.Crit, attrData.m_crit, addFlagStr, ColonsStr);

            countNum++;
            ret += ChooseChangeLineOrSideCenter(changeLineStr, sideCenterStr, ref countNum, sideNum); 
		}
		if (attrData.m_hit > 0)
		{
			ret += GetTextOneAttr(AttrType.Hit, attrData.m_hit, addFlagStr, ColonsStr);

            countNum++;
            ret += ChooseChangeLineOrSideCenter(changeLineStr, sideCenterStr, ref countNum, sideNum); 
		}

        return ret;
    }

}
