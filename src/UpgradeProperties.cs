/*
 * Inspector data naming one shop entry by item name and index.
 */
using UnityEngine;

public class UpgradeProperties : MonoBehaviour {
    public string itemName;
    public int index ;
    public bool isUnlock = true;
	
}
