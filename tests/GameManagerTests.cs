/*
 * Each test builds a game scene with Scenes.BuildGame, whose two numbers become the starting unit
 * and obstacle counts once the first frame has run. It then advances the shared player loop by
 * whole seconds or single frames, and checks GameManager's lists, texts, flags and positions.
 * Health and AssertOffset read back unit state and placement, measured from the player tank.
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in engine is one world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds the game scene as the example does and runs the stand-in's player loop. GameManager's
// Start runs on the first frame; later waves come every 19 seconds and obstacle cycles every 22.
public class GameManagerTests
{
    /// <summary>
    /// Running one frame is enough for GameManager's Start to happen.
    /// </summary>
    private const float Frame = PlayerLoop.FrameLength;

    private static float Health(GameObject unit)
    {
        return unit.GetComponent<TankHealth>().m_CurrentHealth;
    }

    /// <summary>
    /// Only x and z are checked, so height never matters, and the bounds are inclusive with a
    /// little float slack.
    /// </summary>
    private static void AssertOffset(Vector3 offset, float min, float max)
    {
        Assert.InRange(offset.x, min, max);
        Assert.InRange(offset.z, min, max);
    }

    [Fact]
    public void StartOpensASessionAroundThePlayer()
    {
        GameManager game = Scenes.BuildGame(3, 4);
        game.playerTank.transform.position = new Vector3(10f, 0f, -20f);
        // Health is switched off here so that the check further down shows Start turning it back
        // on.
        game.playerTank.GetComponent<TankHealth>().enabled = false;
        // These three seconds include the first frame, which is why the timer reads 3 below.
        PlayerLoop.Run(3f);

        Assert.Same(game.m_BGM1, game.m_BGM.clip);
        Assert.True(game.m_BGM.isPlaying);
        Assert.True(game.DialogueUI.activeSelf);
        Assert.False(game.guide_Go.activeSelf);
        Assert.False(game.notiText.activeSelf);
        Assert.Equal("0 KILLS", game.m_CoinText.text);
        Assert.Equal("TIME 3", game.m_TimeText.text);
        Assert.Equal(3, game.EnemyList.Count);
        foreach (GameObject zombie in game.EnemyList)
        {
            Assert.Equal("Tank_Enemy_Zombie(Clone)", zombie.name);
            AssertOffset(zombie.transform.position - game.playerTank.transform.position, 29.99f, 44.01f);
        }
        Assert.Equal(4, game.ObstacleList.Count);
        Assert.True(game.playerTank.GetComponent<TankHealth>().enabled);
        Assert.Equal(game.playerTank.transform.position, game.m_CameraControl.transform.position);

        // Starting a second session and running its first frame leaves exactly one banner request.
        Scenes.BuildGame(3, 4);
        PlayerLoop.Run(Frame);
        Assert.Single(BannerView.Requests);
    }

    [Fact]
    public void ObstaclesComeEachCycleAndInactiveOnesAreReusedFirst()
    {
        GameManager game = Scenes.BuildGame(0, 3);
        // With the player far from the origin, the offsets show that obstacles are placed around
        // the tank, not around the world origin.
        game.playerTank.transform.position = new Vector3(1000f, 0f, 0f);
        PlayerLoop.Run(Frame);
        Assert.Equal(3, game.ObstacleList.Count);
        foreach (GameObject obstacle in game.ObstacleList)
        {
            AssertOffset(obstacle.transform.position - game.playerTank.transform.position, -800f, 800f);
            // Switching every obstacle off lets the next cycle show that inactive ones are reused
            // before new ones are made.
            obstacle.SetActive(false);
        }

        // One frame plus 21.9 seconds is still short of the 22-second cycle; the next 0.1 seconds
        // reaches it.
        PlayerLoop.Run(21.9f);
        Assert.Equal(3, game.ObstacleList.Count);
        PlayerLoop.Run(0.1f);
        // The first attempt switches all three on at one spot; the other two make new ones.
        Assert.Equal(5, game.ObstacleList.Count);
        Assert.All(game.ObstacleList, o => Assert.True(o.activeSelf));
        Assert.Single(game.ObstacleList.Take(3).Select(o => o.transform.position).Distinct());

        // Without a player tank, a cycle places nothing new.
        game.playerTank = null;
        PlayerLoop.Run(22f);
        Assert.Equal(5, game.ObstacleList.Count);
    }

    [Fact]
    public void WavesComeEvery19SecondsAndNoneWhilePaused()
    {
        GameManager game = Scenes.BuildGame(2, 0);
        PlayerLoop.Run(Frame);
        PlayerLoop.Run(18.9f);
        Assert.Equal(2, game.EnemyList.Count);
        PlayerLoop.Run(0.1f);
        Assert.Equal(4, game.EnemyList.Count);

        // While paused, no wave comes, and raising the set while paused changes nothing either.
        game.isPaused = true;
        PlayerLoop.Run(19f);
        Assert.Equal(4, game.EnemyList.Count);
        game.enemySet = 3;
        PlayerLoop.Run(19f);
        Assert.Equal(4, game.EnemyList.Count);
    }

    [Fact]
    public void DeadUnitsAreReusedAndRefilledByKind()
    {
        GameManager game = Scenes.BuildGame(1, 0);
        PlayerLoop.Run(Frame);
        GameObject zombie = game.EnemyList[0];
        zombie.GetComponent<TankHealth>().m_CurrentHealth = 0f;
        zombie.SetActive(false);
        // The dead zombie is switched back on with full health instead of a new unit being made,
        // so the list keeps one entry.
        PlayerLoop.Run(19f);
        Assert.Single(game.EnemyList);
        Assert.True(zombie.activeSelf);
        Assert.Equal(100f, Health(zombie));

        // The health a reused unit gets depends on the set: a King comes back with 150 at set 2
        // and 200 at set 3, and a Big with 500 at set 5. Each wave reuses the dead unit, so the
        // list ends at 1 + 3 = 4.
        foreach ((int set, GameObject prefab, float health) in new[] { (2, game.TankEnemyZombieKingPrefab, 150f), (3, game.TankEnemyZombieKingPrefab, 200f), (5, game.TankEnemyBigPrefab, 500f) })
        {
            GameObject dead = UnityEngine.Object.Instantiate(prefab, new Vector3(), Quaternion.Euler(0f, 0f, 0f));
            dead.GetComponent<TankHealth>().m_CurrentHealth = 0f;
            game.EnemyList.Add(dead);
            game.enemySet = set;
            PlayerLoop.Run(19f);
            Assert.Equal(health, Health(dead));
        }
        Assert.Equal(4, game.EnemyList.Count);
    }

    private const string Cars = "Car_NPC_Car1 Car_NPC_Car2 Car_NPC_Car3 Car_NPC_Car4 Car_NPC_Car5 Car_NPC_Car6_transporter Car_NPC_Car7_bus";

    [Theory]
    [InlineData(1, "Tank_Enemy_Zombie")]
    [InlineData(2, "Tank_Enemy_Zombie Tank_Enemy_ZombieKing")]
    [InlineData(3, "Tank_Enemy_Zombie Tank_Enemy_ZombieKing " + Cars)]
    [InlineData(4, "Tank_Enemy_Zombie Tank_Enemy_ZombieKing " + Cars)]
    [InlineData(5, "Tank_Enemy_Zombie Tank_Enemy_ZombieKing Tank_Enemy_Big " + Cars)]
    [InlineData(6, "Tank_Enemy_Zombie Tank_Enemy_ZombieKing Tank_Enemy_Big Tank_Enemy_Rocket Tank_Enemy_Humbee Tank_Enemy_HumbeeGUN " + Cars)]
    public void EachSetCreatesOnlyItsOwnKinds(int set, string kinds)
    {
        // A wave adds as many units as the scene started with, so 30 becomes 60, and only the 30
        // new ones are checked against the set's kinds.
        GameManager game = Scenes.BuildGame(30, 0);
        PlayerLoop.Run(Frame);
        game.enemySet = set;
        PlayerLoop.Run(19f);
        Assert.Equal(60, game.EnemyList.Count);
        // Sets 3 and 4 allow the same kinds.
        Assert.All(game.EnemyList.Skip(30), unit => Assert.Contains(unit.name.Replace("(Clone)", string.Empty), kinds.Split(' ')));
    }

    [Fact]
    public void ItemBoxLandsAtAFifthOfTheNewUnitsOffset()
    {
        GameManager game = Scenes.BuildGame(1, 0);
        PlayerLoop.Run(Frame);
        // Exactly one of the three item prefabs is active after Start, and that one is the box
        // that was placed.
        GameObject box = new[] { game.ItemHPPrefab, game.ItemSuperBombPrefab, game.ItemMachineGunPrefab }.Single(item => item.activeSelf);
        Vector3 unitOffset = game.EnemyList[0].transform.position - game.playerTank.transform.position;
        Vector3 boxOffset = box.transform.position - game.playerTank.transform.position;
        // For example, a unit at offset (35, 0, -40) puts the box at (7, 0, -8).
        Assert.Equal(unitOffset.x / 5f, boxOffset.x, 3);
        Assert.Equal(unitOffset.z / 5f, boxOffset.z, 3);
    }

    [Fact]
    public void EnemyArrowPointsAtTheLastLivingUnit()
    {
        GameManager game = Scenes.BuildGame(2, 0);
        PlayerLoop.Run(Frame);
        game.numEnemyTanks = 0;
        game.EnemyList[0].transform.position = new Vector3(-50f, 0f, 0f);
        game.EnemyList[1].transform.position = new Vector3(50f, 0f, 0f);
        // With units at x = -50 and x = +50, the arrow faces +x toward the later one in the list.
        PlayerLoop.Run(19f);
        Assert.Equal(1f, game.EnemyArrow.transform.forward.x, 3);

        // Once that unit has zero health, the next wave turns the arrow to the earlier, living
        // unit.
        game.EnemyList[1].GetComponent<TankHealth>().m_CurrentHealth = 0f;
        PlayerLoop.Run(19f);
        Assert.Equal(-1f, game.EnemyArrow.transform.forward.x, 3);
    }

    [Fact]
    public void TimerCountsWholeSecondsAndHoldsWhilePaused()
    {
        GameManager game = Scenes.BuildGame(0, 0);
        PlayerLoop.Run(Frame);
        // One frame more than the three seconds in the first test reaches the fourth tick.
        PlayerLoop.Run(3f);
        Assert.Equal("TIME 4", game.m_TimeText.text);

        game.isPaused = true;
        // Clearing the text shows that it is still rewritten while paused, although m_Time stays
        // at 4.
        game.m_TimeText.text = string.Empty;
        PlayerLoop.Run(2f);
        Assert.Equal(4, game.m_Time);
        Assert.Equal("TIME 4", game.m_TimeText.text);
    }

    [Fact]
    public void KillsArePraisedEveryTenthAndRaiseTheSetEverySixteenth()
    {
        GameManager game = Scenes.BuildGame(0, 0);
        PlayerLoop.Run(Frame);
        // Each check below must see only what one PrintScore call showed, so the dialogue and the
        // notice are hidden after every call.
        game.DialogueUI.SetActive(false);
        for (int kill = 1; kill <= 32; kill++)
        {
            game.PrintScore();
            Assert.Equal(kill + " KILLS", game.m_CoinText.text);
            Assert.Equal(kill % 10 == 0, game.notiText.activeSelf);
            // For example, kill 20 shows the notice, leaves the set at 1 and keeps the dialogue
            // hidden; kills 16 and 32 raise the set and show the dialogue.
            Assert.Equal(kill / 16, game.enemySet);
            Assert.Equal(kill % 16 == 0, game.DialogueUI.activeSelf);
            if (kill % 10 == 0)
            {
                Assert.Equal(game.str_noti + kill + " kills!", game.notiText.GetComponent<Text>().text);
            }
            game.notiText.SetActive(false);
            game.DialogueUI.SetActive(false);
        }
    }

    [Fact]
    public void ReviveHandsThePlayerANewTankAndSpawnsAroundIt()
    {
        GameManager game = Scenes.BuildGame(2, 3);
        PlayerLoop.Run(Frame);
        GameObject spawnPoint = new GameObject("SpawnPoint");
        // A far spawn point separates the new units and obstacles from those placed around the old
        // tank.
        spawnPoint.transform.position = new Vector3(5000f, 0f, 5000f);
        game.Revive(spawnPoint.transform);

        Assert.Equal(game.m_TankPrefab.name + "(Clone)", game.playerTank.name);
        Assert.Same(spawnPoint.transform, game.playerTank.transform.parent);
        Assert.Equal(spawnPoint.transform.position, game.playerTank.transform.position);
        Assert.Equal(spawnPoint.transform.position, game.m_CameraControl.transform.position);
        // Revive adds the starting counts again: two more units and three more obstacles around
        // the new tank.
        Assert.Equal(4, game.EnemyList.Count);
        foreach (GameObject zombie in game.EnemyList.Skip(2))
        {
            AssertOffset(zombie.transform.position - game.playerTank.transform.position, 29.99f, 44.01f);
        }
        Assert.Equal(6, game.ObstacleList.Count);
        foreach (GameObject obstacle in game.ObstacleList.Skip(3))
        {
            AssertOffset(obstacle.transform.position - game.playerTank.transform.position, -800f, 800f);
        }

        // The loops restart rather than run twice: one tick a second, one wave each 19 seconds.
        int time = game.m_Time;
        // Nineteen seconds after Revive, the timer has advanced by exactly 19 and exactly one wave
        // has added two units.
        PlayerLoop.Run(19f);
        Assert.Equal(time + 19, game.m_Time);
        Assert.Equal(6, game.EnemyList.Count);
    }
}
