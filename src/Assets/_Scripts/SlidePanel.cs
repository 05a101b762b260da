/*
 * Slides a UI panel between its scene position and a spot past one screen edge. Start records the
 * scene position as the shown position, moves the panel past the edges whose flags are set, and
 * records that as the hidden position. Enable and Disable set their flag and take one step, and
 * Update repeats whichever flag is set each frame until the panel is within 0.01 of its target,
 * when the flag clears.
 */
using UnityEngine;

public class SlidePanel : MonoBehaviour {

	private RectTransform panel;
	private Vector2 startPosition;
	/// <summary>
	/// Hidden, off-screen position; startPosition is the shown one.
	/// </summary>
	private Vector2 endPosition;
	private Vector2 rastojanie;
	private bool enabl, disab;
	public bool startEnable;
	public bool left,top, right, bottom;
	public float speed, damp;

	public void Start () {
		panel = (RectTransform) GetComponent(typeof(RectTransform));
		startPosition = panel.transform.position;
		if (left == true)  {
			Vector3 temp = panel.transform.position;
			temp.x = -panel.rect.width / 2;
			panel.transform.position = temp;
		}
		if (top == true) {
			Vector3 temp = panel.transform.position;
			temp.y = Screen.height + panel.rect.height /2;
			panel.transform.position = temp;
		}
		if (right == true) {
			Vector3 temp = panel.transform.position;
			temp.x = Screen.width + panel.rect.width /2;
			panel.transform.position = temp;
		}
		if (bottom == true) {
			Vector3 temp = panel.transform.position;
			temp.y = -panel.rect.height /2;
			panel.transform.position = temp;	
		}
		endPosition = panel.transform.position;
		// With startEnable the panel slides in on the first Update.
		if (startEnable == true) enabl = true;
	}
	
	public void Update () {
		if (enabl == true) Enable();
		if (disab == true) Disable();
	}
	
	public void Enable(){
		enabl = true;
		disab = false;
		if (top == true || bottom == true) {
			// The speed factor is the fraction of the travel still left times damp, capped at 1,
			// so the panel slows near its target; e.g. damp 4 with 10% left moves at speed*0.4.
			// Because the step shrinks towards zero, the 0.01 margins below are what let the flag
			// clear.
			rastojanie.y = ((panel.transform.position.y - startPosition.y)*damp)/(endPosition.y - startPosition.y);
			if (!(rastojanie.y <= 1)) rastojanie.y = 1;
			float y = Mathf.MoveTowards(panel.transform.position.y, startPosition.y, Time.deltaTime*(speed*rastojanie.y));
			Vector3 temp1 = panel.transform.position;
			temp1.y = y;
			panel.transform.position = temp1;
			// A top panel enters from above, so it has arrived once it is no more than 0.01 above
			// the shown position.
			if(!(panel.transform.position.y > startPosition.y+0.01f) && top == true) {enabl = false;}
			if(!(panel.transform.position.y < startPosition.y-0.01f) && bottom == true) {enabl = false;}
		}
		if (left == true || right == true) {
			rastojanie.x = ((panel.transform.position.x - startPosition.x)*damp)/(endPosition.x - startPosition.x);
			if (!(rastojanie.x <= 1)) rastojanie.x = 1;
			float x = Mathf.MoveTowards(panel.transform.position.x, startPosition.x, Time.deltaTime*(speed*rastojanie.x));
			Vector3 temp1 = panel.transform.position;
			temp1.x = x;
			panel.transform.position = temp1;
			if(!(panel.transform.position.x < startPosition.x-0.01f) && left == true) {enabl = false;}
			if(!(panel.transform.position.x > startPosition.x+0.01f) && right == true) {enabl = false;}
		}
	}
	
	public void Disable(){
		disab = true;
		enabl = false;
		if (top == true || bottom == true) {
			// Same easing as Enable but measured from the hidden position, so the panel leaves at
			// full speed and slows as it nears the hidden side.
			rastojanie.y = (((endPosition.y - panel.transform.position.y)*damp)/(endPosition.y - startPosition.y));
			if (!(rastojanie.y <= 1)) rastojanie.y = 1;
			float y = Mathf.MoveTowards(panel.transform.position.y, endPosition.y, Time.deltaTime*(speed*rastojanie.y));
			Vector3 temp1 = panel.transform.position;
			temp1.y = y;
			panel.transform.position = temp1;
			if(!(panel.transform.position.y < endPosition.y-0.01f) && top == true) disab = false;
			if(!(panel.transform.position.y > endPosition.y+0.01f) && bottom == true) disab = false;
		}
		if (left == true || right == true) {
			rastojanie.x = ((endPosition.x - panel.transform.position.x)*damp)/(endPosition.x - startPosition.x);
			if (!(rastojanie.x <= 1)) rastojanie.x = 1;
			float x = Mathf.MoveTowards(panel.transform.position.x, endPosition.x, Time.deltaTime*(speed*rastojanie.x));
			Vector3 temp1 = panel.transform.position;
			temp1.x = x;
			panel.transform.position = temp1;
			if(!(panel.transform.position.x > endPosition.x+0.01f) && left == true) disab = false;
			if(!(panel.transform.position.x < endPosition.x-0.01f) && right == true) disab = false;
		}
	}

	public void DisableBottom(){
		bottom = true;
		top = false;
		// Turns the panel into a bottom-sliding one whose hidden position is two screen heights
		// below the shown one.
		endPosition.y = startPosition.y - Screen.height*2;
		Disable();
	}

	public void EnableBottom(){
		// Moves the shown height to 84% of the screen before sliding there; e.g. a 1000-pixel-high
		// screen gives 840.
		startPosition.y = Screen.height * 0.84f;
		Enable();
	}
}
