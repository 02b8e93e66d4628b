/// <summary>
/// Holds one card's text, a one-based image number, and the stat changes applied on accept or deny.
/// </summary>
[System.Serializable]
public class Card
{
    public int Index;
    public string Title = string.Empty;
    public string Description = string.Empty;
    public int AcceptAlumnes;
    public int AcceptDiners;
    public int AcceptProfessorat;
    public int DenyAlumnes;
    public int DenyDiners;
    public int DenyProfessorat;
}
