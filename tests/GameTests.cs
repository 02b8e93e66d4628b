/*
 * Tests the managers through the scenes that Program.Build makes: buttons are pressed as
 * SendMessage calls, and results are read from the UI fields, PlayerPrefs and
 * SceneManager.sceneToLoad. Static state such as PlayerPrefs, sceneToLoad, Application.quitting
 * subscribers and the redirected console carries over from one test to the next, so each test sets
 * the keys it reads first. Scenes are opened without the host loop, so Update runs only where a
 * test sends it.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One class: PlayerPrefs and SceneManager are static, so these tests run one at a time.
public class GameTests
{
    private static GameObject Open(string sceneName)
    {
        var scene = Program.Build(sceneName);
        // Unlike Main, this uses RequireReceiver, so a missing Start is logged.
        scene.SendMessage("Start");
        return scene;
    }

    [Fact]
    public void MainMenuShowsTheRecordAndSavesItOnlyWhenBeaten()
    {
        PlayerPrefs.SetFloat("MaxScore", 2);
        // MaxScore starts at 2, so 3 years beats it and is saved as 3; 1 year then leaves the
        // record at 3.
        foreach (var (years, record) in new[] { (3, 3), (1, 3) })
        {
            PlayerPrefs.SetFloat("CurrentTurnsScore", years);
            Assert.Equal("RÈCORD: " + record, Open("Main Menu").GetComponent<MenuManager>().RecordText.text);
            Assert.Equal(record, PlayerPrefs.GetFloat("MaxScore"));
        }
    }

    [Fact]
    public void MenuButtonsLoadScenesAndTogglePanels()
    {
        var scene = Open("Main Menu");
        var menu = scene.GetComponent<MenuManager>();
        scene.SendMessage("Play");
        Assert.Equal("Game", SceneManager.sceneToLoad);
        scene.SendMessage("MainMenu");
        Assert.Equal("Main Menu", SceneManager.sceneToLoad);
        // Each row gives a button and the expected PanelUI, HelpPanel and ExitPanel states: Help
        // pressed twice shows and then hides the help, and CancelMenu undoes QuestionMenu.
        foreach (var (button, ui, help, exit) in new[] { ("Help", false, true, false), ("Help", true, false, false),
            ("QuestionMenu", false, false, true), ("CancelMenu", true, false, false) })
        {
            scene.SendMessage(button);
            Assert.Equal((ui, help, exit), (menu.PanelUI.activeSelf, menu.HelpPanel.activeSelf, menu.ExitPanel.activeSelf));
        }
    }

    [Fact]
    public void TapAudioPlaysATapSuggestionsOpenTheFormAndQuitQuits()
    {
        var log = new StringWriter();
        // Debug.Log writes to the console, so the stubs' PlayOneShot and OpenURL lines can be
        // searched in this writer.
        System.Console.SetOut(log);
        var quit = false;
        Application.quitting += () => quit = true;
        var scene = Open("Main Menu");
        scene.SendMessage("TapAudio");
        // Either tap clip may play, so any tap name in the log passes.
        Assert.Contains(scene.GetComponent<MenuManager>().Taps, tap => log.ToString().Contains(tap.name));
        scene.SendMessage("OpenSuggestionsForm");
        Assert.Contains("https://forms.example/suggestions", log.ToString());
        scene.SendMessage("Quit");
        Assert.True(quit);
    }

    [Fact]
    public void CardsMoveTheMetersByTheirOwnNumbersAndFiveTurnsMakeAYear()
    {
        var scene = Open("Game");
        var game = scene.GetComponent<GameManager>();
        var cards = scene.GetComponent<CardManager>();
        float[] Sliders() => new[] { game.AlumnesSlider.value, game.DinersSlider.value, game.ProfessoratSlider.value };
        Assert.Equal(new[] { 50f, 50f, 50f }, Sliders());
        for (var turn = 1; turn <= 5; turn++)
        {
            // The dealt card is found by its title, which Single requires to be unique.
            var card = cards.Cards.Single(c => c.Title == cards.Title.text);
            Assert.Equal(card.Description, cards.Description.text);
            Assert.Same(cards.Images[card.Index - 1], cards.CardImage.texture);
            // Odd turns accept and even turns deny. The expected values are taken before the
            // press, so for Menjador accepted from 50, 50, 50 the sliders become 60, 35, 45.
            var accept = turn % 2 == 1;
            var moves = accept ? new[] { card.AcceptAlumnes, card.AcceptDiners, card.AcceptProfessorat }
                : new[] { card.DenyAlumnes, card.DenyDiners, card.DenyProfessorat };
            var expected = Sliders().Zip(moves, (meter, move) => meter + move).ToArray();
            scene.SendMessage(accept ? "Accept" : "Deny");
            Assert.Equal(expected, Sliders());
        }
        // Five turns count as one year, both on the counter and in the saved score.
        Assert.Equal("1 CURSOS", game.CursosCounter.text);
        Assert.Equal(1, PlayerPrefs.GetFloat("CurrentTurnsScore"));
    }

    [Fact]
    public void AMeterAtALimitEndsTheGameOnItsEnding()
    {
        // A meter at 95 gives ending 2 × meter, and at 5 gives 2 × meter + 1. With alumnes at 95
        // and diners at 5 the expected ending is 3, and 94 with 6 ends nothing.
        foreach (var (alumnes, diners, professorat, ending) in new[] { (95, 50, 50, 0), (5, 50, 50, 1), (50, 95, 50, 2),
            (50, 5, 50, 3), (50, 50, 95, 4), (50, 50, 5, 5), (95, 5, 50, 3), (94, 6, 50, -1) })
        {
            var game = Open("Game").GetComponent<GameManager>();
            (game.Alumnes, game.Diners, game.Professorat) = (alumnes, diners, professorat);
            // Clearing sceneToLoad and Ending first means only this Update can set them.
            SceneManager.sceneToLoad = null;
            PlayerPrefs.SetInt("Ending", -1);
            game.gameObject.SendMessage("Update");
            Assert.Equal(ending, PlayerPrefs.GetInt("Ending"));
            Assert.Equal(ending < 0 ? null : "End", SceneManager.sceneToLoad);
        }
    }

    [Fact]
    public void EndShowsOnlyTheSavedEnding()
    {
        // It is set before Open, so Start already sees it.
        PlayerPrefs.SetInt("Ending", 3);
        var end = Open("End").GetComponent<GameOverManager>();
        Assert.Equal(new[] { false, false, false, true, false, false }, end.GameOverCards.Select(card => card.Description.activeSelf));
        Assert.Same(end.GameOverCards[3].CardImage, end.Photo.texture);
    }
}
