/// <summary>
/// Plain name and score pair for one highscore table entry.
/// </summary>
public class Highscore
{
    public string name = "";
    public int score;
}
