/*
 * Looks up interface strings by code in English or Turkish. initComp stores the language id and
 * appends a fixed set of LangText entries, each holding a code and both translations, some with a
 * {0} slot for string formatting. getLangText scans for the first entry whose code matches and
 * returns its text for id 1 (English) or 2 (Turkish). initComp must run before lookups, or every
 * code comes back unchanged.
 */
using UnityEngine;
using System.Collections;

public class LangTexts {
    /// <summary>
    /// Language used until initComp sets another.
    /// </summary>
    static int ccvLangId = 1;
    static ArrayList arrLangTexts = new ArrayList();
    public static void initComp(int _LangId)
    {
        ccvLangId = _LangId;
        // Each call appends the entries again, but lookups stop at the first match, so repeats
        // don't change results.
        arrLangTexts.Add(new LangText("Mis-Left", "{0} Missiles Left, you can purchase from Market", "{0} Mermin kaldı, Marketten satın al"));
        arrLangTexts.Add(new LangText("Market_Info1", "Select an item for purchease", "Satın almak için bir eşya seçiniz"));
        arrLangTexts.Add(new LangText("Market_NotEno", "You dont have enought money", "Yeterli paranız yok"));
        arrLangTexts.Add(new LangText("Market_Success", "You purchased an Item", "Satın alma başarılı"));
        arrLangTexts.Add(new LangText("GOver_Hdr", "Game Over", "Oyun Bitti"));
        arrLangTexts.Add(new LangText("GOver_Won", "You Win!", "Sen Kazandın!"));
        arrLangTexts.Add(new LangText("GOver_Lost", "You Lost!", "Kaybettin!"));
        arrLangTexts.Add(new LangText("TTip_MisPur", "{0} Missiles have purchased", "{0} Mermi aldın"));
        arrLangTexts.Add(new LangText("TTip_MisEar", "{0} Missiles have earned", "{0} Mermi aldın"));
        arrLangTexts.Add(new LangText("TTip_Healt", "{0} Rapairs have gained", "{0} Tamirat kazandın"));
    }
    public static string getLangText(string _txCode)
    {
        for (int cc1 = 0; cc1 < arrLangTexts.Count; cc1++)
        {
            if ((arrLangTexts[cc1] as LangText).txCode == _txCode)
            {
                if (ccvLangId == 1)
                {
                    //english
                    return (arrLangTexts[cc1] as LangText).txEn;
                }
                if (ccvLangId == 2)
                {
                    //turkish
                    return (arrLangTexts[cc1] as LangText).txTr;
                }
            }
        }
        // Reached when no entry has this code or the language id is neither 1 nor 2; for example,
        // id 3 with "GOver_Hdr" returns "GOver_Hdr".
        return _txCode;
    }
}
public class LangText
{
    public string txCode;
    public string txEn;
    public string txTr;
    public LangText(string _txCode, string _txEn, string _txTr)
    {
        txCode = _txCode;
        txEn = _txEn;
        txTr = _txTr;
    }
}
