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
    private int LoosingIndex;
    public RawImage Photo;

    private void Start()
    {
        // GameOverCards needs at least six entries, one per Ending value written by GameManager.
        LoosingIndex = PlayerPrefs.GetInt("Ending"); // Retrieve the loosing conditions and show it
        GameOverCards[LoosingIndex].Description.SetActive(true);
        Photo.texture = GameOverCards[LoosingIndex].CardImage;
        Debug.Log(GameOverCards[LoosingIndex].CardImage.name);
    }
}
