using UnityEngine;
using System.Collections.Generic;

/// <summary>
///determines mission progress
/// </summary>
public class MissionLevelProperties : MonoBehaviour
{
    /// <summary>
    /// name for accessing player pref
    /// </summary>
    private const string MISSION_NAME = "Mission_";

     /// <summary>
     /// no of missions
     /// </summary>
    private const int NO_MISSIONS = 1;

    /// <summary>
    /// no of levels in each missions
    /// </summary>
    public const int NO_STAGES = 9;

    /// <summary>
    /// returns lock status of levels in two dimensional array format
    /// </summary>
    private List<List<bool>> missionsList;

    /// <summary>
    /// return lock status of levels in two dimensional array format for each missions when changing scene
    /// </summary>
    private void Awake()
    {
        missionsList = new List<List<bool>>();
        for (int i = 1; i <= NO_MISSIONS; i++)//for missions
        {
            List<bool> tempList = new List<bool>();
            for (int j = 1; j <= NO_STAGES; j++)//for stages
            {
                if (j == 1)//to make first level always playable
                {
                    tempList.Add(PlayerPrefs.GetInt(MISSION_NAME + i + "_" + j, 0) == 0 ? true : true);
                }
                else
                {
                    tempList.Add(PlayerPrefs.GetInt(MISSION_NAME + i + "_" + j, 0) == 0 ?  false : true);
                }
            }
            
            missionsList.Add(tempList);
        }
        
    }

    /// <summary>
    /// gets player lock status of level
    /// </summary>
    /// <param name="missionIndex"></param>
    /// <param name="stageIndex"></param>
    public bool getStageStatus(int missionIndex, int stageIndex)
    {
        List<bool> temp = missionsList[missionIndex -1];
        return temp[stageIndex-1];
    }

    /// <summary>
    /// sets player lock status of level
    /// </summary>
    /// <param name="missionIndex"></param>
    /// <param name="stageIndex"></param>
    public void setStageStatus(int missionIndex, int stageIndex, bool isUnlock)
    {
        List<bool> temp = missionsList[missionIndex - 1];
        temp[stageIndex-1] = isUnlock;
        PlayerPrefs.SetInt(MISSION_NAME + missionIndex + "_" + stageIndex, isUnlock ? 1 : 0);
    }
}
