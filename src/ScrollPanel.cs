/*
 * Turns horizontal swipes into page turns on ChangeLevelSelectionPage.Instance, checking touch and
 * mouse input every frame. A leftward drag calls OnRightBttnClick and a rightward drag calls
 * OnLeftBttnClick, so the page's own isMoving and limit checks still decide whether anything
 * moves. Mouse releases count only inside a fixed vertical band.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Kakera;

public class ScrollPanel : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    private Vector2 firstPressPos;
    private Vector2 secondPressPos;
    private Vector2 currentSwipe;


    private GameObject obj;
    private PointerEventData pointerData;

    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Both checks run each frame; ChangeLevelSelectionPage's Awake must have set Instance
        // before a swipe completes, or the call throws.
        TouchSwipe();
        MouseSwipe();
    }
    public void OnPointerEnter(PointerEventData eventData)
    {
        Debug.Log("OnPointerEnter......" + eventData.pointerEnter.name);
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        obj = null;
    }
    /// <summary>
    /// Unlike the page's own TouchSwipe, there is no raycast here, so a first-touch swipe anywhere
    /// on screen counts.
    /// </summary>
    public void TouchSwipe()
    {
        if (Input.touches.Length > 0)
        {
            Touch t = Input.GetTouch(0);
            if (t.phase == TouchPhase.Began)
            {
                firstPressPos = new Vector2(t.position.x, t.position.y);
            }
            if (t.phase == TouchPhase.Ended)
            {
                secondPressPos = new Vector2(t.position.x, t.position.y);
                currentSwipe = new Vector3(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
                currentSwipe.Normalize();
                // After normalising, a y of magnitude under 0.5 keeps the swipe within about 30
                // degrees of horizontal; a zero-length tap stays zero and matches neither branch.
                if (currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
                {
                    GLog.Log("left swipe");
                    ChangeLevelSelectionPage.Instance.OnRightBttnClick();
                }
                if (currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
                {
                    GLog.Log("right swipe");
                    ChangeLevelSelectionPage.Instance.OnLeftBttnClick();
                }
            }
        }
    }
    public void MouseSwipe()
    {
        if (Input.GetMouseButtonDown(0))
        {
            pointerData = new PointerEventData(EventSystem.current);
            firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        }
        if (Input.GetMouseButtonUp(0))
        {
            secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            Debug.Log("firstPos "+firstPressPos+" secondPos "+secondPressPos);
            // The band is in screen pixels from the bottom: a release at y 30 or y 500 is ignored,
            // and one at y 200 is evaluated.
            if (secondPressPos.y <= 440f && secondPressPos.y >= 45f)
            {
                currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
                currentSwipe.Normalize();
                // Example: a press at (600,200) and a release at (300,220) normalise to about
                // (-1.0,0.07), a left swipe that moves to the next page.
                if (currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
                {
                    GLog.Log("left swipe");
                    ChangeLevelSelectionPage.Instance.OnRightBttnClick();
                }
                if (currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
                {
                    GLog.Log("right swipe");
                    ChangeLevelSelectionPage.Instance.OnLeftBttnClick();
                }
            }
        }
    }
}
