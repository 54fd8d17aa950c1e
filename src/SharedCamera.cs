/*
 * Frames all Player- and InvisiblePlayer-tagged objects with one camera. Each LateUpdate gathers
 * both sets, moves Listener to their average and measures their largest pairwise distance, capped
 * at MaxDist. An orthographic camera follows the average on X, sizes its view to that spread and
 * eases its height toward it; a perspective camera pulls back along Z by the spread plus distance.
 * Mega and UnMega shift the cap by 20 and, for one second, let FixedUpdate grow or shrink
 * distance.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SharedCamera : MonoBehaviour {
	bool isOrthographic;
	public GameObject[] targets;
	public GameObject[] targets2;
	public float currentDistance;
	public float largestDistance;
	public float MaxDist = 15;
	public Camera theCamera;
	public float height = 5.0f;
	public object avgDistance;
	public float distance;
	public int speed = 1;
	public float offset;
	public Transform Listener;
	
	public Vector3 sum = new Vector3 (0,0,0);
	public Vector3 sum2 = new Vector3 (0,0,0);
	public Vector3 sum3 = new Vector3 (0,0,0);
	
	bool HasStarted;
	
	public bool IncreaseDist;
	public bool DecreaseDist;

	bool IsMega;

	public virtual IEnumerator  Start (){
		
		// Delays the first search by at least a frame; LateUpdate does nothing until HasStarted is
		// set.
		yield return new WaitForSeconds (0.000001f);
		
		targets = GameObject.FindGameObjectsWithTag("Player");
		
		targets2 = GameObject.FindGameObjectsWithTag("InvisiblePlayer");
		
		HasStarted = true;
		
		if( theCamera ) {
			isOrthographic = theCamera.orthographic;
		}
	}
	
	public virtual IEnumerator  Mega (){
		MaxDist += 20;
		IncreaseDist = true;
		
		yield return new WaitForSeconds (1);
		IncreaseDist = false;
	}
	
	public virtual IEnumerator  UnMega (){
		MaxDist -= 20;
		DecreaseDist = true;

		yield return new WaitForSeconds (1);
		DecreaseDist = false;
	}
	
	public virtual void OnGUI (){
	}

	public virtual void LateUpdate () {
		
		targets = GameObject.FindGameObjectsWithTag("Player");
		
		GameObject[] invisibleTargets = GameObject.FindGameObjectsWithTag("InvisiblePlayer");
		// Players come first, then invisible players; the combined array replaces targets, so the
		// averaging and returnLargestDifference both see the two sets.
		GameObject[] allTargets = new GameObject[targets.Length + invisibleTargets.Length];
		targets.CopyTo(allTargets, 0);
		invisibleTargets.CopyTo(allTargets, targets.Length);
		targets = allTargets;
		
		if(HasStarted == true){
			
			// The listener is placed at the players' average once it is recomputed below.
			

			if(GameObject.FindWithTag("Player")){
				sum = new Vector3 (0,0,0);
				sum2 = new Vector3 (0,0,0);
				sum3 = new Vector3 (0,0,0);
				
				for(int i = 0; i < targets.Length; i ++){
				    sum += targets[i].transform.position;
				}

				// A Player was found above, so targets.Length is at least one here.
				Vector3 avgDistance = sum/targets.Length;
				Listener.transform.position = avgDistance;

				float endLargestDist = returnLargestDifference();

 			   	// height eases toward the spread each frame, but only the orthographic branch
 			   	// reads it.
 			   	height = Mathf.Lerp(height,endLargestDist,speed* Time.deltaTime);

 			  	if(isOrthographic){

 			  		var lerpedX = avgDistance.x;

					var transformBuffer = theCamera.transform.position;
					transformBuffer.x = lerpedX;
					theCamera.transform.position = transformBuffer;

					theCamera.orthographicSize = endLargestDist;
 			  		
 			  		var lerpedHeight = height;
					
					var transformBuffer2 = theCamera.transform.position;
					transformBuffer2.y = lerpedHeight;
					theCamera.transform.position = transformBuffer2;

					theCamera.transform.LookAt(avgDistance);


 			  	}

				else{

 					var lerpedX = avgDistance.x;

					var transformBuffer = theCamera.transform.position;
					transformBuffer.x = lerpedX;
					theCamera.transform.position = transformBuffer;

					// With distance 0 and a spread of 10, the camera sits 10 units behind the
					// average on Z.
					var lerpedZ = avgDistance.z - distance - endLargestDist;

					var transformBuffer3 = theCamera.transform.position;
					transformBuffer3.z = lerpedZ;
					theCamera.transform.position = transformBuffer3;
					
					var lerpedHeight = avgDistance.y + 4;

					var transformBuffer2 = theCamera.transform.position;
					transformBuffer2.y = lerpedHeight;
					theCamera.transform.position = transformBuffer2;
 				}
				
			}
		}
	}

	public virtual float returnLargestDifference (){
		if (currentDistance >= MaxDist){
			currentDistance = MaxDist;
		}
		else{
			currentDistance = 0;
		}
		largestDistance = 0;
		
		// Checks every ordered pair, including each object paired with itself, which gives 0; any
		// pair farther apart than MaxDist pins the result to MaxDist. For players at x=0, 6 and 20
		// with MaxDist 15, pairs 6 and then 20 give 6 and then 15, so the result is 15.
		for (int i=0; i < targets.Length; i++) {
			for (int y=0; y < targets.Length; y++) {
				
					currentDistance = Vector3.Distance(targets[i].transform.position, targets[y].transform.position);

					if(currentDistance > largestDistance && currentDistance < MaxDist){
						largestDistance = currentDistance;
					}
					else if(currentDistance > largestDistance && currentDistance > MaxDist){
						largestDistance = MaxDist;
					}
				
			}
		}
		
		return largestDistance;
	}
	
	public virtual void FixedUpdate () {
	if(IncreaseDist){
	// Changes distance by 45 units per second while the one-second Mega or UnMega window is open,
	// for about 45 units in all.
	distance += 45 * Time.deltaTime;
	}
	
	if (DecreaseDist){
	distance -= 45 * Time.deltaTime;
	}		

	}
}
