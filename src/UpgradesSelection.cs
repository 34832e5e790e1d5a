/*
 * Holds the upgrade items set up in the inspector: each is a name with a list of variants, and
 * each variant has a cost, a GameObject and an unlock flag. Each item also records the index of
 * its chosen variant. Awake restores unlock flags and choices from PlayerPrefs keys built from the
 * item name and list positions. The query and update methods find an item by name, then index its
 * variant list with the UpgradeProperties index. setSelectItem and BuyItem write their changes
 * straight to PlayerPrefs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UpgradesSelection : MonoBehaviour
{
      
    [Serializable]
    public class ItemsList
    {
        public string itemName;
        [HideInInspector]
        public int selectedItemNo;
        [Serializable]
        public class ItemChar
        {
            public int cost;
            public GameObject item;
            [HideInInspector]
            public bool isUnlock = false;
        }
        public List<ItemChar> itemCharList;
    }

    public List<ItemsList> itemList;
    void Awake()
    {
       
        StartDeclaring();
    }
	
	// Update is called once per frame
	void Update () {
	
	}
	void StartDeclaring()
	{
        // Keys are name_itemIndex_variantIndex for unlock state and name_no_itemIndex for the
        // choice, so reordering itemList changes which saved values apply.
        for (int i = 0; i < itemList.Count; i++)
        {
            string tempPlayerPrefString = itemList[i].itemName;
            for (int j = 0; j < itemList[i].itemCharList.Count; j++)
            {
                ItemsList.ItemChar tempChar = itemList[i].itemCharList[j];

                // The first variant of every item ends up unlocked whatever is stored, since both
                // branches of the conditional give true.
                if (j == 0)
                {
                    tempChar.isUnlock = (PlayerPrefs.GetInt(tempPlayerPrefString + "_" + i + "_" + j, 0) == 0) ? true : true;
                }
                else
                {
                    // Later variants are unlocked only when a nonzero value is stored.
                    tempChar.isUnlock = (PlayerPrefs.GetInt(tempPlayerPrefString + "_" + i + "_" + j, 0) == 0) ? false : true;
                }
               
            }
            // Defaults to variant 0 when nothing has been saved.
            itemList[i].selectedItemNo = PlayerPrefs.GetInt(tempPlayerPrefString + "_no_" + i, 0);
        }
		
	}
	public bool getUnlockStatus (UpgradeProperties pro)
	{
		string name = pro.itemName;
		int i = pro.index;
		// The first item with a matching name wins; an index past the variant list throws, and an
		// unknown name returns false.
		for(int j=0;j<itemList.Count;j++)
		{
		    string tempName = itemList[j].itemName;
			if(tempName == name)
			{
				return itemList[j].itemCharList[i].isUnlock;
			}
		}
		return false;
	}
	public int getSelectedItemIndex(string itemName)
	{
		for(int j=0;j<itemList.Count;j++)
		{
		    string tempName = itemList[j].itemName;
			if(tempName == itemName)
			{
				return itemList[j].selectedItemNo;
			}
		}
		// Returns 0 for an unknown name, the same as a saved choice of the first variant.
		return 0;
	}
	public void setSelectItem(UpgradeProperties pro)
	{
		string name = pro.itemName;
		int i = pro.index;

		for(int j=0;j<itemList.Count;j++)
		{
		    string tempName = itemList[j].itemName;
			if(tempName == name)
			{
				itemList[j].selectedItemNo = i;
				PlayerPrefs.SetInt (tempName+"_no_"+j, i);
				break;
			}
		}
		
	}
	public void BuyItem( UpgradeProperties pro)
	{

		string name = pro.itemName;
		int i = pro.index;
		bool isUnlock = pro.isUnlock;
		for(int j=0;j<itemList.Count;j++)
		{
		    string tempName = itemList[j].itemName;
			if(tempName == name)
			{
				itemList[j].itemCharList[i].isUnlock = isUnlock;
				// Stores 1 for unlocked and 0 otherwise, under the same key Awake reads.
				PlayerPrefs.SetInt(tempName + "_" + j + "_" + i, (!isUnlock) ? 0:1);
				break;
			}	
		}
	}
	public int GetItemCost (UpgradeProperties pro)
	{
		string name = pro.itemName;
		int i = pro.index;
		
		for(int j=0;j<itemList.Count;j++)
		{
		    string tempName= itemList[j].itemName;
			if(tempName == name)
			{
				return itemList[j].itemCharList[i].cost;
			}
		}
		// Unknown names return a cost of 0.
		return 0;
	}
	public GameObject getItem(UpgradeProperties pro)
	{
		string name = pro.itemName;
		int i = pro.index;
		
		for(int j=0;j<itemList.Count;j++)
		{
		    string tempName= itemList[j].itemName;
			if(tempName == name)
			{
				return itemList[j].itemCharList[i].item;
			
			}
		}
		// Returns null when no item has this name.
		return null;
	}
	
}
