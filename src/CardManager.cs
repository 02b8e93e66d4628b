/*
 * Shows a randomly drawn card's title, description and image, and on Accept or Deny sends that
 * card's stat changes to the GameManager before drawing the next card.
 */
using UnityEngine;
using UnityEngine.UI;

public class CardManager : MonoBehaviour
{
    [SerializeField]
    public Card[] Cards;
    public Texture[] Images;
    private Card ActiveCard;
    public Text Title;
    public Text Description;
    public RawImage CardImage;
    private GameManager Manager;

    private void Start()
    {
        Manager = gameObject.GetComponent<GameManager>();
        ShowNewCard();
    }

    private void Update()
    {
    }

    private void ShowNewCard()
    {
        // The integer upper bound is exclusive, so every card can come up, repeats included.
        ActiveCard = Cards[Random.Range(0, Cards.Length)];
        Title.text = ActiveCard.Title;
        Description.text = ActiveCard.Description;
        // Index is one-based: Index 1 shows Images[0].
        CardImage.texture = Images[ActiveCard.Index - 1];
    }

    public void Accept()
    {
        Manager.Impact(ActiveCard.AcceptAlumnes, ActiveCard.AcceptDiners, ActiveCard.AcceptProfessorat);
        ShowNewCard();
    }

    public void Deny()
    {
        Manager.Impact(ActiveCard.DenyAlumnes, ActiveCard.DenyDiners, ActiveCard.DenyProfessorat);
        ShowNewCard();
    }
}
