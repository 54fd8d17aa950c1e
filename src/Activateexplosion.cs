using UnityEngine;

public class Activateexplosion : MonoBehaviour {
public Transform Item;
public Transform ItemEmpty;

/// <summary>
/// Needs a legacy particle emitter on this object, or this throws.
/// </summary>
public void Activate(){ // turns on the particle emitter.
gameObject.particleEmitter.emit = true;
}

public void Update () {//This is made so that it doesnt look at hear after its done.
if(Item != null){
gameObject.transform.position = Item.transform.position; // Copies position of item position until object is done, then sets position at a certain position.
}
// When Item is gone, ItemEmpty must be set, or this throws every frame.
if(Item == null){
gameObject.transform.position = ItemEmpty.transform.position; // Sets position at a certain spot
}
}
}
