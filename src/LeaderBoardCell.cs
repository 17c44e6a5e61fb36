/*
 * A leaderboard row that shows a rank and a name, loads a profile picture from a URL into the
 * Image on imageCanvas, and shows either a heart button or an OK image. Start picks one of the two
 * from CheckButtonOrImage, then hides both when the two user ids match, then hides the heart when
 * HeartOn is false. SetDetails and SetImage must run after rank, name and ProfileImageUrl are
 * filled in. Disabling the row destroys it.
 */
#pragma warning disable
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LeaderBoardCell : MonoBehaviour
{
    public Text RankText;
    public Text NameText;
    public Text ScoreText;
    public bool HeartOn;
    public int rank;
    public string created_By_user_id;
    public string created_for_user_id;
    public string name;
    public string ProfileImageUrl;
    public GameObject imageCanvas;
    public Button HeartButton;
    public GameObject OkImage;
    public GameObject Heart;
    public bool CheckButtonOrImage;
    /// <summary>
    /// Each Awake overwrites this, so it refers to the most recently awakened cell.
    /// </summary>
    public static LeaderBoardCell main;
    public void Awake() {
        main = this;
    }

    // Use this for initialization
    public void Start()
    {
        // This runs before the HeartOn check, so HeartOn can still hide a heart that
        // CheckButtonOrImage turned on.
        CheckOkImageOrHeartButtonWhichWillAppear(CheckButtonOrImage);
        if (HeartOn == false)
        {
            Heart.SetActive(false);
        }
    }

    public void SetDetails() {
        RankText.text = rank.ToString();
        NameText.text = name.ToString();
    }

    public void SetImage() {
        // The download is started only while this row is active; otherwise no picture is
        // requested.
        if(gameObject.activeSelf == true) {
            var coroutineC = GetImage(ProfileImageUrl);
            try {
                StartCoroutine(coroutineC);
            } catch(System.Exception e) {
                GLog.Log("Un able to handle this Exceptiton" + e);
            }
        }
    }

    public IEnumerator GetImage(string url)
    {
        if(this.gameObject.activeSelf == true) {
            WWW www = new WWW(url);
            // The loop yields until the request reports completion.
            while(!www.isDone) {
                yield return www;
            }
            if (www.isDone && string.IsNullOrEmpty(www.error))
            {
                // The pivot is Vector2.zero, so the sprite is anchored at its bottom-left corner.
                Sprite sp = Sprite.Create(www.texture,new UnityEngine.Rect(0,0,www.texture.width,www.texture.height),Vector2.zero);
                imageCanvas.GetComponent<Image>().overrideSprite = sp;
            }
            // On a download error the same url is fetched again in a new coroutine, a few seconds later.
            if (string.IsNullOrEmpty(www.error) == false)
            {
                GLog.Log("Unable to extrace Image for leader board");
                yield return new WaitForSeconds(5f);
                StartCoroutine(GetImage(url));
            }
            // The retry coroutine builds its own WWW, so this request can be disposed either way.
            www.Dispose();
        } else {
            GLog.Log("Game object not active Image will not show");
        }
    }

    public void OnDisable()
    {
        // Deactivating the row removes it, so a hidden row can't be shown again.
        Destroy(gameObject);
    }

    public void  TapTosendLife(){
        OkImage.SetActive(true);
        Heart.SetActive(false);
    }

    public void CheckOkImageOrHeartButtonWhichWillAppear(bool check) {
        if(check) {
            OkImage.SetActive(true);
            Heart.SetActive(false);
        } else {
            Heart.SetActive(true);
            OkImage.SetActive(false);
        }
        // This runs after the choice above, so a row whose two ids are equal shows neither the
        // heart nor the OK image.
        DisableHeartButtonForMe(created_By_user_id,created_for_user_id);
    }

    public void DisableHeartButtonForMe(string userid,string senderid) {
        // The ids are compared as strings; two nulls also count as equal.
        if(userid == senderid){
            Heart.SetActive(false);
            OkImage.SetActive(false);
        }
    }

}
