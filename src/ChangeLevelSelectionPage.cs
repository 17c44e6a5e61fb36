/*
 * Slides the level-selection strip sideways in 800-unit pages, driven by the arrow buttons, the
 * keyboard arrows and horizontal swipes. Each input ends in OnLeftBttnClick or OnRightBttnClick,
 * which set the target position and start the Move coroutine. Move animates to that target and
 * locks input through the shared SessionAssistant and ControlAssistant flags. When it arrives it
 * fixes the button states and saves the x position, which OnEnable restores so the page reopens
 * where it was left.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Kakera;
using System;
using UnityEngine.EventSystems;

public class ChangeLevelSelectionPage : MonoBehaviour {

    public CanvasScaler canvasScaler;
    /// <summary>
    /// Assigned in Awake so other scripts can drive the page through its click handlers.
    /// </summary>
    public static ChangeLevelSelectionPage Instance;

    /// <summary>
    /// Target position for Move; a click handler sets it just before starting the coroutine.
    /// </summary>
    private Vector3 pos;
    public Rect rect;

    private Vector2 firstPressPos;
    private Vector2 secondPressPos;
    private Vector2 currentSwipe;
    Vector2 nativeSize;
    float widthScale;
    float heightScale;

    [Header("Speed")]
    public float speed;
    public Button leftBttn;
    public Button rightBttn;
    /// <summary>
    /// The most negative x the strip may reach; right moves happen only while x is above it.
    /// </summary>
    public float rightLimit;
    public Button backBttn;
    private void Awake()
    {
        Instance = this;
        nativeSize = new Vector2(canvasScaler.referenceResolution.x, canvasScaler.referenceResolution.y);
        // Example: a reference width of 800 on a 1600-pixel-wide screen with match 0 gives 2 for
        // both scales; a match value other than 0 or 1 leaves both at 0.
        if (canvasScaler.matchWidthOrHeight == 0)
        {
            widthScale = Screen.width / nativeSize.x;
            heightScale = Screen.width / nativeSize.x;
        }
        else if (canvasScaler.matchWidthOrHeight == 1)
        {
            widthScale = Screen.height / nativeSize.y;
            heightScale = Screen.height / nativeSize.y;
        }
    }
    private void OnEnable()
    {
        Vector3 position = new Vector3(GPrefs.GetFloat("LevelSelectionPagePositionX"), 0f, 0f);
        transform.localPosition = position;
        // Clears the shared flags so Update and the click handlers accept input again;
        // BackBttnClick sets isScrolling when leaving.
        SessionAssistant.main.isScrolling = false;
        SessionAssistant.main.isMoving = false;
        // The if/else that follows replaces the states set here.
        if (transform.localPosition.x == 0f)
        {
            Debug.Log("Enter If");
       
            leftBttn.interactable = false;
            rightBttn.interactable = true;
        }
        // This if/else sets the final button state. At rightLimit the right button is off; at any
        // other position it is on. The left one is on past the first page, so a single page has both off.
        if (transform.localPosition.x == rightLimit)
        {
            Debug.Log("Enter Equal Part");
            leftBttn.interactable = transform.localPosition.x != 0f;
            rightBttn.interactable = false;
        }
        else
        {
            Debug.Log("Enter Else part");
            leftBttn.interactable = transform.localPosition.x != 0f;
            rightBttn.interactable = true;
        }
    }
    // Update is called once per frame

    void Update()
    {
        // Swipes and arrow keys are ignored while isScrolling is set.
        if (!SessionAssistant.main.isScrolling)
        {
            TouchSwipe();
            if (Input.GetKeyDown(KeyCode.LeftArrow))
            {
              OnLeftBttnClick();
            }
            if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                OnRightBttnClick();
            }
        }
    }
    public void OnLeftBttnClick()
    {
        // A click during a slide is dropped; at the left edge the sound still plays even though
        // nothing moves.
        if (!SessionAssistant.main.isMoving)
        {
            ButtonAudio.instance.ButtonAudioPlay();
            if (transform.localPosition.x < 0)
            {
                pos = transform.localPosition;
                // Example: from x -1600 the target becomes -800, one page back toward 0.
                pos.x += 800;
                StartCoroutine(Move());
            }
        }
    }
    public void OnRightBttnClick()
    {
        if (!SessionAssistant.main.isMoving)
        {
            ButtonAudio.instance.ButtonAudioPlay();
            // Example: with rightLimit -2400, a strip at -1600 moves to -2400; at -2400 the check
            // fails and nothing moves.
            if (transform.localPosition.x > rightLimit)
            {
                pos = transform.localPosition;
                pos.x -= 800;
                StartCoroutine(Move());
            }
        }
    }
    public void BackBttnClick()
    {
        ButtonAudio.instance.ButtonAudioPlay();
        // Stops Update from handling swipes and keys until OnEnable clears the flag again.
        SessionAssistant.main.isScrolling = true;
        UIServer.main.BackToMainMenu("LevelList");
    }
    /// <summary>
    /// For the length of the slide both arrow buttons are enabled, while moving, touch and the back
    /// button are locked. The loop ends only when MoveTowards lands exactly on pos, which needs
    /// speed above zero, since a zero step never closes the gap.
    /// </summary>
    IEnumerator Move()
    {
        leftBttn.interactable = true;
        rightBttn.interactable = true;
        SessionAssistant.main.isMoving = true;
        ControlAssistant.main.isTouchOff = true;
        backBttn.interactable = false;
        while (transform.localPosition != pos)
        {
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, pos, Time.deltaTime * speed);
            yield return null;
        }
        // On arrival, x at or above 0 disables left and x at or below rightLimit disables right;
        // if both hold, the second block wins and left stays enabled.
        if (transform.localPosition.x >= 0)
        {
            leftBttn.interactable = false;
            rightBttn.interactable = true;
        }
        if (transform.localPosition.x <= rightLimit)
        {
            rightBttn.interactable = false;
            leftBttn.interactable = true;
        }
        SessionAssistant.main.isMoving = false;
        ControlAssistant.main.isTouchOff = false;
        backBttn.interactable = true;
        // Saved so that OnEnable reopens the same page.
        GPrefs.SetFloat("LevelSelectionPagePositionX", transform.localPosition.x);
    }
    public void TouchSwipe()
    {
        // Only the first touch is read; its start is stored on Began and compared on Ended, which
        // can arrive frames later.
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
                PointerEventData pointerData = new PointerEventData(EventSystem.current);
                pointerData.position = Input.mousePosition;
                List<RaycastResult> results = new List<RaycastResult>();
                EventSystem.current.RaycastAll(pointerData, results);
                if (results.Count > 0)
                {
                    foreach (RaycastResult item in results)
                    {
                        // A swipe counts only when the raycast finds an object named "Image".
                        // StartCoroutine runs Move up to its first yield at once, so isMoving is
                        // already set when a second "Image" hit is processed, and that hit moves
                        // nothing.
                        if (item.gameObject.name == "Image")
                        {
                            currentSwipe = new Vector3(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
                            currentSwipe.Normalize();
                            // After normalising, a y of magnitude under 0.5 keeps the swipe within
                            // about 30 degrees of horizontal. Example: a drag from (500,300) to
                            // (200,350) becomes about (-0.99,0.16), a left swipe that advances
                            // through OnRightBttnClick. A zero-length drag stays zero and matches
                            // neither branch.
                            if (currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
                            {
                                GLog.Log("left swipe");
                                OnRightBttnClick();
                            }
                           
                            if (currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
                            {
                                GLog.Log("right swipe");
                                OnLeftBttnClick();
                            }
                        }
                    }
                }
            }
        }
    }
    public void MouseSwipe()
    {
        // Mouse version of TouchSwipe on button 0: the press stores the start, and the release
        // runs the same hit test and direction rules.
        if (Input.GetMouseButtonDown(0))
        {
            firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        }

        if (Input.GetMouseButtonUp(0))
        {
            secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            PointerEventData pointerData = new PointerEventData(EventSystem.current);
            pointerData.position = Input.mousePosition;
            List<RaycastResult> results = new List<RaycastResult>();
            EventSystem.current.RaycastAll(pointerData, results);
            if (results.Count > 0)
            {
                foreach (RaycastResult item in results)
                {
                    if (item.gameObject.name == "Image")
                    {
                        currentSwipe = new Vector3(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
                        currentSwipe.Normalize();
                        if (currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
                        {
                            GLog.Log("left swipe");
                            OnRightBttnClick();
                        }
                        if (currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
                        {
                            GLog.Log("right swipe");
                            OnLeftBttnClick();
                        }
                    }
                }
            }
        }
    }
}
