/*
 * Grows or shrinks this object uniformly, depending on the active flag that ShowHide sets. Each
 * frame applies the current scale first and then steps it by smoothScale per second.
 */
using UnityEngine;
using UnityEngine.UI;

public class DynamicWarning : MonoBehaviour {

	public float currentObjScale;

	public bool active;

	public float smoothScale = 3;
	// Use this for initialization
	void Start () {
		currentObjScale = transform.localScale.x;
	}
	
	// Update is called once per frame
	void Update () {
		if(!active){
			if(transform.localScale.x > 0.01){
				transform.localScale = new Vector3(currentObjScale, currentObjScale, currentObjScale);
				currentObjScale-=Time.deltaTime*smoothScale;
			}else{
				// Once below 0.01, the scale is held at 0.001 rather than zero.
				currentObjScale = 0.001f;
				transform.localScale = new Vector3(currentObjScale, currentObjScale, currentObjScale);
			}
		}else{
			// The value is applied before it is increased, so the last step can leave the scale
			// slightly above 1. For example, 0.98 plus a 0.05 step gives 1.03.
			if(transform.localScale.x < 0.99){
				transform.localScale = new Vector3(currentObjScale, currentObjScale, currentObjScale);
				currentObjScale+=Time.deltaTime*smoothScale;
			}
		}

	}

	public void ShowHide(bool visible){
		Debug.Log("sono stato chiamato");
		active = visible;
	}
}
