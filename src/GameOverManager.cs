/*
 * Reads the ending number saved by the game scene and uses it to index GameOverCards, showing that
 * entry's description object and photo.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class GameOverCard
{
    public GameObject Description;
    public Texture CardImage;
}

public class GameOverManager : MonoBehaviour
{
    public GameOverCard[] GameOverCards;
    private int LosingIndex;
    public RawImage Photo;

    private void Start()
    {
        LosingIndex = PlayerPrefs.GetInt("Ending"); // Retrieve the losing condition and show it
        // Entries must be ordered to match ending numbers 0 to 5.
        GameOverCards[LosingIndex].Description.SetActive(true);
        Photo.texture = GameOverCards[LosingIndex].CardImage;
        Debug.Log(GameOverCards[LosingIndex].CardImage.name);
    }
}
