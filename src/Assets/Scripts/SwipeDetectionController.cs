/*
 * Turns a downward swipe on the swipe-area collider into the start of a spin. While a touch that
 * began on the area moves, the bet board is dragged down with the finger, within limits tied to
 * its starting position and the roulette's height. On release, a pull of at least 225 pixels
 * slides the board and the score away and starts spinning; a shorter pull snaps the board back.
 * The area collider starts disabled, so swipes are ignored until setSwipeAreaActive(true).
 */
using UnityEngine;

public class SwipeDetectionController : MonoBehaviour 
{
    public static float screenHeight = 960;

    public Vector2 touchStartingPosition ;
    public float prevTouchY;
    public float deltaTouchY;
    public float dTouchY;
    
    private BoxCollider swipeArea;
    private GameplayController gameplay;
    
    private GameObject betBoard;
    private GameObject roulette;
    private GameObject scoreContainer;
    private GameObject betBoardVisionBorder;
    private GameObject lastNumbers;
    
    public Vector3 betBoardDistance;
    public Vector3 betBoardOrgin;
    
    private bool mouseButtonPressed;
    private bool screenTouched;
    
    void Awake()
    {
        betBoard = GameObject.Find ("BetBoardSprite");
        roulette = GameObject.Find ("RouletteSprite");
        scoreContainer = GameObject.Find("ScoreContainer");
        betBoardVisionBorder = GameObject.Find("BetBoardVisionBorder");
        lastNumbers = GameObject.Find("LastNumbers");

        swipeArea = GameObject.Find("SwipeArea").GetComponent<BoxCollider>();
        gameplay = GameObject.Find ("GameplayController").GetComponent<GameplayController>();


    }
    
    void Start (){
        mouseButtonPressed = false;
        screenTouched = false;

        setSwipeAreaActive (false);

        // Recorded once; every drag limit and the snap-back target use it.
        betBoardOrgin = betBoard.transform.position;
    }

    public void setSwipeAreaActive(bool val)
    {
        swipeArea.enabled = val;
    }

	void Update (){
		if(Input.touchCount > 0)
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
			RaycastHit hit;
			// Only the first touch is read, and only when its ray hits the swipe area.
			if (Physics.Raycast(ray, out hit)) 
			{
				if(hit.collider.name == swipeArea.name)
				{
					if(Input.GetTouch(0).phase == TouchPhase.Began)
					{
						screenTouched = true;
						touchStartingPosition = Input.GetTouch(0).position;
						prevTouchY = touchStartingPosition.y;
                        
                        gameplay.pauseSpinHint();
					}
					else if(Input.GetTouch(0).phase == TouchPhase.Moved) 
					{
                        // get the movement of the finger since the start position
                        dTouchY = touchStartingPosition.y - Input.GetTouch(0).position.y;
						
						// deltaTouchY is this frame's finger travel, used for dragging; dTouchY is
						// the total since the touch began, used to judge the swipe. Screen y grows
						// upward, so moving the finger down makes both positive.
						deltaTouchY = prevTouchY - Input.GetTouch(0).position.y;
                        prevTouchY = Input.GetTouch(0).position.y;

						if(dTouchY > 0){
							// The board follows at 0.75 of the finger travel only while it is
							// below its origin and the roulette is above Screen.height/1.3 (about
							// 738 px on a 960 px screen).
							if(roulette.transform.position.y > Screen.height/1.3f){
								if(betBoard.transform.position.y < betBoardOrgin.y){	
                                    betBoard.transform.position = new Vector3(betBoard.transform.position.x, betBoard.transform.position.y-deltaTouchY*0.75f, betBoard.transform.position.z);       
								}
							}
							// At or above the origin the board is nudged down one unit so
							// following can begin on the next move; a low roulette nudges it back
							// up one unit.
							if(betBoard.transform.position.y >= betBoardOrgin.y){
                                betBoard.transform.position = new Vector3(betBoard.transform.position.x, betBoard.transform.position.y-1, betBoard.transform.position.z);
							}
							if(roulette.transform.position.y <= Screen.height/1.3){
								betBoard.transform.position = new Vector3(betBoard.transform.position.x, betBoard.transform.position.y+1, betBoard.transform.position.z);
							}
						}
					}
				}
			}
		}
		// the finger is released after touching. This will indicate the end of the screen touch
		else if(screenTouched) 
		{
			screenTouched = false;
			
			// swipe distance reached the dead zone - swipe successfully detected
			if(dTouchY >= 225)
			{		
				Debug.Log("Screen Swiped !! ");

				// The board moves down by the distance between the vision border and the
				// last-numbers object, measured at release.
				float distanceToMove = Vector2.Distance(betBoardVisionBorder.transform.position, lastNumbers.transform.position);

				gameplay.resumeSpinHint();
				gameplay.startSpinningState ();

                iTween.MoveBy(betBoard, new Vector3(0f,-distanceToMove, 0), 1f);
                iTween.MoveBy(scoreContainer, new Vector3(0f,-100, 0), 0.5f);

                gameplay.soundController.playSwipe();
            }
			// swipe distance is below the dead zone - swipe failed (only press was performed)
			else
			{
                iTween.MoveTo(betBoard, betBoardOrgin, 0.3f);
                gameplay.resumeSpinHint();
            }
	        // Reset so a later short tap is not judged by this swipe's distance.
	        dTouchY = 0f;
		}
    }
}
