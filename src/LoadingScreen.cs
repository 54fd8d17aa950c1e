using UnityEngine;

/// <summary>
/// Draws a full screen image and a spinning texture while a level is loading.
/// </summary>
public class LoadingScreen : MonoBehaviour {
	public Vector2 size = new Vector2(128, 128); // Size of the center
	public Vector2 pos = new Vector2(0, 0); // Position of object
	public Rect rect;
	public Vector2 pivot;
    public static bool loading_on;
    public Texture2D Loading_Screen;
	
	//Gear
	public Texture2D texture;
	public float angle;// The current angle to rotate the texture
	public GameObject targetObj ; // The object to rotate towards
	public Vector2 screenPos;
	public Vector2 offset;
	public float Rads;
	
	public void OnGUI () {
		if (loading_on) {
			// A more negative depth draws on top, so the loading image covers other OnGUI scripts.
			GUI.depth = -1000;
            GUI.Box(new Rect(0, 0, 1024, 768), Loading_Screen);
			// Store the current Matrix
			Matrix4x4 svMat = GUI.matrix;
			
			// Rotation is applied to GUI.matrix, which is saved before and restored after so later
			// GUI calls are not rotated.
			GUIUtility.RotateAroundPivot(angle,pivot); // Rotate the GUI
			
			GUI.DrawTexture(rect,texture); // The texture
			
			// Restore the matrix
			GUI.matrix = svMat;
		}
			
		// The flag is read above before it is refreshed here, so the screen appears and disappears
		// one GUI event late.
		if (!Application.isLoadingLevel) {
			loading_on = false;
		}
		
        if (Application.isLoadingLevel) { 
	    loading_on = true;
        }	
	}
	
	public void Start () {
		UpdateSettings();
		
	}
	
	public void FixedUpdate () {
		// Needs a main camera and targetObj set, or this throws every physics step.
		screenPos = Camera.main.WorldToScreenPoint(targetObj.transform.position);
		screenPos.y = Screen.height - screenPos.y;
		offset = screenPos - pos;
		// Rads is computed but nothing shown reads it; the gear turns by angle alone.
		Rads = Mathf.Atan2(offset.y, offset.x);
		Rads = Rads - Mathf.PI/2;
		// 100 degrees per second, so a full turn takes 3.6 seconds.
		angle += 100 * Time.deltaTime;
	}
	
public void UpdateSettings () {
		pos = new Vector2(transform.localPosition.x, transform.localPosition.y) ;
		// Centres the rect on pos; with the default 128 by 128 size and pos (0,0) it spans -64 to
		// 64.
		rect = new Rect(pos.x - (size.x * 0.5f) , pos.y - (size.y * 0.5f) , size.x , size.y);
		pivot = new Vector2(rect.xMin + rect.width * 0.5f, rect.yMin + rect.height * 0.5f);
	}	
}
