/*
 * A row in a list of received lives that shows the sender's name and picture and lets the player
 * redeem the lives. Code fills the hidden fields, then calls SetCelldata and SetImage. Pressing
 * the button adds lifeAmount lives through BoosterStore and deactivates the row; OnDisable then
 * destroys it.
 */
#pragma warning disable
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LifecCellController : MonoBehaviour {
    [HideInInspector]
    public string profileImageUrl;
    [HideInInspector]
    public string name_of_sender;
    [HideInInspector]
    public int cellid;
    [HideInInspector]
    public int lifeAmount;
    public Text user_name;
    public GameObject imageCanvas;
    public Button reedemlifeButton;
    /// <summary>
    /// Waits for one download and uses its texture unless the download failed.
    /// </summary>
    public IEnumerator GetImage(string url) {
        WWW www = new WWW(url);
        // There is a single attempt and no retry; on an error the previous sprite stays.
        yield return www;
        if (string.IsNullOrEmpty(www.error)) {
            Sprite sp = Sprite.Create(www.texture, new UnityEngine.Rect(0, 0, www.texture.width, www.texture.height), Vector2.zero);
            imageCanvas.GetComponent<Image>().overrideSprite = sp;
        }
        www.Dispose();
    }

    public void SetImage() {
         var coroutine = GetImage(profileImageUrl);
         StartCoroutine(coroutine);
    }

    public void  Start() {
        reedemlifeButton.onClick.AddListener(ReedemLife);
    }

    public void SetCelldata() {
        user_name.text = name_of_sender;
    }

    public void OnDisable() {
        GLog.Log("Good Bye reedem cell");
        Destroy(gameObject);
    }

    public void ReedemLife() {
        BoosterStore.AddLives("Lives", lifeAmount);
        // Deactivation triggers OnDisable, which destroys this cell, so the same lives can't be
        // redeemed again from it.
        gameObject.SetActive(false);
    }
}
