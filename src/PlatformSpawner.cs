using UnityEngine;

/// <summary>
/// Builds the tunnel: platforms in a row along z, each with a chance of a cube and a prop.
/// </summary>
public class PlatformSpawner : MonoBehaviour {
	
	public GameObject[] platformsVeryEasy;
	
	//Platform Colors Array (needs Veeeery High-Detailed Graphics settings)
	public Color[] platformColors;
	private int platformColorIndex;
	
	/// <summary>
	/// Distance along z between consecutive platforms.
	/// </summary>
	public int offsetPos;
	private Vector3 platformPos;
	public int platformCount;

	//Cubes, Props
	public GameObject[] cubesPrefabs;
	public int[] cubesProb;
	public GameObject[] propsPrefabs;
	public int[] propsProb;

	// Use this for initialization
	void Start () {
		
		//At the beginning of the game, the player didn't spawn an obstacle yet.
		platformCount = 0;

		//Gets a random number to decide the Platform Color
		platformColorIndex = Random.Range (0, platformColors.Length);

		//Start the Platform Position from (0,0,50)
		platformPos = Vector3.zero;
		// The first platform sits at z = 50; with offsetPos 20 the start row is at 50, 70, 90,
		// 110.
		platformPos.z = 50;

		//Initializes the game with all platforms in their 0 position (Don't need to change this, we're changing poses right after spawning them)
		InitializePlatforms();
	}
	
	//Initializes the game with all platforms in their 0 position
	void InitializePlatforms(){
        
		// Four platforms are laid out at start; later ones come from SpawnPlatform.
		for (int i=0; i < 4; i++) {
			//Spawn from the Easy Prefab
			GameObject platform = Instantiate (platformsVeryEasy[Random.Range(0,10)], platformPos, transform.rotation) as GameObject;
			
			//Changes the colot of the spawned platform using the pre-defined colors. 
			platform.GetComponent<Renderer>().material.color = platformColors[platformColorIndex];
			
			// Colours are used in order and wrap to the first; with 3 colours starting at 2 the
			// sequence is 2, 0, 1, 2.
			if (platformColorIndex+1 < platformColors.Length) { 
				platformColorIndex ++;
			} else {
				platformColorIndex = 0;
			}

			//Change the platforms rotation
			//Will output a number between 0 and 3
			int posRandom = Random.Range(0,4);

			//Decide the rotaion angle wich NEEDS TO BE 90 degrrees
			if (posRandom == 0) {
				// The platform keeps its prefab rotation and gets an extra quarter-turn multiple
				// around z, so every platform stays aligned to a 90 degree step.
				platform.transform.rotation *= Quaternion.Euler (0, 0, 0);
			}
			if (posRandom == 1) {
				platform.transform.rotation *= Quaternion.Euler (0,0,90);
			}
			if (posRandom == 2) {
				platform.transform.rotation *= Quaternion.Euler (0,0,180);
			}
			if (posRandom == 3) {
				platform.transform.rotation *= Quaternion.Euler (0,0,270);
			}

				//The platform was spawned, now we're gonna add 1 to the amount of platform the player have spawned
				platformCount++;
			
				//Change the position to do the same thing again while we don't get the 4 platform in their first position
				platformPos.z += offsetPos;

				//Spawns a cube between platforms
				SpawnCubes ();

				//Spawns prop
				SpawnProps ();
		}
	}
	
	//Calls by the FinishDetector to spawn another platform behind the player when he goes through the next platform
	public void SpawnPlatform(){

		//Spawn from the EasyPlatform Prefab
		GameObject platform = Instantiate(platformsVeryEasy[Random.Range(0,10)], platformPos, transform.rotation) as GameObject;

		//Changes the colot of the spawned platform using the pre-defined colors. 
		platform.GetComponent<Renderer>().material.color = platformColors[platformColorIndex];

		//Do the same but with the emission color
		Color newColor = platformColors [platformColorIndex];
		// Emission uses the same colour at full alpha so the glow is never see-through.
		newColor.a = 1;
		platform.GetComponent<Renderer>().material.SetColor("_EmissionColor", newColor);

		// Same wrap-around as at start, so the colour order continues between the first row and
		// later spawns.
		if(platformColorIndex+1 < platformColors.Length) { 
			platformColorIndex++;
		} else {
			platformColorIndex = 0;
		} 

		//Change the platforms rotation
		//Will output a number between 0 and 3
		int posRandom = Random.Range(0,4);
		
		//Decide the rotaion angle wich NEEDS TO BE 90 degrrees
		if (posRandom == 0) {
			// Same 0, 90, 180 or 270 degree z turn as at start.
			platform.transform.rotation *= Quaternion.Euler (0, 0, 0);
		}
		if (posRandom == 1) {
			platform.transform.rotation *= Quaternion.Euler (0,0,90);
		}
		if (posRandom == 2) {
			platform.transform.rotation *= Quaternion.Euler (0,0,180);
		}
		if (posRandom == 3) {
			platform.transform.rotation *= Quaternion.Euler (0,0,270);
		}

		//The platform was spawned, now we're gonna add 1 to the amount of platform the player have spawned
		platformCount++;
		
		//Change the position to do the same thing again while we don't get the 4 platform in their first position
		platformPos.z += offsetPos;

		//Spawns a cube between platforms
		SpawnCubes ();

		//Spawns prop
		SpawnProps ();
	}

	//Spawns a cube using the cubesProb thresholds
	void SpawnCubes () {

		//Start with CubeIndex 0
		int cubeIndex = 0;

		//Create a number between 1-100
		int cubePercRandom = Random.Range (1, 101);

		//Checks if the number is greater than 50
		if (cubePercRandom > 50) {
			//If the number is greater than 50, the cubes will appear

			//LOOP
			//Tooo lazy to do this manually (6 if's with the same command...) we gonna do this with a simple Loop :]
			for(int i=0; i < cubesProb.Length; i++){
				// cubesProb must hold ascending upper bounds from 51 to 100; the first bound at or
				// above the roll wins. With {70, 100}, a roll of 60 gives index 0 and 85 gives
				// index 1.
				if (cubePercRandom <= cubesProb [i]) {
					cubeIndex = i;

					//Exit the loop
				break;
            }
			}

			//Instantiate the Cube
			Instantiate(cubesPrefabs [cubeIndex], new Vector3(0, 0,platformPos.z-offsetPos), Quaternion.identity);

		}

	}

	//Spawns a prop using the propsProb thresholds
	void SpawnProps () {
		
		//Start with CubeIndex 0
		int propIndex = 0;
		
		//Create a number between 1-100
		int propPercRandom = Random.Range (1, 101);
		
		//Checks if the number is greater than 50
		if (propPercRandom > 50) {

			// Same threshold pick as for cubes; a roll above every bound falls back to prop 0.
			for(int i=0; i < propsProb.Length; i++){
				if (propPercRandom <= propsProb [i]) {
					propIndex = i;
					break;
				}
			}

			//Get the spawn position for prop (Inside the Cylinder)
			float xPos = Random.Range(-14f,14f); 
			// x and y are each in -14 to 14, so props sit within a square around the tunnel axis.
			float yPos = Random.Range(-14f,14f);
			// Props land 20 to 120 units behind the newest platform position, among platforms
			// already placed.
			float zPos = Random.Range(platformPos.z-120,platformPos.z-20);
			
			//Instantiate the Prop
			Instantiate(propsPrefabs [propIndex], new Vector3(xPos, yPos, zPos), Quaternion.identity);
			
		}
	}
}
