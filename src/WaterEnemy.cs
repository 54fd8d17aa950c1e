/*
 * Kills Enemy once it is out of water. WaterArea's messages set IsInWater, and Die is sent on
 * every physics step while it is false.
 */
using UnityEngine;

[System.Serializable]
public class WaterEnemy : MonoBehaviour {
public bool IsInWater = true;

public Transform Enemy;

public void InWater () {
	IsInWater = true;
}

public void NotInWater () {
	IsInWater = false;
}

public void FixedUpdate () {
if (IsInWater == false) Enemy.SendMessage("Die", 1, SendMessageOptions.DontRequireReceiver);
}
}
