/*
 * Keeps a group of UI toggles for the language choice in step with the "Language" preference;
 * selecting one saves it and notifies observers of the change.
 */
using UnityEngine;
using UnityEngine.UI;

public class SlectLanguage : MonoBehaviour {
    public int language;
    public int index;
    public Toggle[] toggles;

    void Start() {
        // Defaults to language 0, which must be a valid index into toggles.
        language = PlayerPrefs.GetInt("Language", 0);

        for (int i = 0; i < toggles.Length; i++)
        {
            if (i != language)
            {
                toggles[i].isOn = false;
            }
        }
        toggles[language].isOn = true;
    }

    /// <summary>
    /// Each toggle's component has its own index field, the language that selecting it picks.
    /// </summary>
    public void OnSelect()
    {
        for (int i = 0; i < toggles.Length; i++)
        {
            if (i != index)
            {
                toggles[i].isOn = false;
            }
        }
        // All other toggles are switched off first, so only the chosen one stays on.
        toggles[index].isOn = true;
        language = index;
        PlayerPrefs.SetInt("Language", language);
        PlayerPrefs.Save();
        // Saved before the notification is posted, so observers like GUI3DLanguage read the new
        // language from PlayerPrefs.
        NotificationCenter.DefaultCenter.PostNotification(this, "CheckPlayerOptions");
    }
}
