/*
 * Redraws the upgrade shop buttons from the UpgradesSelection state whenever the panel is enabled
 * and after every buy or select click. Each entry in buttonParentList carries an UpgradeProperties
 * and three children in a fixed order: a buy button at 0 whose first child is the cost Text, a
 * select button at 1 and a selected marker at 2. Locked items show the buy button, which is made
 * non-interactable when the score is below the cost. Unlocked items show select, or selected when
 * their index is the stored choice for that item name.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class UpGradeArrangment : MonoBehaviour {
    public List<GameObject> buttonParentList;
    UpgradesSelection upgradesSelection;
    AllProperties allProperties;
    ScoreLevelSetting scoreLevelSetting;
    void Awake()
    {
        // All three components are expected on the object tagged Temp and are looked up in Awake,
        // before OnEnable runs its first refresh.
        upgradesSelection = GameObject.FindGameObjectWithTag("Temp").GetComponent<UpgradesSelection>();
        allProperties = GameObject.FindGameObjectWithTag("Temp").GetComponent<AllProperties>();
        scoreLevelSetting = GameObject.FindGameObjectWithTag("Temp").GetComponent<ScoreLevelSetting>();
    }

    public void OnEnable()
    {
        RefreshProcess();
    }
    void RefreshProcess()
    {
        for (int i = 0; i < buttonParentList.Count; i++)
        {
            UpgradeProperties up = buttonParentList[i].GetComponent<UpgradeProperties>();
            // Hides every child first, so only the one state chosen below ends up visible.
            DeActivateAllChildObj(buttonParentList[i]);
            if (upgradesSelection.getUnlockStatus(up))
            {
                // Only one index per item name shows as selected; every other unlocked entry shows
                // the select button.
                if (upgradesSelection.getSelectedItemIndex(up.itemName) == up.index)
                {
                    ActivateSelectedButton(buttonParentList[i]);
                }
                else
                {
                    ActivateSelectButton(buttonParentList[i]);
                }
            }
            else
            {
                ActivateBuyButton(buttonParentList[i], upgradesSelection.GetItemCost(up));
            }
        }
    }

    void DeActivateAllChildObj(GameObject obj)
    {
        for (int i = 0; i < obj.transform.childCount; i++)
        {
            obj.transform.GetChild(i).gameObject.SetActive(false);
        }
    }


    void ActivateBuyButton(GameObject obj, int cost)//index 0
    {
        obj.transform.GetChild(0).gameObject.SetActive(true);
        Text amount = obj.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.GetComponent<Text>();
        amount.text = cost.ToString();
        // Disabling the button keeps unaffordable items from being clicked, and onClickBuyButton
        // checks the score again before buying.
        if (allProperties.getScore() < cost)
        {
            Button tempBut = obj.transform.GetChild(0).gameObject.GetComponent<Button>();
            tempBut.interactable = false;
        }
        else
        {
            Button tempBut = obj.transform.GetChild(0).gameObject.GetComponent<Button>();
            tempBut.interactable = true;
        }
        // Activate buy button
        //Deactivate select button and selected button
        obj.transform.GetChild(1).gameObject.SetActive(false);
        obj.transform.GetChild(2).gameObject.SetActive(false);
    }
    void ActivateSelectButton(GameObject obj)
    {
        // Activate select button
        //Deactivate buy button and selected button 
        obj.transform.GetChild(0).gameObject.SetActive(false);
        obj.transform.GetChild(1).gameObject.SetActive(true);
        obj.transform.GetChild(2).gameObject.SetActive(false);
    }
    void ActivateSelectedButton(GameObject obj)
    {
        // Activate selected button
        //Deactivate buy button and selecy button
        obj.transform.GetChild(0).gameObject.SetActive(false);
        obj.transform.GetChild(1).gameObject.SetActive(false);
        obj.transform.GetChild(2).gameObject.SetActive(true);
    }
    //Button Functions
    public void onClickBuyButton(UpgradeProperties pro)
    {
       
            if (allProperties.getScore() >= upgradesSelection.GetItemCost(pro))
            {
                // The score drops by the cost before the item is unlocked; for example, 500 with a
                // cost of 200 leaves 300.
                allProperties.setScore(allProperties.getScore() - upgradesSelection.GetItemCost(pro));
                // Unlocks using pro.isUnlock, which defaults to true in UpgradeProperties.
                upgradesSelection.BuyItem(pro);
                RefreshProcess();
                // Updates the score display after the deduction.
                scoreLevelSetting.refreshScoreAndLifes();
            }
            else
            {
                Debug.Log("not enoguh money");
            }
        
    }
    public void onClickSelectButton(UpgradeProperties pro)
    {
       
            // Does not check unlock status itself; only unlocked entries show this button.
            upgradesSelection.setSelectItem(pro);
            RefreshProcess();
        
    }
}
