/*
 * Shows the enlarged view of one item at a time by fading in its panel and activating only the
 * matching unit, and blocks room clicks until it is closed.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemAbout : MonoBehaviour {
    public ItemLargeUnit[] units;
	// Use this for initialization
	public void Awake () {
        // Expects at least 25 assigned units.
        for (int i = 0; i < 25; i++)
        {
            this.units[i].gameObject.SetActive(false);
        }

        Game.itemAbout = this;
        this.GetComponent<Fade>().Hide();
	}

    public void Close() {
        this.GetComponent<Fade>().FadeOut();
        Game.roomClickable = true;
    }

    public void Show(int id) {
        this.GetComponent<Fade>().FadeIn();

        for (int i = 0; i < 25; i++)
        {
            units[i].gameObject.SetActive(id == i);
        }

        // An id of -1 shows the panel with every unit inactive.
        if (id > -1) units[id].Init();
        Game.roomClickable = false;
    }

    public void MakeItem(int id, string jpn, string eng) {
        Game.itemBox.GetItem(id, jpn, eng, true);
        this.Show(id);
        Game.itemBox.Select(id);
    }
}
