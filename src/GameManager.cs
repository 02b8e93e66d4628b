/*
 * Holds three stats starting at 50 plus a turn count, mirrored on three sliders. Each Impact call
 * counts a turn and shifts the stats, and Update checks every frame for a stat at 95 or more or 5
 * or less, saving an ending number from 0 to 5 before loading the End scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    private void Start()
    {
        AlumnesSlider.value = Alumnes;
        DinersSlider.value = Diners;
        ProfessoratSlider.value = Professorat;
    }

    private void Update()
    {
        // Every later match overwrites Ending, so when several stats cross at once the Professorat
        // ending wins over Diners, and Diners over Alumnes.
        if (Alumnes >= 95)
        {
            PlayerPrefs.SetInt("Ending", 0);
            SceneManager.LoadScene("End");
        }
        else if (Alumnes <= 5)
        {
            PlayerPrefs.SetInt("Ending", 1);
            SceneManager.LoadScene("End");
        }

        if (Diners >= 95)
        {
            PlayerPrefs.SetInt("Ending", 2);
            SceneManager.LoadScene("End");
        }
        else if (Diners <= 5)
        {
            PlayerPrefs.SetInt("Ending", 3);
            SceneManager.LoadScene("End");
        }

        if (Professorat >= 95)
        {
            PlayerPrefs.SetInt("Ending", 4);
            SceneManager.LoadScene("End");
        }
        else if (Professorat <= 5)
        {
            PlayerPrefs.SetInt("Ending", 5);
            SceneManager.LoadScene("End");
        }
    }

    public void Impact(int alumnes, int diners, int professorat)
    {
        AddTurn();

        Alumnes += alumnes;
        Diners += diners;
        Professorat += professorat;

        AlumnesSlider.value = Alumnes;
        DinersSlider.value = Diners;
        ProfessoratSlider.value = Professorat;
    }

    public void AddTurn()
    {
        TurnCounter++;
        // Integer division stores whole courses only: 7 turns saves 1.
        PlayerPrefs.SetFloat("CurrentTurnsScore", TurnCounter / 5);

        // True only on multiples of five; 10 turns shows 2 CURSOS.
        if (TurnCounter / 5f == Mathf.RoundToInt(TurnCounter / 5f))
        {
            CursosCounter.text = (TurnCounter / 5f).ToString() + " CURSOS";
        }
    }

    public Slider AlumnesSlider;
    public Slider DinersSlider;
    public Slider ProfessoratSlider;
    [SerializeField]
    public int TurnCounter;
    public Text CursosCounter;
    public int Alumnes = 50;
    public int Diners = 50;
    public int Professorat = 50;
}
