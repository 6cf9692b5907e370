using UnityEngine;

/// <summary>
/// Wraps text word by word so each line fits the width of boxBounds.
/// </summary>
public class DynamicTextSize : MonoBehaviour
{
    public GameObject boxBounds;
    public string testText;

    void Awake()
    {
        // The text is cleared first so the measured width starts from an empty mesh.
        gameObject.GetComponent<TextMesh>().text = string.Empty;
        CheckTextBounds(testText);
    }

    void OnEnable()
    {
        CheckTextBounds(gameObject.GetComponent<TextMesh>().text);
    }

    public void SetWarningText(string newText)
    {
        CheckTextBounds(newText);
    }

    public void SetNewBoundText(string newText)
    {
        CheckTextBounds(newText);
    }

    /// <summary>
    /// newText must not be null, and boxBounds needs a Renderer to measure against.
    /// </summary>
    void CheckTextBounds(string newText)
    {
        string currentText = string.Empty;
        string lastText = string.Empty;
        string nextText = string.Empty;
        int textPointer = 0;
        int textCounter = 0;

        while (textPointer < newText.Length)
        {
            // Reads one word up to the next space; textCounter holds its length for rewinding.
            while (textPointer < newText.Length)
            {
                if (newText[textPointer] == ' ')
                {
                    break;
                }
                else
                {
                    nextText += newText[textPointer];
                    ++textPointer;
                    ++textCounter;
                }
                
            }

            currentText += nextText;
            gameObject.GetComponent<TextMesh>().text = currentText;

            // Width is measured on the rendered mesh, so the word must be applied to the text
            // before checking.
            if (gameObject.GetComponent<Renderer>().bounds.size.x > boxBounds.GetComponent<Renderer>().bounds.size.x
                && lastText.Length > 0 && !lastText.EndsWith("\n"))
            {
                // When the word overflows after others on its line, it moves to a new line: the
                // pointer rewinds by its length, so "ab cd" gives "ab \n" and then "cd" is read
                // again. A word too wide even alone on its line stays there.
                currentText = lastText;
                currentText += '\n';
                textPointer -= textCounter;
            }
            else
            {
                lastText = currentText;
                currentText += ' ';
                // Steps over the space that ended the word.
                ++textPointer;
            }

            lastText = currentText;
            nextText = string.Empty;
            textCounter = 0;
        }
    }
}
