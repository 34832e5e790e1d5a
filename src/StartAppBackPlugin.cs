/*
 * Quits the app when Escape (the Android back key) is released and the StartApp plugin does not
 * handle the back press.
 */
using UnityEngine;

public class StartAppBackPlugin : MonoBehaviour{

    void Start()
    {
        StartApp.StartAppWrapper.loadAd();
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape) && !StartApp.StartAppWrapper.onBackPressed(gameObject.name))
        {
            exit();
        }
    }

    void exit()
    {
        Application.Quit();
    }
}
