/*
 * Shows achievements from the ProtobufMsg table, using GameData.achieveList as each entry's state.
 * State 0 is in progress, 1 is claimable and 2 is claimed. UpdateAchieveItems builds one row per
 * achievement the first time, then refills rows in three passes so claimable entries come first,
 * then in-progress, then claimed. GetProgress and GetProgressString compute the same
 * current/target pair per lock type. UpdateAchieveCanGet promotes finished entries to claimable,
 * and AchieveOnClick claims them and redraws.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Achievement list screen; diamondsGot totals diamonds claimed while open, shown as one tip on
/// close.
/// </summary>
public class UIAchievement : UIBase
{
    public GameObject achieveItem;
    public Transform grid;
    /// <summary>
    /// Reset on every Open, so the close tip covers only diamonds claimed since the screen was last
    /// opened.
    /// </summary>
    int diamondsGot;
    public override void Open()
    {
        diamondsGot = 0;
        UpdateAchieveItems();
    }

    public void Close()
    {
        // Nothing is shown when no achievement was claimed during this visit.
        if (diamondsGot > 0)
        {
            UIRoot.Instance.uiMoney2.Tip(diamondsGot.GetLongString(), null);
        }
        UIRoot.Instance.Close(this);
    }
    public void UpdateAchieveItems()
    {
        var achieveList = ProtobufMsg.Instance.achieve;
        var list = GameData.Instance.achieveList;
        // Rows are created only while the grid is empty; later calls reuse them, so the grid is
        // expected to hold one child per achievement.
        if (grid.childCount == 0)
        {
            for (int i = 0; i < achieveList.Items.Count; i++)
            {
                GameObject go = GameObject.Instantiate(achieveItem);
                go.transform.SetParent(grid);
                go.transform.localScale = Vector3.one;
                go.SetActive(true);
            }
        }

        // Every reused row is first reset to a neutral state, because the same row may have shown
        // a different state last time.
        for (int i = 0; i < grid.childCount; i++)
        {
            AchieveItem achieveItem = grid.GetChild(i).GetComponent<AchieveItem>();
            achieveItem.finish.SetActive(false);
            achieveItem.get.gameObject.SetActive(false);
            achieveItem.get.GetComponent<Image>().enabled = true;
            achieveItem.get.GetComponent<Button>().enabled = true;
        }

        // k is the next row to fill and is shared by all three passes, which sorts rows by state
        // while achieveId still records each achievement's index. Example: states [0,1,2] put
        // achievement 1 in row 0, achievement 0 in row 1 and achievement 2 in row 2.
        int k = 0;

        for (int i = 0; i < grid.childCount; i++)
        {
            // First pass: claimable entries hide progress and reward and show the get button.
            if(list[i]==1)
            {
                AchieveItem achieveItem = grid.GetChild(k).GetComponent<AchieveItem>();
                achieveItem.progress.transform.parent.gameObject.SetActive(false);
                achieveItem.diamond.transform.parent.parent.gameObject.SetActive(false);
                achieveItem.get.gameObject.SetActive(true);
                achieveItem.diamond.text = achieveList.Items[i].Diamonds.ToString();

                achieveItem.tittle.text = LanguageMgr.Instance.GetById(achieveList.Items[i].Name);
                achieveItem.tittleDes.text = GetLockDesc(i);
                achieveItem.icon.sprite = Resources.Load<Sprite>("UI/achievement/" + achieveList.Items[i].Icon);
                achieveItem.achieveId = i;
                k++;
            }
        }

        for (int i = 0; i < grid.childCount; i++)
        {
            // Second pass: in-progress entries keep the get button visible but with its image and
            // button disabled, and show progress and reward.
            if (list[i] == 0)
            {
                AchieveItem achieveItem = grid.GetChild(k).GetComponent<AchieveItem>();
                achieveItem.finish.SetActive(false);
                achieveItem.progress.transform.parent.gameObject.SetActive(true);
                achieveItem.diamond.transform.parent.parent.gameObject.SetActive(true);
                achieveItem.get.GetComponent<Image>().enabled = false;
                achieveItem.get.GetComponent<Button>().enabled = false;
                achieveItem.tittle.text = LanguageMgr.Instance.GetById(achieveList.Items[i].Name);
                achieveItem.tittleDes.text = GetLockDesc(i);
                achieveItem.icon.sprite = Resources.Load<Sprite>("UI/achievement/" + achieveList.Items[i].Icon);
                achieveItem.progress.fillAmount = GetProgress(i);
                achieveItem.progressText.text = GetProgressString(i);
                achieveItem.diamond.text = achieveList.Items[i].Diamonds.ToString();
                achieveItem.achieveId = i;
                k++;
            }
        }
        for (int i = 0; i < grid.childCount; i++)
        {
            // Third pass: claimed entries show only the finish marker.
            if (list[i] == 2)
            {
                AchieveItem achieveItem = grid.GetChild(k).GetComponent<AchieveItem>();
                achieveItem.finish.SetActive(true);
                achieveItem.progress.transform.parent.gameObject.SetActive(false);
                achieveItem.diamond.transform.parent.parent.gameObject.SetActive(false);
                achieveItem.get.gameObject.SetActive(false);

                achieveItem.tittle.text = LanguageMgr.Instance.GetById(achieveList.Items[i].Name);
                achieveItem.tittleDes.text = GetLockDesc(i);
                achieveItem.icon.sprite = Resources.Load<Sprite>("UI/achievement/" + achieveList.Items[i].Icon);
                achieveItem.achieveId = i;
                k++;
            }
        }
    }

    /// <summary>
    /// Builds the description by putting the achievement's Parameter into the localized text at
    /// each '_'.
    /// </summary>
    public string GetLockDesc(int id)
    {
        string desParam = ProtobufMsg.Instance.achieve.Items[id].Parameter;
        string desText = LanguageMgr.Instance.GetById(ProtobufMsg.Instance.achieve.Items[id].Desc);
        // Multi-value parameter: text and parameter parts are interleaved, and the text is
        // expected to have one more part than the parameter. Example: text "Build _ houses to
        // level _" with parameter "3_5" gives "Build 3 houses to level 5".
        if (desParam.Contains("_"))
        {
            var paramParts = desParam.Split('_');
            var textParts = desText.Split('_');
            string desNew = string.Empty;
            for (int m = 0; m < paramParts.Length; m++)
            {
                desNew += textParts[m] + paramParts[m];
            }
            desNew += textParts[textParts.Length - 1];
            return desNew;
        }
        else
        {
            // Single value: only the part before '.' is used, so "1500.0" becomes 1500, formatted
            // by GetLongString and put in place of every '_'.
            string integerPart = desParam.Split('.')[0];
            desText = desText.Replace("_", System.Convert.ToInt64(integerPart).GetLongString());
            return desText;
        }
    }

    public float GetProgress(int achieveId)
    {
        var achieveList = ProtobufMsg.Instance.achieve;
        // Locking selects where the current value comes from; types other than 1 to 7 leave
        // current at 0.
        var type = achieveList.Items[achieveId].Locking;
        long current = 0;
        long amount = 0;
        // For type 2 the parameter is "count_level", and the target is the count.
        if (type == 2)
        {
            amount = achieveList.Items[achieveId].Parameter.GetLong('_')[0];
        }
        else
        {
            amount = System.Convert.ToInt64(achieveList.Items[achieveId].Parameter.Split('.')[0]);
        }
        if (type == 1)
        {
            current = GameData.Instance.buildingsBuild.Count;
        }
        else if (type == 2)
        {
            int[] param = achieveList.Items[achieveId].Parameter.GetInts('_');
            foreach (var item in PlanMgr.Instance.groundType.Values)
            {
                for (int i = 0; i < item.Count; i++)
                {
                    // Counts buildings on every ground list whose buildingLevel + 1 reaches the
                    // level in the parameter. Example: with "3_5", buildings with buildingLevel 4
                    // or more count toward 3.
                    if (item[i].buildingLevel + 1 >= param[1])
                    {
                        current++;
                    }
                }
            }
        }
        else if (type == 3)
        {
            current = GameData.Instance.GetMoneyReally(MoneyType.Gold);
        }
        else if (type == 4)
        {
            current = GameData.Instance.GetMoneyReally(MoneyType.Diamond);
        }
        else if (type == 5)
        {
            current = GameData.Instance.logindays;
        }
        else if (type == 6)
        {
            current = GameData.Instance.GetMoney(MoneyType.Smile);
        }
        else if (type == 7)
        {
            current = GameData.Instance.level + 1;
        }
        // Float division does not throw when amount is 0. The result can exceed 1, which
        // UpdateAchieveCanGet treats as finished, and Image.fillAmount clamps it for display.
        float progress = (current * 1.0f) / amount;
        return progress;
    }

    public string GetProgressString(int achieveId)
    {
        var achieveList = ProtobufMsg.Instance.achieve;
        // Uses the same type rules as GetProgress, so the text and the bar agree.
        var type = achieveList.Items[achieveId].Locking;
        long current = 0;
        long amount = 0;
        if (type == 2)
        {
            amount = achieveList.Items[achieveId].Parameter.GetInts('_')[0];
        }
        else
        {
            amount = System.Convert.ToInt64(achieveList.Items[achieveId].Parameter.Split('.')[0]);
        }
        if (type == 1)
        {
            current = GameData.Instance.buildingsBuild.Count;
        }
        else if (type == 2)
        {
            int[] param = achieveList.Items[achieveId].Parameter.GetInts('_');
            foreach (var item in PlanMgr.Instance.groundType.Values)
            {
                for (int i = 0; i < item.Count; i++)
                {
                    if (item[i].buildingLevel + 1 >= param[1])
                    {
                        current++;
                    }
                }
            }
        }
        else if (type == 3)
        {
            current = GameData.Instance.GetMoneyReally(MoneyType.Gold);
        }
        else if (type == 4)
        {
            current = GameData.Instance.GetMoneyReally(MoneyType.Diamond);
        }
        else if (type == 5)
        {
            current = GameData.Instance.logindays;
        }
        else if (type == 6)
        {
            current = GameData.Instance.GetMoney(MoneyType.Smile);
        }
        else if (type == 7)
        {
            current = GameData.Instance.level + 1;
        }
        // Not clamped, so a target of 3 with 5 built shows "5/3".
        return current + "/" + amount;
    }

    /// <summary>
    /// Promotes in-progress achievements that reached their target to claimable, shows a tip and
    /// sends an analytics event; the red dot shows while any achievement is claimable.
    /// </summary>
    public void UpdateAchieveCanGet()
    {
        var achieveList = ProtobufMsg.Instance.achieve;
        bool isFind = false;
        for (int i = 0; i < achieveList.Items.Count; i++)
        {
            // Already-claimable entries also keep the red dot on, even though they are skipped
            // below.
            if(GameData.Instance.achieveList[i]==1)
            {
                isFind = true;
            }

            if (GameData.Instance.achieveList[i] != 0)
            {
                continue;
            }
            if (GetProgress(i) < 1)
            {
                continue;
            }
            // The state goes from 0 to 1, so each achievement is announced at most once.
            GameData.Instance.SaveAchieve(i, 1);
            isFind = true;
            UIRoot.Instance.uiTip.Tip( GetLockDesc(i));

            // Doubled braces are literal braces in string.Format. Achievement 3 at level index 4
            // gives {"type":3,"user_coin":<gold>,"user_level":5,"user_map":0}.
            var json = string.Format("{{\"type\":{0},\"user_coin\":{1},\"user_level\":{2},\"user_map\":{3}}}", i.ToString(),GameData.Instance.GetMoney(MoneyType.Gold), GameData.Instance.level+1,0);
            UnityCall.Instance.sendEvent("achieved", json);
        }
        UIRoot.Instance.uiMain.UpdateAchieveRed(isFind);
    }

    public void AchieveOnClick(GameObject o)
    {
        var achieveList = ProtobufMsg.Instance.achieve;
        AchieveItem item = o.GetComponent<AchieveItem>();
        // Only claimable entries pay out; clicks on in-progress or claimed rows do nothing.
        if(GameData.Instance.achieveList[item.achieveId]==1)
        {
            // Diamonds are added without saving here; the achievement save that follows persists
            // them together with the claim.
            GameData.Instance.MoneyNotSave(MoneyType.Diamond, achieveList.Items[item.achieveId].Diamonds);
            GameData.Instance.SaveAchieve(item.achieveId, 2);
            diamondsGot += achieveList.Items[item.achieveId].Diamonds;
            // Redrawing moves the claimed row into the last group.
            UpdateAchieveItems();
        }
    }
}
