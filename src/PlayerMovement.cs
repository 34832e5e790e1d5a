/*
 * Moves the paddle sideways to follow the first touch, kept inside the camera's visible width. A
 * power-up can mirror the control by setting inverseVariable to -1. Input is ignored while the UI
 * controller reports pause.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour {

	public GameObject explosion;
	public float speed=0.5f;
	private Vector2 xLim;
	private UiController uiController;
	[HideInInspector]
	public int inverseVariable=1;
	private AdvPoolingSystem advPoolingSystem;

	void Awake(){
		// Mapping the screen corners at the near clip plane gives the visible world x range used
		// as clamp limits. It is computed once, so later changes to the screen size are not picked
		// up.
		Vector3 min=Camera.main.ScreenToWorldPoint(new Vector3(0,0,Camera.main.nearClipPlane));
		Vector3 max=Camera.main.ScreenToWorldPoint(new Vector3(Camera.main.pixelWidth,Camera.main.pixelHeight,Camera.main.nearClipPlane));
		xLim.x=min.x;
		xLim.y=max.x;
	}

	void Start(){
		uiController=GameObject.FindGameObjectWithTag("Canvas").GetComponent<UiController>();
		advPoolingSystem = GameObject.FindGameObjectWithTag("Polling").GetComponent<AdvPoolingSystem>();
		inverseVariable = 1;
	}

	void Update () {

		if(uiController.getPause()){
			return;
		}

		if(Input.touchCount>0){
			Vector3 temp = transform.position;
			temp.x = Camera.main.ScreenToWorldPoint(Input.touches[0].position).x;
			transform.position=Vector3.Lerp(transform.position,temp,Time.deltaTime*speed*16);
			// The assignment below replaces the Lerp result, so on each touched frame the paddle
			// ends at the clamped touch x. With inverseVariable -1, a touch at x 2 puts it at -2,
			// if that is within the limits.
			temp.x = temp.x * inverseVariable;
			transform.position=new Vector3(Mathf.Clamp(temp.x,xLim.x,xLim.y),temp.y,temp.z);
		}
	}

	public void DestroyPlayer(){
		if(explosion){Instantiate(explosion,transform.position,Quaternion.identity);}
		gameObject.SetActive(false);
	}

}
