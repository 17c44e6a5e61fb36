/*
 * Shows and hides this GameObject, optionally playing a show or hide clip. Update advances the
 * clip by hand using unscaled time, so panels still animate while the game's time scale is zero.
 * The static uiAnimation counter is raised when a clip starts and lowered when it ends or is
 * replaced, so it counts clips running across all panels. When hiding with a clip, the object
 * stays active until the clip finishes.
 */
using UnityEngine;

public class CPanel : MonoBehaviour
{
    public static int uiAnimation = 0;
    public string hide;
    public string show;
    private string currentClip = string.Empty;

    public void SetActive(bool active)
    {
        // A panel still playing its hide clip counts as hidden, so showing it again plays the show clip.
        bool hiding = this.hide != string.Empty && this.currentClip == this.hide;
        // Returns early when the visible state already matches, so no clip restarts.
        if ((this.gameObject.activeSelf && !hiding) == active)
            return;
        // A clip still running is replaced, so its count is taken back first.
        if (this.currentClip != string.Empty)
            --CPanel.uiAnimation;
        this.currentClip = string.Empty;
        if (!active)
        {
            if (this.hide != string.Empty)
                this.currentClip = this.hide;
            else
            {
                // Without a hide clip the panel deactivates at once and the counter is untouched.
                this.gameObject.SetActive(false);
                return;
            }
        }

        if (active)
        {
            // Activated before the clip is set, so Update can sample the show clip on this object.
            this.gameObject.SetActive(true);
            if (this.show != string.Empty)
                this.currentClip = this.show;
            else
                return;
        }

        if (this.currentClip == string.Empty)
            return;
        this.GetComponent<Animation>().Play(this.currentClip);
        // Resetting time restarts the clip from its first frame.
        this.GetComponent<Animation>()[this.currentClip].time = 0f;
        ++CPanel.uiAnimation;
    }

    private void Update()
    {
        if (this.currentClip == string.Empty)
            return;
        // The step is capped at maximumDeltaTime, so one long frame cannot skip most of a clip.
        this.GetComponent<Animation>()[this.currentClip].time += Mathf.Min(Time.unscaledDeltaTime, Time.maximumDeltaTime);
        // Enabling, sampling and disabling poses the object at the given time without letting
        // Animation advance the clip itself.
        this.GetComponent<Animation>()[this.currentClip].enabled = true;
        this.GetComponent<Animation>().Sample();
        this.GetComponent<Animation>()[this.currentClip].enabled = false;
        if (this.GetComponent<Animation>()[this.currentClip].time < this.GetComponent<Animation>()[this.currentClip].length)
            return;
        // Only a finished hide clip deactivates the object; a finished show clip leaves it active.
        if (this.currentClip == this.hide)
            this.gameObject.SetActive(false);
        this.currentClip = string.Empty;
        --CPanel.uiAnimation;
    }
}
