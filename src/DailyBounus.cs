/*
 * Fills the daily bonus popup with a booster picture, a count and a text taken from
 * SessionAssistant each time it is enabled; OK just hides it.
 */
using UnityEngine;
using UnityEngine.UI;
using Kakera;

public class DailyBounus : MonoBehaviour
{
    public Sprite[] boosters;
    public GameObject boosterImage;
    public Text boosterCount;
    public Text bonusText;
    
    private void OnEnable()
    {
        ChangeBoosterImage();
    }
    private void ChangeBoosterImage()
    {
        // The three names map to sprite indices 0 to 2, so boosters needs three entries; any other
        // value keeps the previous sprite.
        switch (SessionAssistant.main.dailyBonusType)
        {
            case "Free Cut":
                boosterImage.GetComponent<Image>().sprite = boosters[0];
                break;
            case "Free Switch":
                boosterImage.GetComponent<Image>().sprite = boosters[1];
                break;
            case "Free Bomb":
                boosterImage.GetComponent<Image>().sprite = boosters[2];
                break;
        }
        bonusText.text = SessionAssistant.main.bonusText;
        boosterCount.text = SessionAssistant.main.differentboosterCount.ToString();
    }
    public void OkBttnClick()
    {
        gameObject.SetActive(false);
    }
}
