using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuManager : MonoBehaviour
{
    public bool isHelpOn = false;
    public GameObject PanelUI;
    public GameObject HelpPanel;
    public Text RecordText;
    public GameObject ExitPanel;
    private AudioSource ASource;
    public AudioClip[] Taps;

    public void Start()
    {
        // When returning to the main menu, save the score as the maximum if it's higher, then show the maximum.
        if (PlayerPrefs.GetFloat("CurrentTurnsScore") > PlayerPrefs.GetFloat("MaxScore"))
        {
            PlayerPrefs.SetFloat("MaxScore", PlayerPrefs.GetFloat("CurrentTurnsScore"));
        }
        RecordText.text = "RÈCORD: " + PlayerPrefs.GetFloat("MaxScore").ToString();

        ASource = GetComponent<AudioSource>();
    }

    // Play method, by pressing the Play button, loads the gameplay scene.
    public void Play()
    {
        SceneManager.LoadScene("Game");
    }

    // By pressing the Exit button, freeze the interface and pop up the exit panel to prompt the player with an exit confirmation.
    public void QuestionMenu()
    {
        ExitPanel.SetActive(true);
        PanelUI.SetActive(false);
    }

    // Reverses the QuestionMenu method
    public void CancelMenu()
    {
        ExitPanel.SetActive(false);
        PanelUI.SetActive(true);
    }

    // After confirming the exit, the user is redirected to the main menu
    public void MainMenu()
    {
        SceneManager.LoadScene("Main Menu");
    }

    public void Help()
    {
        // Help toggles: showing the help panel hides the main panel and vice versa.
        HelpPanel.SetActive(!isHelpOn);
        PanelUI.SetActive(isHelpOn);
        isHelpOn = !isHelpOn;
    }

    public void OpenSuggestionsForm()
    {
        Application.OpenURL("https://forms.example/suggestions");
    }

    public void Quit()
    {
        Application.Quit();
    }

    public void TapAudio()
    {
        // Needs an AudioSource on this object and a non-empty Taps array.
        ASource.PlayOneShot(Taps[Random.Range(0, Taps.Length)]);
    }
}
