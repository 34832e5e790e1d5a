/*
 * Stretches the object's local scale so it fills a screen whose aspect ratio differs from the
 * reference size, 800x1280 by default. The new value replaces the axis scale rather than
 * multiplying it.
 */
using UnityEngine;

public class ObjectScalling : MonoBehaviour {
	
	public bool isYaxis;
	public bool isXaxis=true;
	
	public Vector2 screenSize=new Vector2(800,1280);
	
	// Use this for initialization
	void Start () {
		Invoke("setSizing",0);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void setSizing(){
		
		float width=Screen.width;
		float height=Screen.height;
		
		if(isXaxis){
			float constWidth=screenSize.x/screenSize.y;
			float givenWidth= width/height;
			Vector3 temp=transform.localScale;			
			// Example: on a 1080x1920 screen the ratio 0.5625 against the reference 0.625 gives an
			// x scale of 0.9. The y branch gives 1.778/1.6, about 1.11.
			temp.x=givenWidth/constWidth;
			transform.localScale=temp;
		}
		if(isYaxis){
			float constheight=screenSize.y/screenSize.x;
			float givenheight= height/width;
			Vector3 temp=transform.localScale;			
			temp.y=givenheight/constheight;
			transform.localScale=temp;
		}
		
	}
	
}
