// Does the Unity player's part: builds the scenes, runs the frames, presses the buttons typed.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Each scene is one GameObject named after the scene. Every scene gets an AudioSource and a
/// MenuManager, so the menu buttons can be pressed in any scene. Only "Game" also gets a
/// GameManager and a CardManager, and only "End" gets a GameOverManager.
/// </summary>
public static class Program
{
    public static GameObject Build(string sceneName)
    {
        var scene = new GameObject { name = sceneName };
        scene.AddComponent<AudioSource>();
        var menu = scene.AddComponent<MenuManager>();
        menu.PanelUI = new GameObject { name = "PanelUI" };
        menu.HelpPanel = new GameObject { name = "HelpPanel", activeSelf = false };
        menu.ExitPanel = new GameObject { name = "ExitPanel", activeSelf = false };
        menu.RecordText = new Text();
        menu.Taps = new[] { new AudioClip { name = "tap1" }, new AudioClip { name = "tap2" } };
        if (sceneName == "Game")
        {
            var game = scene.AddComponent<GameManager>();
            game.AlumnesSlider = new Slider();
            game.DinersSlider = new Slider();
            game.ProfessoratSlider = new Slider();
            game.CursosCounter = new Text { text = "0 CURSOS" };
            var cards = scene.AddComponent<CardManager>();
            cards.Title = new Text();
            cards.Description = new Text();
            cards.CardImage = new RawImage();
            cards.Cards = new[]
            {
                NewCard(1, "Menjador", "Obrim un menjador?", 10, -15, -5, -5, 5, 0),
                NewCard(2, "Excursió", "Anem d'excursió?", 5, -10, -10, -5, 0, 5),
                NewCard(3, "Sous", "Apugem els sous?", 0, -20, 15, 0, 10, -15),
            };
            // Images runs parallel to Cards, so the image of the card with Index i sits at
            // Images[i - 1]. The tests rely on this, which holds only while the Index values run
            // 1, 2, 3 in array order.
            cards.Images = cards.Cards.Select(card => new Texture { name = "carta" + card.Index }).ToArray();
        }
        if (sceneName == "End")
        {
            var meters = new[] { "alumnes", "diners", "professorat" };
            var end = scene.AddComponent<GameOverManager>();
            end.Photo = new RawImage();
            // Six endings, two per meter: ending / 2 picks the meter, and the parity picks the
            // prefix. For example, ending 3 gives meters[1] and an odd number, so it is named
            // "Sense diners". All start hidden.
            end.GameOverCards = Enumerable.Range(0, 6).Select(ending => new GameOverCard
            {
                Description = new GameObject
                    { name = (ending % 2 == 0 ? "Massa " : "Sense ") + meters[ending / 2], activeSelf = false },
                CardImage = new Texture { name = "final" + ending },
            }).ToArray();
        }
        return scene;
    }

    // The numbers: Alumnes, Diners and Professorat on Accept, then on Deny.
    private static Card NewCard(int index, string title, string description, params int[] n) => new Card
    {
        Index = index, Title = title, Description = description, AcceptAlumnes = n[0], AcceptDiners = n[1],
        AcceptProfessorat = n[2], DenyAlumnes = n[3], DenyDiners = n[4], DenyProfessorat = n[5],
    };

    public static void Main()
    {
        var quit = false;
        // Quit only raises this flag, so the loop still finishes its current iteration before it
        // stops.
        Application.quitting += () => quit = true;
        // This only records the name, so the first iteration builds the scene; scene is never null
        // when Update is sent.
        SceneManager.LoadScene("Main Menu");
        GameObject scene = null;
        while (!quit)
        {
            if (SceneManager.sceneToLoad != null)
            {
                scene = Build(SceneManager.sceneToLoad);
                SceneManager.sceneToLoad = null;
                // Start is sent once per build, and Update once per iteration after it.
                scene.SendMessage("Start", SendMessageOptions.DontRequireReceiver);
            }
            scene.SendMessage("Update", SendMessageOptions.DontRequireReceiver);
            // If Update asked for another scene, input is skipped and the next iteration builds
            // that scene first.
            if (SceneManager.sceneToLoad != null)
                continue;
            Show(scene);
            var button = Console.ReadLine();
            // A null line means the input has ended.
            if (button == null)
                break;
            // The default RequireReceiver makes SendMessage log a typed name that no component
            // has.
            scene.SendMessage(button.Trim());
        }
    }

    private static void Show(GameObject scene)
    {
        Console.WriteLine("== " + scene.name);
        // AudioSource is not a MonoBehaviour, so only the scripts' public fields are listed.
        foreach (var script in scene.GetComponents<MonoBehaviour>())
            foreach (var field in script.GetType().GetFields())
            {
                var shown = field.GetValue(script) switch
                {
                    Text text => text.text,
                    Slider slider => slider.value.ToString(),
                    RawImage image => image.texture?.name,
                    GameObject panel => panel.activeSelf ? "shown" : "hidden",
                    GameOverCard[] endings => endings.First(ending => ending.Description.activeSelf).Description.name,
                    _ => null,
                };
                // Fields of any other type, and images without a texture, map to null and are left
                // out.
                if (shown != null)
                    Console.WriteLine(field.Name + ": " + shown);
            }
    }
}
