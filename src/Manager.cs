/*
 * Runs a turn-based grid game where each move shifts the player one cell while they hunt a key
 * that unlocks a door and an enemy closes in. Each move method plays a footstep, clears the
 * message, shifts the player, then runs wallCheck (edge clamping, key pickup, door) and enemyCheck
 * (enemy step, danger status, death) before counting the turn. Results go out through the static
 * fields status, wall, levelCounter, totalDeaths and totalRooms, which the display scripts read
 * every fixed step. Death and room totals are kept in a JSON file that is loaded when the object
 * is enabled and written when it is disabled.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.IO;

public class Manager : MonoBehaviour
{
    public int playerDeaths = 0;
    public static int totalDeaths;
    public static int totalRooms;
    public int currentRoom = 1;
    private int playerX;
    private int playerY;
    /// <summary>
    /// Static, and reset only when a door opens, so its count carries over between scene loads.
    /// </summary>
    public static int turnCounter = 0;
    public static string status;
    public static string wall;
    public AudioClip MenuSound;
    public AudioClip FootSteps;
    public AudioSource MainAudio;
    public AudioClip DangerBGM;
    public AudioClip wallNoise;
    public AudioClip doorNoise;
    public AudioClip doorOpen;

    public int keyX;
    public int keyY;
    public int doorX;
    public int doorY = 5;

    public bool playerHasKey = false;

    /// <summary>
    /// Start resets this to 1 and each opened door raises it. scoreManager shows it, and enemyMove
    /// uses it so the enemy stays still in the first room.
    /// </summary>
    public static int levelCounter;
    
    [SerializeField]
    private Text statusText;
    private int enemyX;
    private int enemyY;

    public void Save()
    {
        PlayerData data = new PlayerData();
        data.deaths = totalDeaths;
        data.rooms = totalRooms;
        File.WriteAllText(Application.persistentDataPath + "/player.sin", JsonUtility.ToJson(data));
    }

    public void Load()
    {
        if(File.Exists(Application.persistentDataPath + "/player.sin"))
        {
            // A missing file leaves the static totals as they were.
            PlayerData data = JsonUtility.FromJson<PlayerData>(File.ReadAllText(Application.persistentDataPath + "/player.sin"));

            if (data != null)
            {
                totalDeaths = data.deaths;
                totalRooms = data.rooms;
            }


        }
    }

    void OnEnable(){
        Load();
    }

    void OnDisable() {
        Save();
    }

    void Start()
    {
        keyX = 5;
        keyY = 5;
        playerX = Random.Range(1,9);
        playerY = Random.Range(1,9);

        enemyX = 15;
        enemyY = 15;
        status = "Status";
        wall = string.Empty;
        levelCounter = 1;
    }

   void FixedUpdate()
    {
        // Raises totalRooms to the current room, so it keeps the highest room reached.
        if (currentRoom >= totalRooms) {
            totalRooms = currentRoom;
        }
    }


    public void moveUp()
    {
        MainAudio.PlayOneShot(FootSteps);
        wall = string.Empty;
        // Up decrements Y and down increments it.
        playerY--;
        wallCheck();
        // enemyCheck runs before the increment, so enemyMove sees only the turns taken before this
        // one.
        enemyCheck();
        turnCounter++;
    }
    public void moveDown()
    {
        MainAudio.PlayOneShot(FootSteps);
        wall = string.Empty;
        playerY++;
        wallCheck();
        enemyCheck();
        turnCounter++;
    }
    public void moveLeft()
    {
        MainAudio.PlayOneShot(FootSteps);
        wall = string.Empty;
        playerX--;
        wallCheck();
        enemyCheck();
        turnCounter++;
    }
    public void moveRight()
    {
        MainAudio.PlayOneShot(FootSteps);
        wall = string.Empty;
        playerX++;
        wallCheck();
        enemyCheck();
        turnCounter++;
    }

    public void enemyMove()
    {
        if (levelCounter > 1)
        {

            // For example, on a room's seventh move turnCounter is still 6, so the enemy steps;
            // after that it steps on every second move.
            if (turnCounter % 2 == 0)
            {
                if (turnCounter > 4)
                {

                    // Each move steps one cell toward the player on each axis they do not share.
                    if (enemyX < playerX)
                    {
                        enemyX++;
                    }
                    else if (enemyX > playerX)
                    {
                        enemyX--;
                    }
                    if (enemyY < playerY)
                    {
                        enemyY++;
                    }
                    else if (enemyY > playerY)
                    {
                        enemyY--;
                    }
                }

            }
        }
    }
    public void enemyCheck()
    {
        enemyMove();
        // Danger means within two cells on both axes. For example, an enemy at (5,15) and a player
        // at (3,13) differ by 2 and 2, so the danger sound plays.
        if (Mathf.Abs(enemyX - playerX) < 3 && Mathf.Abs(enemyY - playerY) < 3)
        {
            status = "Danger";
            MainAudio.PlayOneShot(DangerBGM);
        }
        else
        {
            status = "Safe";
        }
        // A catch adds a death and loads scene 3. The new total reaches the file through Save,
        // which OnDisable calls.
        if (enemyX == playerX && enemyY == playerY)
        {
            totalDeaths++;
            Handheld.Vibrate();
            SceneManager.LoadScene(3);
        }
    }

    public void resetDeaths()
    {
        // Clears these PlayerPrefs entries as well as the static totals; the file gets the zeros
        // on the next Save.
        PlayerPrefs.SetInt("playerDeaths", 0);
        PlayerPrefs.SetInt("playerRooms", 0);
        totalDeaths = 0;
        totalRooms = 0;
    }

    public void wallCheck()
    {


        // The grid spans 0 to 10 on each axis. A step past an edge is undone, so the player stays
        // in place and hears the wall sound.
        if (playerX < 0)
        {
            wall = "There is a wall here.";
            MainAudio.PlayOneShot(wallNoise);
            playerX++;
        }
        if (playerX > 10)
        {
            wall = "There is a wall here.";
            MainAudio.PlayOneShot(wallNoise);
            playerX--;
        }
        if (playerY < 0)
        {
            wall = "There is a wall here.";
            MainAudio.PlayOneShot(wallNoise);
            playerY++;
        }
        if (playerY > 10)
        {
            wall = "There is a wall here.";
            MainAudio.PlayOneShot(wallNoise);
            playerY--;
        }
        if (playerX == keyX && playerY == keyY)
        {
            wall = "You found a key.";
            MainAudio.PlayOneShot(wallNoise);
            Handheld.Vibrate();
            playerHasKey = true;
            // Moving the key to (20,20) puts it outside the grid, so it cannot be picked up again.
            keyX = 20;
            keyY = 20;
        }
        // Matches any cell at or left of doorX on row doorY.
        if (playerX <= doorX && playerY == doorY)
        {
            if (playerHasKey == true)
            {
                wall = "you opened the door";
                MainAudio.PlayOneShot(doorOpen);
                levelCounter++;
                currentRoom++;
                turnCounter = 0;
                // Random.Range with ints excludes the upper bound, so the player and the key land
                // on 1 to 8.
                playerX = Random.Range(1, 9);
                playerY = Random.Range(1, 9);
                // The enemy restarts outside the grid and has to walk in.
                enemyX = 5;
                enemyY = 15;
                keyX = Random.Range(1, 9);
                keyY = Random.Range(1, 9);
                playerHasKey = false;
            }
            else
            {
                wall = "A locked door.";
                MainAudio.PlayOneShot(doorNoise);
            }
        }
    }

    /// <summary>
    /// Loads the scene at the given build index.
    /// </summary>
    public void sceneChange(int sceneIndex) {
        SceneManager.LoadScene(sceneIndex);
    }
}

/// <summary>
/// Shape of the JSON in player.sin. JsonUtility needs the Serializable attribute and public fields.
/// </summary>
[System.Serializable]
class PlayerData
{
   public int deaths;
   public int rooms;
}
