/*
 * Copies one ResPet table row into plain display fields: name, head, quality, score and combat
 * stats. Level and star count are fixed rather than read from the row.
 */
using UnityEngine;
using zenrelin;

public class CPetInfoItem
{
    public string name = "";
    public string head = "";
    public int quality = 1;

    public int score = 0;
    public int maxHP = 0;
    public int attack = 0;
    public int defense = 0;
    public int magicDefense = 0;
    public int hit = 0;
    public int dodge = 0;
    public int crit = 0;

    public string describe = "";
    public int level = 1;
    public int star_num = 1;
    public CPetInfoItem(ResPet pet)
    {
        //阿拉伯兼容
        if (LocalSys.Instance.IsArab)
        {
            // In Arabic mode the stored name is treated as a text key and resolved through
            // TextData; otherwise the raw value is shown.
            name = TextData.GetText(pet.name);
        }
        else
        {
            name = pet.name;
        }

        head = pet.head;
        quality = pet.quality;

        score = pet.score;
        maxHP = pet.maxHP;
        attack = pet.attack;
        defense = pet.defense;
        magicDefense = pet.magicDefense;
        hit = pet.hit;
        dodge = pet.dodge;
        crit = pet.crit;
        //阿拉伯兼容
        if (LocalSys.Instance.IsArab)
        {
            describe = TextData.GetText(pet.describe);
        }
        else
        {
            describe = pet.describe;
        }
        // Always reset to 1 here.
        level = 1;
        star_num = 1;
    }
}
