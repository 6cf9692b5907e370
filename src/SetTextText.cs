using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Same lookup as SetText, but writes to a UI Text component.
/// </summary>
public class SetTextText : MonoBehaviour
{
    public Text textToSet;
    public GameObject textWithBounds;
    public bool haveBounds;
    public string textID;
    public string textPath;

    private TextAsset txtToRead;

    private int language;

    void Awake()
    {
        // Called by name through NotificationCenter whenever player options may have changed.
        NotificationCenter.DefaultCenter.AddObserver(this, "CheckPlayerOptions");

        if (!textToSet)
        {
            textToSet = gameObject.GetComponent<Text>();
        }

        if (haveBounds && !textWithBounds)
        {
            textWithBounds = gameObject;
        }
    }

    // Use this for initialization
    void Start()
    {
        // An unset "Language" reads as 0, which selects the line right after the ID.
        language = PlayerPrefs.GetInt("Language");
        SetNewText();
    }

    void OnEnable()
    {
        language = PlayerPrefs.GetInt("Language");
        SetNewText();
    }

    void SetNewText()
    {
        // Lê o arquivo de texto a ser processado no jogo
        txtToRead = Resources.Load(textPath) as TextAsset;
        // Each ID line must be followed by one line per supported language.
        string[] lines = txtToRead.text.Split("\n"[0]);

        // Processa o arquivo de texto a ser utilizado no jogo
        int pos = 0;

        foreach (var line in lines)
        {
            // Matching is by substring, so one ID that contains another ID also matches.
            if (line.Contains(textID))
            {
                ++pos;
                // Language n selects the line n + 1 below the ID; the file needs that many lines
                // after it.
                pos += language;
                // Escaped "\n" sequences in the file become real line breaks.
                lines[pos] = lines[pos].Replace("\\n", "\n");

                if (haveBounds)
                {
                    // With bounds, wrapping is left to the receiver of SetNewBoundText instead of
                    // setting the text directly.
                    textWithBounds.SendMessage("SetNewBoundText", lines[pos]);
                }
                else
                {
                    textToSet.text = lines[pos];
                }
                // Back to the ID line, so pos keeps counting lines for later matches.
                pos -= language + 1;
            }

            ++pos;
        }
    }

    public void CheckPlayerOptions()
    {
        // Skips reloading the file when the language is unchanged.
        if (language != PlayerPrefs.GetInt("Language"))
        {
            language = PlayerPrefs.GetInt("Language");
            SetNewText();
        }
    }
}
