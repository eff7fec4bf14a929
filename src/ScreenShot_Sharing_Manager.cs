/*
 * Shares the player's high score through the Android share sheet. OnSocialShare ignores calls
 * while isProcessing is set and otherwise starts a coroutine. Outside the editor, that coroutine
 * builds an ACTION_SEND intent through Unity's Java bridge, carrying a screenshot file, message
 * text and a subject. It then starts the intent from Unity's current activity and clears the flag.
 */
using PianoJumpGame;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScreenShot_Sharing_Manager : MonoBehaviour
{
    public static ScreenShot_Sharing_Manager instance;

    bool isProcessing;
    public int currentScoreForShare;
    string finalStringToShare;

    string gameURL = "https://play.google.com/store/apps/details?id=com.piano.tiles.games";

    void Start()
    {
        instance = this;
    }



    public void OnSocialShare()
    {
        if (isProcessing)
            return;

        StartCoroutine(ShareScreenshot());
    }

    public void TakeScreenShot()
    {
        StartCoroutine(TakingScreenshot());
    }

    IEnumerator TakingScreenshot()
    {
        yield return new WaitForEndOfFrame();
        yield return null;
    }

    IEnumerator ShareScreenshot()
    {
        isProcessing = true;

        // Editor runs skip every Java call and only clear the flag.
        if (!Application.isEditor)
        {

            //Create new "Intent" object
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");

            //Call the methods of "Intent" object
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
            AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
            // The image path comes from the ScreenshotPath preference and is turned into a file
            // URI; nothing in this class writes that preference.
            AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + PlayerPrefs.GetString("ScreenshotPath"));

            //Pass the object to intent
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
            // A later setType call replaces this text/plain value with image/jpeg before the
            // intent is started.
            intentObject.Call<AndroidJavaObject>("setType", "text/plain");

            // The message quotes the stored high score, not currentScoreForShare.
            finalStringToShare = "OMG!!! I have scored just "
                + Preference.HighScore.ToString() + " in PIANO TILES" + System.Environment.NewLine
                + "Can you beat my score ?" + System.Environment.NewLine
                + System.Environment.NewLine
                + gameURL;
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), finalStringToShare);

            //set the Subject of sharing
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "SUBJECT");

            //Set the type of sharing
            intentObject.Call<AndroidJavaObject>("setType", "image/jpeg");

            //Create a object of unityPlayer
            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

            //Get the current activity
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

            //Start the activity
            currentActivity.Call("startActivity", intentObject);

        }

        isProcessing = false;
        yield return null;
    }
}
