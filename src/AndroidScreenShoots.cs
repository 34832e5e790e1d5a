using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// handles android Screen Shoot
/// </summary>
public class AndroidScreenShoots : MonoBehaviour
{
    /// <summary>
    /// initialsie screen shoot
    /// </summary>
    public void ScreenShot()
    {
        StartCoroutine("TakeScreenShot");
    }

    /// <summary>
    /// Coroutine that handles the saving the screenShoot 
    /// </summary>
    IEnumerator TakeScreenShot()
    {
        yield return new WaitForEndOfFrame();
        string fileTime = DateTime.Now.ToFileTime().ToString();
        Application.CaptureScreenshot(fileTime + ".png");
    }
}
