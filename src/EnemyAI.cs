/*
 * Moves the object along its local x axis at one unit per second by currentState; Start sets
 * GoingLeft and nothing in this class changes it.
 */
using UnityEngine;

[System.Serializable]
public class EnemyAI : MonoBehaviour
{
    private AIState currentState;

    public virtual void Start()
    {
        currentState = AIState.GoingLeft;
    }

    public virtual void Update()
    {
        switch (currentState)
        {
           
            case AIState.GoingRight:
                transform.Translate(Vector3.right * Time.deltaTime);
                break;
            case AIState.GoingLeft:
                transform.Translate(Vector3.left * Time.deltaTime);
                break;
        }
    }
    
    public virtual void Main(){}
}
