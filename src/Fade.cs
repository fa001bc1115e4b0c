/*
 * Fades a UI element by stepping an alpha value each frame. The value goes to a CanvasGroup when
 * one is present, otherwise to the Image colour. FadeIn and FadeOut only set direction flags.
 * Update does the stepping, fires the matching UnityEvent at the end, and toggles activity and
 * interaction.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Fade : MonoBehaviour {

    public UnityEvent finishFadeIn;
    public UnityEvent finishFadeOut;

    bool fadingIn;
    bool fadingOut;
    CanvasGroup canvas;
    Image image;
    float alpha;
    bool isCanvas;
    Button button;

    // Use this for initialization
    public void Awake() {
        this.canvas = this.GetComponent<CanvasGroup>();
        this.image = this.GetComponent<Image>();
        this.button = this.GetComponent<Button>();
        // The CanvasGroup takes precedence; without one, Awake and SetAlpha rely on an Image being
        // attached.
        this.isCanvas = this.canvas != null;

        if (this.isCanvas) {
            this.alpha = this.canvas.alpha;
        }
        else {
            this.alpha = this.image.color.a;
        }
    }
	
	// Update is called once per frame
	public virtual void Update () {
        if (this.fadingIn) {
            // Steps 0.2 per frame, so a fade from 0 to 1 takes five frames whatever the frame
            // rate.
            this.alpha += 0.2f;

            if (this.alpha >= 1f) {
                this.alpha = 1f;
                this.fadingIn = false;

                this.finishFadeIn.Invoke();
                if (this.button != null) this.button.interactable = true;
                if (this.isCanvas) this.canvas.blocksRaycasts = true;
            }

            this.SetAlpha();
        }

        if (this.fadingOut) {
            this.alpha -= 0.2f;

            if (this.alpha <= 0f) {
                this.alpha = 0f;
                // The object is deactivated before the event fires, so Update stops running until
                // FadeIn reactivates it.
                this.gameObject.SetActive(false);
                this.finishFadeOut.Invoke();
            }

            this.SetAlpha();
        }
    }

    public void FadeIn() {
        this.gameObject.SetActive(true);
        this.fadingIn = true;
        this.fadingOut = false;
    }

    public void FadeOut() {
        this.fadingIn = false;
        this.fadingOut = true;
        // Interaction is blocked as soon as fading out starts and restored only when a fade-in
        // completes.
        if (this.button != null) this.button.interactable = false;
        if (this.isCanvas) this.canvas.blocksRaycasts = false;
    }

    public void Hide() {
        this.image = this.GetComponent<Image>();
        this.gameObject.SetActive(false);

        // Resets alpha to zero so a following FadeIn starts from fully transparent.
        this.alpha = 0f;
        this.SetAlpha();
    }

    void SetAlpha() {
        if (this.isCanvas) {
            this.canvas.alpha = this.alpha;
        }
        else {
            this.image.color = new Color(this.image.color.r, this.image.color.g, this.image.color.b, this.alpha);
        }
    }
}
