/*
 * Creates on-board bet counters by cloning the scene object named CoinCounter and keeps them in a
 * list so flushAllCounters can destroy them all at once.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChipsCounterController : MonoBehaviour
{
    public List<GameObject> counterArray;
    
    void awake()
    {
        counterArray = new List<GameObject>();
    }
    
    // Use this for initialization
    void Start()
    {
    }

    public GameObject createNewCounter(GameObject cellToShowOn, Vector3 newPosition, int cashAmount)
    {
        // The template is looked up by name on every call and must exist in the scene.
        GameObject go = (GameObject)GameObject.Instantiate(GameObject.Find("CoinCounter"));
        
        go.GetComponent<ChipsCounter>().setBetCellPosition(newPosition);
        go.GetComponent<ChipsCounter>().setOrginVector();
        go.GetComponent<ChipsCounter>().assignedBetCell = cellToShowOn;
        // Position, origin, owning cell and value are set before parenting under the bet board
        // sprite; the clone is returned so the caller can keep updating it.
        go.GetComponent<ChipsCounter>().acceptValue(cashAmount);
        go.transform.parent = GameObject.Find("BetBoardSprite").transform;
        counterArray.Add(go);

        return go;
    }
    
    public void flushAllCounters()
    {
        foreach (var counter in counterArray)
        {
            Destroy(counter);
        }
        
        counterArray.RemoveRange(0, counterArray.Count);
    }
}
