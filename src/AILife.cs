using UnityEngine;

public class AILife : MonoBehaviour {
	
	public int life; // enemy's life
	public int lifeLimit = 3; // maximun enemy's life
	public GameObject cubeExplosion; // enemy's particle when it destroyed
	private GameObject gameStateObj;
	
	public GameObject cubeRender; // enemy's cube
	
	// Use this for initialization
	void Start () {
		life = lifeLimit; // set enemy's life based on it maximun
		gameStateObj = GameObject.FindWithTag("GameState");
	}
	
	public void LoseLife(){ // function when the enemy are hitted
		life --; // decrease the life
		// Only the exact drop to zero disables movement and schedules destruction 1.5 s later; the
		// hit effects below still run on that hit.
		if(life == 0)
        {
			GetComponent<AIMovements>().enabled = false;
			Destroy(gameObject,1.5f);
		}
		gameObject.SendMessage("Crash"); // if the enemy are hitted it falldown is lower
		cubeRender.SendMessage("DamageColor");
		Instantiate(cubeExplosion,transform.position,Quaternion.identity); // instantiate the enemy's particles
	}
	
	public void AddLife(){ // enemy recover it life
		// Life never rises above lifeLimit.
		if(life < lifeLimit){
			cubeRender.SendMessage("LifeColor");
			life ++;
		}
	}
}
