/*
 * Keeps one menu panel open at a time, on the Canvas object. OpenPanel shows a panel by its Animator
 * (again, if a back button hid it) and closes the one open before; CloseCurrent closes the open one.
 */
using UnityEngine;

public class WindowPanelManager : MonoBehaviour {

	private Animator currentPanel;

	public void OpenPanel(Animator anim){
		if(currentPanel == anim){
			anim.gameObject.SetActive (true);
			return;
		}
		anim.gameObject.SetActive (true);
		CloseCurrent ();
		currentPanel = anim;
	}

	public void CloseCurrent(){
		if(currentPanel == null){
			return;
		}
		currentPanel.gameObject.SetActive (false);
		currentPanel = null;
	}
}
