/*
 * Builds the main menu's track by placing platform prefabs one after another along z, offsetPos
 * apart. Start places four; SpawnPlatform adds one more at the next free position each time it is
 * called. Each platform takes the next colour from a palette that starts at a random entry and
 * wraps around, and gets a random turn of 0, 90, 180 or 270 degrees about z. platformPos always
 * holds the z where the next platform goes, and the cube and prop helpers place their objects from
 * it.
 */
using UnityEngine;

public class PlatformSpawnerMainMenu : MonoBehaviour
{
    //variables for spawning easy platforms
    public GameObject[] platformsVeryEasy;
    public Color[] platformColors;
    private int platformColorIndex;
    public int offsetPos;
    private Vector3 platformPos;
    public int platformCount;

    //variable for spawning environment cubes
    public GameObject[] cubesPrefabs;
    public int[] cubesProb;

    //variable for spawning decorative cubes
    public GameObject[] propsPrefabs;
    public int[] propsProb;

    // Use this for initialization
    void Start()
    {
        platformCount = 0;
        // The random start makes each run begin on a different colour.
        platformColorIndex = Random.Range(0, platformColors.Length);
        platformPos = Vector3.zero;
        InitializePlatforms();
    }

    //--------------------------------------
    //METODO PARA COLOCAR 4 PLATAFORMAS EN LA ESCENA
    //--------------------------------------
    private void InitializePlatforms()
    {
        // With offsetPos 30, the four platforms go at z 0, 30, 60 and 90, and platformPos ends at
        // 120 for the next one.
        for (int i = 0; i < 4; i++)
        {
            // The integer Random.Range(0, 10) gives 0 to 9, so platformsVeryEasy needs at least
            // ten prefabs.
            GameObject currentPlatform =
                Instantiate(platformsVeryEasy[Random.Range(0, 10)], platformPos,
                this.transform.rotation) as GameObject;
            // Reading Renderer.material gives this platform its own material copy, so setting the
            // colour does not affect the other platforms.
            currentPlatform.GetComponent<Renderer>().material.color =
                platformColors[platformColorIndex];

            // Cycles through the palette; with three colours and a start at 2, the order is 2, 0,
            // 1, 2.
            if (platformColorIndex + 1 < platformColors.Length)
            {
                platformColorIndex++;
            }
            else
            {
                platformColorIndex = 0;
            }

            //random rotación de plataforma
            int random = Random.Range(0, 4);
            // Multiplying by the Euler turn spins the platform about its own z axis, the direction
            // the track runs; case 0 leaves it unchanged.
            switch (random)
            {
                case 0:
                    currentPlatform.transform.rotation *=
                        Quaternion.Euler(0, 0, 0);
                    break;

                case 1:
                    currentPlatform.transform.rotation *=
                        Quaternion.Euler(0, 0, 90);
                    break;

                case 2:
                    currentPlatform.transform.rotation *=
                        Quaternion.Euler(0, 0, 180);
                    break;

                case 3:
                    currentPlatform.transform.rotation *=
                        Quaternion.Euler(0, 0, 270);
                    break;
            }

            //contador de plataformas y distacia entre plataformas
            platformCount++;
            // Moves platformPos on after each placement, so it is always one step ahead of the
            // last platform.
            platformPos.z += offsetPos;
        }
    }

    //--------------------------------
    //METODO PARA GENERAR UNA PLATAFORMA COMO SE DEBE
    //--------------------------------
    public void SpawnPlatform()
    {
        //generando plataformas faciles
        GameObject currentPlatform =
            Instantiate(platformsVeryEasy[Random.Range(0, 10)],
            platformPos, this.transform.rotation) as GameObject;
        // Follows the same steps as one pass of InitializePlatforms, continuing its colour cycle
        // and position.
        currentPlatform.GetComponent<Renderer>().material.color =
                    platformColors[platformColorIndex];

        if (platformColorIndex + 1 < platformColors.Length)
        {
            platformColorIndex++;
        }
        else
        {
            platformColorIndex = 0;
        }

        //random rotación de plataforma
        int random = Random.Range(0, 4);
        switch (random)
        {
            case 0:
                currentPlatform.transform.rotation *=
                    Quaternion.Euler(0, 0, 0);
                break;

            case 1:
                currentPlatform.transform.rotation *=
                    Quaternion.Euler(0, 0, 90);
                break;

            case 2:
                currentPlatform.transform.rotation *=
                    Quaternion.Euler(0, 0, 180);
                break;

            case 3:
                currentPlatform.transform.rotation *=
                    Quaternion.Euler(0, 0, 270);
                break;
        }

        //contador de plataformas y distacia entre plataformas
        platformCount++;
        // After this step, platformPos.z - offsetPos is the z of the platform just placed.
        platformPos.z += offsetPos;
    }

    //-----------------------------
    //METODO PARA SPAWNEAR LOS CUBOS DEL ENTORNO
    //-----------------------------
    private void SpawnCubes()
    {
        // Stays 0 if no threshold matches, so the first prefab is the fallback.
        int cubeToSpawn = 0;
        // rand runs from 1 to 100, and values up to 50 spawn nothing, so about half the calls
        // place a cube.
        int rand = Random.Range(1, 101);
        if (rand > 50)
        {
            for (int i = 0; i < cubesProb.Length; i++)
            {
                // cubesProb is read as rising cumulative limits: with {70, 90, 100}, rand 80 fails
                // the first and passes the second, giving prefab 1.
                if (rand <= cubesProb[i])
                {
                    cubeToSpawn = i;
                    break;
                }
            }
            // Placed on the track's centre line at the z of the most recent platform.
            Instantiate(cubesPrefabs[cubeToSpawn],
                new Vector3(0, 0, platformPos.z - offsetPos),
                Quaternion.identity);
        }
    }

    //------------------------------
    //METODO PARA SPAWNEAR LOS CUBOS DE ADORNO
    //------------------------------
    private void SpawnProps()
    {
        int prop = 0;
        // Same 50 percent gate and cumulative pick as SpawnCubes, this time over propsProb.
        int rand = Random.Range(1, 101);
        if (rand > 50)
        {
            for (int i = 0; i < propsProb.Length; i++)
            {
                if (rand <= propsProb[i])
                {
                    prop = i;
                    break;
                }
            }
            // The float Random.Range includes both ends, so x and y fall anywhere from -14 to 14
            // around the track.
            float xPos = Random.Range(-14.0f, 14.0f);
            float yPos = Random.Range(-14.0f, 14.0f);
            // With the next platform at z 120, the prop lands between z 0 and 100, behind the
            // newest platforms.
            float zPos = Random.Range(platformPos.z - 120, platformPos.z - 20);
            Instantiate(propsPrefabs[prop], new Vector3(xPos, yPos, zPos),
                Quaternion.identity);
        }
    }
}
