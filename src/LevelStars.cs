/*
 * Sets three star images to match the star count of the linked level: the two small stars, then
 * the big third star, use sprite index 1 when earned and index 0 when not.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelStars : MonoBehaviour
{
    public LevelState levelStateScript;
    public GameObject star1;
    public GameObject star2;
    public GameObject star3;
    public Sprite[] starSmall;
    public Sprite[] starBig;

    void Start()
    {
        // Runs in Start, after LevelState's Awake has read levelStars; a count outside 0 to 3
        // matches no case and leaves the sprites as they are.
        switch (levelStateScript.levelStars)
        {
            //ZERO STAR
            case 0:
                // Both arrays need at least two sprites, because any count above 0 reads index 1.
                star1.GetComponent<Image>().sprite = starSmall[0];
                star2.GetComponent<Image>().sprite = starSmall[0];
                star3.GetComponent<Image>().sprite = starBig[0];
                break;

            //ONE STAR
            case 1:
                star1.GetComponent<Image>().sprite = starSmall[1];
                star2.GetComponent<Image>().sprite = starSmall[0];
                star3.GetComponent<Image>().sprite = starBig[0];
                break;

            //TWO STAR
            case 2:
                star1.GetComponent<Image>().sprite = starSmall[1];
                star2.GetComponent<Image>().sprite = starSmall[1];
                star3.GetComponent<Image>().sprite = starBig[0];
                break;

            //THREE STARS
            case 3:
                // Only a count of 3 gives the big star its index 1 sprite.
                star1.GetComponent<Image>().sprite = starSmall[1];
                star2.GetComponent<Image>().sprite = starSmall[1];
                star3.GetComponent<Image>().sprite = starBig[1];
                break;
        }
    }

    void Update()
    {

    }
}
