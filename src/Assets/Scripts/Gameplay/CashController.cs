/*
 * Holds the player's cash total and redraws it, stretching a background sprite to fit the number's
 * width.
 */
using UnityEngine;

public class CashController : MonoBehaviour
{
    public tk2dTextMesh cashMesh;
    public tk2dTextMesh timeMesh;
    public int playerCurrentCashAmount;
    
    GameObject scoreLeft;
    GameObject scoreRight;
    
    // Use this for initialization
    void Start()
    {
        // Both score sprites are found here, before the first redraw; calling updatePlayerCash
        // before Start would reach them unset.
        scoreLeft = GameObject.Find("ScoreLeft");
        scoreRight = GameObject.Find("ScoreRight");
        updateMesh();
    }
    
    // Update is called once per frame
    void Update()
    {
    }
    
    public void updatePlayerCash(int delta)
    {
        // delta is signed; nothing here limits the total.
        playerCurrentCashAmount += delta;
        updateMesh();
    }
    
    private void updateMesh()
    {
        cashMesh.text = playerCurrentCashAmount.ToString();
        cashMesh.Commit();
        
        float w = cashMesh.renderer.bounds.size.x;
        // Width is clamped to at least 100 and divided by 100, so tw is at least 1; four
        // characters 80 units wide give 1 × 4 × 0.5 × 10 + 40 = 60 as the x scale.
        float tw = Mathf.Max(w, 100f);
        tw = tw / 100f;
        
        scoreRight.GetComponent<tk2dSprite>().scale = new Vector3((tw * cashMesh.NumDrawnCharacters() * 0.5f) * 10 + 40, 1, 1);
        // ScoreLeft is then placed left of ScoreRight's centre by 1/2.5 of its new width.
        scoreLeft.transform.position = new Vector3(scoreRight.transform.position.x - scoreRight.renderer.bounds.size.x / 2.5f, scoreLeft.transform.position.y, scoreLeft.transform.position.z);
    }
}
