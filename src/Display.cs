using UnityEngine;

public class Display : MonoBehaviour {
    public Canvas canvas;
    // Use this for initialization
    public void Start () {
        // 50 × 0.00625 = 0.3125 inch; at 320 dpi bannerHeight is 100 pixels.
        float bannerHeight = 50 * Screen.dpi * 0.00625f;

        Camera.main.rect = new Rect(0f, bannerHeight / Screen.height, 1f, (Screen.height - bannerHeight) / Screen.height);
	}
}
