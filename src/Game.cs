/*
 * Static shared game state: UI components registered by themselves, language, mute and click-lock
 * flags, plus helpers for delayed calls and sound effects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Game {

    public static MessageBox messageBox;
    public static Room room;
    public static ItemBox itemBox;
    public static ItemAbout itemAbout;
    public static AudioSource audioSource;
    public static Action complete;
    public static string language = "jpn";
    public static bool mute;

    public static bool roomClickable = true;

    public static Flags flags = new Flags();

    public static IEnumerator DelayMethod(float waitTime, Action action) {
        // waitTime is in milliseconds, so 500 waits 0.5 seconds; the wait only happens when this
        // is run through StartCoroutine.
        yield return new WaitForSeconds(waitTime * 0.001f);
        action();
    }

    public static void SoundPlay(string name) {
        if (mute) return;
        audioSource.PlayOneShot((AudioClip)Sounds.ids[name]);
    }

    public static void ToggleMute() {
        mute = !mute;
    }
}
