/*
 * Shows level, XP bar, lives and music notes read from Preference, and refreshes every label after
 * each change.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerData : MonoBehaviour
{
    public Text LevelNumText;
    public Text LifeNumText;
    public Text MusicNotesText;

    public Text lifePanelNumText;
    public Text musicPanelNumText;

    public Image xpFillImage;

    int targetXP;

    public static PlayerData instance;

    void Start()
    {
        instance = this;
        CalculateTargetXP();

        UpdateUI();
    }

    public void UpdateLife(int tmpLife)
    {
        // A counter already at zero is left unchanged, so this method cannot add lives back from
        // zero.
        if (Preference.LifeCounter > 0)
        {
            Preference.LifeCounter += tmpLife;
            UpdateUI();
        }
    }

    void CalculateTargetXP()
    {
        targetXP = Preference.PlayerLevel * 100;
    }

    public void AddXP(int tmpXP)
    {
        Preference.PlayerXP += tmpXP;

        // Levels up while XP exceeds the target and carries the surplus over. At level 1 with 1
        // XP, AddXP(250) gives 251, which becomes level 2 with 151 against a target of 200, and
        // the loop stops there. XP exactly equal to the target does not level up.
        while (Preference.PlayerXP > targetXP)
        {
            Preference.PlayerLevel += 1;
            Preference.PlayerXP -= targetXP;
            CalculateTargetXP();
        }

        UpdateUI();
    }

    public void AddMusicCollectible()
    {
        Preference.MusicNotes += 1;
        UpdateUI();
    }

    public void UpdateUI()
    {
        float xpFilledAmount = Preference.PlayerXP;
        LevelNumText.text = Preference.PlayerLevel.ToString();
        xpFillImage.fillAmount = xpFilledAmount / targetXP;

        LifeNumText.text = Preference.LifeCounter.ToString();
        MusicNotesText.text = Preference.MusicNotes.ToString();

        lifePanelNumText.text = Preference.LifeCounter.ToString();
        musicPanelNumText.text = Preference.MusicNotes.ToString();
    }
}
