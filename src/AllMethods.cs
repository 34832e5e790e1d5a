using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// this Script handles all mainMenu methods and Level Loading
/// </summary>
public class AllMethods : MonoBehaviour
{
    /// <summary>
    /// loading bar
    /// </summary>
    public Slider loadingBar;
    /// <summary>
    /// loadingPanel
    /// </summary>
    public GameObject loadingPanel;

    /// <summary>
    /// name of the level
    /// </summary>
    private const string LEVEL_NAME = "Level_";
    /// <summary>
    /// asynchronous Operation that handles progress of level loading
    /// </summary>
    private AsyncOperation async = null;

    /// <summary>
    /// to call its method for panel opening
    /// </summary>
    private WindowPanelManager windowPanelManger;

    private void Awake()
    {
        windowPanelManger = GameObject.FindGameObjectWithTag("Canvas").GetComponent<WindowPanelManager>();
    }

    /// <summary>
    ///  used by exit button interval to run level with name = "Level_"+no + _ +subNo
    /// </summary>
    public void LoadLevel(UnLockStage unLockStage)
    {
        if (windowPanelManger && loadingPanel.GetComponent<Animator>())
        {
            windowPanelManger.OpenPanel(loadingPanel.GetComponent<Animator>());
        }
        else
        {
            loadingPanel.SetActive(true);
        }
        Time.timeScale = 1f;
        StartCoroutine(LoadLevelWithBar(unLockStage));
    }

    /// <summary>
    /// coroutine for changing level in backgroud
    /// </summary>
    IEnumerator LoadLevelWithBar(UnLockStage unLockStage)
    {
        //Begin to load the Scene you specify
        async = SceneManager.LoadSceneAsync(LEVEL_NAME + unLockStage.missionIndex + "_" + unLockStage.stageIndex);
        //When the load is still in progress, output the progress bar
        while (async.isDone == false)
        {
            //Output the current progress
            loadingBar.value = async.progress;

            yield return null;
        }

    }

    /// <summary>
    /// to deactive gameobjects #set in interval for setting back forward  buttons
    /// </summary>
    public void setDeactiveGameObject(GameObject panel)
    {
        panel.SetActive(false);
    }

    /// <summary>
    /// Quit interval
    /// </summary>
    public void Quit()
    {
        Application.Quit();
    }
}
