using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// this script handles all the pooled objects that needs to be spawned in scene
/// </summary>
public class AdvPoolingSystem : MonoBehaviour
{
    /// <summary>
    /// information regarding each pooled objects like their minimum amount that you want to be available in pool etc..
    /// </summary>
    [System.Serializable]
    public class PoolingItems
    {
		/// <summary>
		/// pooling item prefab.
		/// </summary>
		public GameObject prefab;
		/// <summary>
		/// The pooling item's parent.
		/// </summary>
		public GameObject parent;
		/// <summary>
		/// The amount of PoolingItems.
		/// </summary>
		public int amount;
		/// <summary>
		/// The minimum amount of PoolingItems.
		/// </summary>
		public int minAmount;
		/// <summary>
		/// Determines whether the minimum amount of PoolingItems is maintained.
		/// </summary>
		public bool isMinMaintained;
		/// <summary>
		/// Determines whether the PoolingItems expande.
		/// </summary>
		public bool poolExpand;
    }

	/// <summary>
	/// The instance.
	/// </summary>
	public static AdvPoolingSystem instance;
	/// <summary>
	/// PoolingItems.
	/// </summary>
    public PoolingItems[] poolingItems;
    /// <summary>
    /// Gets or sets the pooled items.
    /// </summary>
    /// <value>The pooled items.</value>
	private List<GameObject>[] pooledItems;
	/// <summary>
	/// The default pool amount.
	/// </summary>
    public int defaultPoolAmount = 10;
	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake()
	{
		if( instance == null )
		{
			instance = this;
		}
		else
		{
			Object.Destroy(this.gameObject);
		}
    }

	// Use this for initialization
	void Start()
	{
        pooledItems = new List<GameObject>[poolingItems.Length];

        for (int prefabCount = 0; prefabCount < poolingItems.Length; prefabCount++)
		{
            pooledItems[prefabCount] = new List<GameObject>();

            int initialAmount = 0;
			if (poolingItems[prefabCount].amount > 0)
            {
				initialAmount=poolingItems[prefabCount].amount;
            }
            else if (poolingItems[prefabCount].amount == 0)
            {
                initialAmount = defaultPoolAmount;
            }
			else
            {
                initialAmount = 0;
            }

			for( int j = 0 ; j < initialAmount ; j++ )
			{
				GameObject temp = Instantiate(poolingItems[prefabCount].prefab) as GameObject;
				temp.name = poolingItems[prefabCount].prefab.name;
                AddPoolObject(temp);
			}
		}
	}

	/// <summary>
	/// Adds the pool object.
	/// </summary>
	/// <param name="obj">Object.</param>
	public bool AddPoolObject(GameObject obj)
	{
		for( int prefabCount = 0 ; prefabCount < poolingItems.Length ; prefabCount++ )
		{
            if (obj.name == poolingItems[prefabCount].prefab.name)
			{
				obj.SetActive(false);
				instializeParent(obj,prefabCount);

				obj.transform.position = Vector3.zero;
                obj.transform.rotation = Quaternion.identity;

                pooledItems[prefabCount].Add(obj);
                return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Determines if received type of gameObject is pooled or not.
	/// </summary>
	/// <returns><c>GameObject</c> if is gameObject type is pooled; otherwise, <c>null</c>.</returns>
    /// <param name="objectType">Object type.</param>
    public GameObject GetPoolObject(GameObject objectType)
	{
		for( int prefabCount = 0 ; prefabCount < poolingItems.Length ; prefabCount++ )
		{
            if (poolingItems[prefabCount].prefab.name == objectType.name)
			{
                if (pooledItems[prefabCount].Count > 0)
                {
                    GameObject temp = pooledItems[prefabCount][0]; pooledItems[prefabCount].RemoveAt(0);

                    if (poolingItems[prefabCount].isMinMaintained && pooledItems[prefabCount].Count < poolingItems[prefabCount].minAmount)
                    {
                        StartCoroutine("MaintainMinPreFab", prefabCount);
                    }
                    return temp;
                }
                else if (poolingItems[prefabCount].poolExpand)
                {
                    GameObject temp = Instantiate(poolingItems[prefabCount].prefab) as GameObject;
                    temp.name = poolingItems[prefabCount].prefab.name;
                    poolingItems[prefabCount].amount++;

                    instializeParent(temp, prefabCount);

                    return temp;
                }
            
				break;
            }
		}
		return null;
	}

    /// <summary>
    /// Instializes the parent.
    /// </summary>
    /// <param name="temp">Temp.</param>
    /// <param name="i">The index.</param>
	private void instializeParent(GameObject temp, int i)
	{
		if (poolingItems[i].parent)
		{
			temp.transform.parent = poolingItems[i].parent.transform;
        }
        else
        {
            temp.transform.parent = transform;
        }
    }

	/// <summary>
	/// Instializes the given itemType.
	/// </summary>
	/// <returns>The instialize.</returns>
	/// <param name="itemType">Item type.</param>
    public GameObject instialize(GameObject itemType)
	{
        GameObject temp = GetPoolObject(itemType);

		if( temp != null )
		{
			temp.SetActive (true);
		}

        return temp;
	}

    /// <summary>
    /// Instializes the given itemType.
    /// </summary>
    /// <returns>The instialize.</returns>
    /// <param name="itemType">Item type.</param>
    /// <param name="itemPosition">Item position.</param>
    /// <param name="itemRotation">Item rotation.</param>
    public GameObject instialize (GameObject itemType, Vector3 itemPosition, Quaternion itemRotation)
    {
        GameObject temp = GetPoolObject(itemType);

		if( temp != null )
		{
			temp.transform.position = itemPosition;
			temp.transform.rotation = itemRotation;

			temp.SetActive(true);
        }

        return temp;
    }

	/// <summary>
	/// Maintains the minimum amount prefabs.
	/// </summary>
	/// <returns>The pre fab.</returns>
	/// <param name="no">No.</param>
    IEnumerator MaintainMinPreFab(int no)
    {
        int numberOfTimes;

        numberOfTimes = pooledItems[no].Count < poolingItems[no].minAmount ? poolingItems[no].minAmount - pooledItems[no].Count : 0;

        for (int i = 0 ; i < numberOfTimes ; i++ )
        {
            GameObject temp = Instantiate(poolingItems[no].prefab) as GameObject;
            temp.name = poolingItems[no].prefab.name;
            poolingItems[no].amount++;

			temp.SetActive(false);
				
			instializeParent(temp,no);

			temp.transform.position = Vector3.zero;
			temp.transform.rotation = Quaternion.identity;

			pooledItems[no].Add(temp);
        }
        yield return null;
    }

    /// <summary>
    /// Destroy the specified addingItem.
    /// </summary>
    /// <returns><c>true</c>, if destroy was possible, <c>false</c> otherwise.</returns>
    /// <param name="addingItem">Adding item.</param>
    public bool Destroy(GameObject addingItem)
    {
        return AddPoolObject(addingItem);
    }

}
