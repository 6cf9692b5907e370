/*
 * Tracks a life count and mirrors it onto an array of indicator objects. Start fills life to the
 * limit, finds the object tagged GameState and syncs the indicators. LoseLife and AddLife are
 * coroutines that change the count, send messages for crash, colour, camera shake and game over,
 * play an indicator clip and then wait for its length.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CubeLife : MonoBehaviour
{
		public	int					life;
		public	int					lifeLimit = 3;
		public	GameObject[]		CubeLifeGUI;
		public	int					i = 0;
		public	GameObject			cameraGUI;
		public	GameObject			cubeExplosion;
		private	GameObject			gameStateObj;
		public	GameObject			cubeRender;
	
		public void  Start (){
		
			life = lifeLimit;
			
			gameStateObj = GameObject.FindWithTag("GameState");
			
				CheckCubeLife();
	
		}
		
	public void CheckCubeLife(){
		
	
		
		// Indicator i is shown only while life exceeds i, so with life 2 entries 0 and 1 are
		// active and entry 2 is hidden.
		for(i = 0; i < CubeLifeGUI.Length; i++)	
			if(life > i)
				CubeLifeGUI[i].SetActive(true);
			else
				CubeLifeGUI[i].SetActive(false);
	}
	
	
	public IEnumerator LoseLife(){

		life--;
		
		if(life == 0)
			gameStateObj.SendMessage("GameOver");
	
		
		gameObject.SendMessage("Crash");
		gameObject.BroadcastMessage("DamageColor",SendMessageOptions.DontRequireReceiver);
	
		cameraGUI.SendMessage("Shake");
		
		// After the decrement, life indexes the indicator just lost: going from 3 to 2 animates
		// entry 2, and the refresh after the wait hides it only once its clip has played.
		CubeLifeGUI[life].transform.Find("CubeLifeGUIRenderer").gameObject.GetComponent<Animation>().Play("LifeMinus");
		
		Instantiate(cubeExplosion,transform.position, Quaternion.identity);
	
		yield return new WaitForSeconds(CubeLifeGUI[life].transform.Find("CubeLifeGUIRenderer").gameObject.GetComponent<Animation>()["LifeMinus"].length);
		CheckCubeLife();
	}
	
	public IEnumerator AddLife(){
		
		if(life < lifeLimit){
		
			// Before the increment, life indexes the first hidden indicator, so that entry is
			// shown and animated before the count goes up.
			CubeLifeGUI[life].SetActive(true);
			
			gameObject.BroadcastMessage("LifeColor",SendMessageOptions.DontRequireReceiver);
			
			CubeLifeGUI[life].transform.Find("CubeLifeGUIRenderer").gameObject.GetComponent<Animation>().Play("LifePlus");
			
			life++;
		
			yield return new WaitForSeconds(CubeLifeGUI[life - 1].transform.Find("CubeLifeGUIRenderer").gameObject.GetComponent<Animation>()["LifeMinus"].length);
			}
	}
	
}
