using UnityEngine;

/// <summary>
/// Loads one localized line into a TextMesh, chosen by textID and the saved language.
/// </summary>
public class SetText : MonoBehaviour
{
    public TextMesh textToSet;
    public GameObject textWithBounds;
    public bool haveBounds;
    public string textID;
    public string textPath;

    private TextAsset txtToRead;

    private int language;

    void Awake()
    {
        // Registers CheckPlayerOptions by name so option changes can reload the text.
        NotificationCenter.DefaultCenter.AddObserver(this, "CheckPlayerOptions");

        if (!textToSet)
        {
            textToSet = gameObject.GetComponent<TextMesh>();
        }

        if (haveBounds && !textWithBounds)
        {
            textWithBounds = gameObject;
        }
    }

    // Use this for initialization
    void Start ()
    {
        // PlayerPrefs returns 0 when "Language" is unset, which picks the first translation.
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
        // The file layout is an ID line followed by one line per language.
        string[] lines = txtToRead.text.Split("\n"[0]);
        
        // Processa o arquivo de texto a ser utilizado no jogo
        int pos = 0;

        foreach (var line in lines)
        {
            // Any line that contains textID as a substring counts as a match.
            if (line.Contains(textID))
            {
                ++pos;
                // The translation sits language + 1 lines after the ID, e.g. ID at line 4 with
                // language 1 reads line 6.
                pos += language;
                // A literal backslash-n in the file becomes a real line break.
                lines[pos] = lines[pos].Replace("\\n", "\n");

                if (haveBounds)
                {
                    // Hands the text to any component on textWithBounds with a SetNewBoundText
                    // method, such as DynamicTextSize, so it can wrap.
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
        // Reloads only when the saved language has changed.
        if (language != PlayerPrefs.GetInt("Language"))
        {
            language = PlayerPrefs.GetInt("Language");
            SetNewText();
        }
    }
}
