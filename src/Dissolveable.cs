/*
 * When Dissolveyerself is called, it spawns the Effect prefab at its own position and destroys its
 * GameObject.
 */
using UnityEngine;

[System.Serializable]
public class Dissolveable : MonoBehaviour
{
	public GameObject Effect;
	
	public virtual void Start () {}

	public virtual void Update () {}
	public virtual void Dissolveyerself () {
	GameObject Magic = (GameObject)Instantiate(Effect,gameObject.transform.position,Quaternion.identity);
	Destroy(gameObject);
	}
}
