/*
 * Clicking sends "SumOption" with valueToAdd to the option manager, so one component works for
 * both next (+1) and previous (-1) buttons.
 */
using UnityEngine;

public class NextPreviousOption : MonoBehaviour {
    public GameObject optionManager;
    public int valueToAdd;

    void Start() {
    }

    public void Clicked()
    {
        optionManager.SendMessage("SumOption", valueToAdd);
    }
}
