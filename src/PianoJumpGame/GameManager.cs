/*
 * Holds the run's score and game-over flag and drives the score and game-over UI. Start reads the
 * selected music number from the object tagged MusicDatabase and requests an interstitial.
 * AddScore is called on each jump, and GameOverCallBack swaps the panels after the fall. The other
 * public methods are button handlers that load scenes or defer to IntegrationManager.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace PianoJumpGame
{
    public class GameManager : MonoBehaviour
    {
        public static GameManager instance;


        public Text currentScoreText;
        public Text goCurrentScoreText;
        public Text goHighScoreText;

        public int currentScore;
        public bool isGameOver;

        public GameObject GameplayPanel;
        public GameObject GameOverPanel;

        public Image adImage;
        public string adClickURL;

        private void Start()
        {
            instance = this;
            currentScore = 0;
            SoundManager.currentMusicNumber = GameObject.FindGameObjectWithTag("MusicDatabase").GetComponent<MusicDataBase>().currentMusicNumSelected;

            IntegrationManager.instance.RequestInterstitial();
        }

        public void ClickOnAd()
        {
            // An empty inspector value falls back to the URL saved under the AdClickURL
            // preference.
            if (adClickURL.Equals(string.Empty))
            {
                adClickURL = PlayerPrefs.GetString("AdClickURL");
            }

            Application.OpenURL(adClickURL);
        }

        public void AddScore()
        {
            currentScore++;
            // The high score is raised the moment the run passes it, so it is already stored when
            // the game-over panel reads it.
            if (currentScore > Preference.HighScore)
                Preference.HighScore = currentScore;
            UpdateUI();
        }

        private void Update()
        {
            if(Input.GetKeyDown(KeyCode.Escape))
            {
                SoundManager.currentMusicNumber = 99;
                Application.LoadLevel(0);
            }
        }

        public void UpdateUI()
        {
            currentScoreText.text = currentScore.ToString();
            // Both the in-game and game-over score labels are kept current, so GameOverCallBack
            // only has to fill in the high score.
            goCurrentScoreText.text = currentScore.ToString();
        }

        public void GameOverCallBack()
        {
            GameplayPanel.SetActive(false);
            GameOverPanel.SetActive(true);
            goHighScoreText.text = Preference.HighScore.ToString();
        }

        public void LeaderboardButtonPressed()
        {
            IntegrationManager.instance.ShowLeaderboard();
        }

        public void ShareButton()
        {
            IntegrationManager.instance.ShareButton();
        }

        public void ReloadLevel()
        {
            Application.LoadLevel(Application.loadedLevel);
        }

        public void HomeButton()
        {
            Application.LoadLevel(0);
        }
    }
}
