/*
 * Drives Host with the words a player types and checks the returned texts, Manager's static totals
 * and the save file. xUnit builds a new GameTests for each test, so the constructor gives every
 * test an empty temp folder as the save path and zeroes the static totals left by earlier tests.
 * AtCorner puts the player at 0,0, and OpenDoor starts from there to reach room 2, which the enemy
 * test then uses.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests
{
    /// <summary>
    /// A new folder for each test, so no test sees another's save file.
    /// </summary>
    private string folder = Directory.CreateTempSubdirectory().FullName;

    public GameTests()
    {
        Application.persistentDataPath = folder;
        Manager.totalDeaths = 0;
        Manager.totalRooms = 0;
    }

    private static List<string> Press(Host host, string word, int times)
    {
        // With times 0 the result stays null; otherwise only the last press's texts are returned.
        List<string> texts = null;
        for (int i = 0; i < times; i++)
        {
            texts = host.Press(word);
        }
        return texts;
    }

    // Ten steps up and ten left end at 0,0 from any start; the key is moved out of the way.
    private static Host AtCorner(Host host)
    {
        host.manager.keyX = 20;
        Press(host, "up", 10);
        Press(host, "left", 10);
        return host;
    }

    private static Host OpenDoor()
    {
        Host host = AtCorner(new Host());
        // Five steps down from 0,0 reach the locked door.
        Assert.Contains("wallText: A locked door.", Press(host, "down", 5));
        // The key at 1,5 lies one step right of the door cell, so "right" finds it and "left"
        // steps back and opens the door into room 2.
        host.manager.keyX = 1;
        host.manager.keyY = 5;
        Assert.Contains("wallText: You found a key.", host.Press("right"));
        List<string> texts = host.Press("left");
        Assert.Contains("wallText: you opened the door", texts);
        Assert.Contains("playerScore: Room: 2", texts);
        return host;
    }

    [Fact]
    public void StepPastTheEdgeHitsAWall()
    {
        Host host = AtCorner(new Host());
        Assert.Contains("wallText: There is a wall here.", host.Press("up"));
        // An empty wallText means no message; stepping back to 0,0 and up again shows the wall
        // once more.
        Assert.Contains("wallText: ", host.Press("down"));
        Assert.Contains("wallText: ", host.Press("up"));
        Assert.Contains("wallText: There is a wall here.", host.Press("up"));
    }

    [Fact]
    public void KeyOpensTheLockedDoorIntoRoomTwo()
    {
        OpenDoor();
    }

    [Fact]
    public void EnemyInRoomTwoWarnsThenCatches()
    {
        Host host = AtCorner(OpenDoor());
        host.Press("right");
        // Waiting at 1,0, the enemy from 5,15 comes within two cells on the 30th turn and, once it
        // shares the player's column, walks straight in to catch on the 34th.
        Assert.Contains("playerStatus: Danger", Press(host, "up", 9));
        // After the catch only the death scene's two texts remain, so the list is compared whole.
        Assert.Equal(new List<string> { "deathCounter: 1", "roomCounter: 2" }, Press(host, "up", 4));
    }

    [Fact]
    public void TotalsAreSavedWhenASceneClosesAndLoadedWhenOneOpens()
    {
        string file = Path.Combine(folder, "player.sin");
        // The save file starts at 4 deaths and 6 rooms, which the new Host loads as it opens.
        File.WriteAllText(file, "{\"deaths\":4,\"rooms\":6}");
        Host host = new Host();
        Assert.Equal(4, Manager.totalDeaths);
        Manager.totalDeaths = 5;
        // Closing the first scene writes the current totals, so the 5 set above reaches the file.
        host.Press("scene 1");
        Assert.Equal("{\"deaths\":5,\"rooms\":6}", File.ReadAllText(file));
        // A file holding "null" leaves the totals as they were, so 5 remains.
        File.WriteAllText(file, "null");
        new Host();
        Assert.Equal(5, Manager.totalDeaths);
    }

    [Fact]
    public void SceneChangeBuildsTheAskedScene()
    {
        Host host = new Host();
        // Deaths read 0 after the constructor's reset; rooms read 1 because the first room was
        // reached.
        Assert.Equal(new List<string> { "deathCounter: 0", "roomCounter: 1" }, host.Press("scene 3"));
        Assert.Contains("playerScore: Room: 1", host.Press("scene 1"));
    }

    [Fact]
    public void TotalRoomsKeepsTheHighestRoomReached()
    {
        Manager.totalRooms = 5;
        new Host().Press("up");
        Assert.Equal(5, Manager.totalRooms);
    }

    [Fact]
    public void ResetZeroesTheSavedCounters()
    {
        Manager.totalDeaths = 3;
        Manager.totalRooms = 4;
        Host host = new Host();
        host.Press("scene 3");
        Assert.Contains("deathCounter: 0", host.Press("reset"));
        // Closing the death scene writes the zeroed totals to the file.
        host.Send("OnDisable");
        Assert.Contains("\"deaths\":0", File.ReadAllText(Path.Combine(folder, "player.sin")));
    }
}
