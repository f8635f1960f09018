// The host's part of Unity: builds the scenes that the game's scripts expect, with their Inspector
// fields set, as Unity would load them. Prefabs are plain GameObjects with no art.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    // The title scene: the title and its shadow, and a blinking "touch to start" image.
    public static LanguageSetting BuildTitle(out Image touchToStart)
    {
        SceneManager.LoadScene("start");
        LanguageSetting title = new GameObject("Title").AddComponent<LanguageSetting>();
        title.m_TitleText = Label("TitleText");
        title.m_TitleTextShadow = Label("TitleTextShadow");

        GameObject touch = new GameObject("TouchToStart");
        touchToStart = touch.AddComponent<Image>();
        touch.AddComponent<FadeAni>();
        return title;
    }

    // The game scene, wired as GameManager's Inspector would be. Its Start runs on the first frame.
    public static GameManager BuildGame(int numEnemyTanks, int numObstacles)
    {
        SceneManager.LoadScene("game");
        GameObject root = new GameObject("GameManager");
        GameManager game = root.AddComponent<GameManager>();
        game.m_BGM = root.AddComponent<AudioSource>();
        game.m_BGM1 = new AudioClip { name = "BGM1" };
        game.numEnemyTanks = numEnemyTanks;
        game.numObstacles = numObstacles;

        game.m_TimeText = Label("TimeText");
        game.m_CoinText = Label("KillsText");
        game.m_MessageText = Label("MessageText");
        game.notiText = Hidden("NotiText");
        game.notiText.AddComponent<Text>();
        game.notiText.AddComponent<fadeOutOffText>();
        game.guide_Go = new GameObject("Guide");
        game.DialogueUI = Hidden("DialogueUI");
        game.EnemyArrow = new GameObject("EnemyArrow");

        game.m_CameraControl = new GameObject("CameraRig").AddComponent<CameraControl>();
        game.m_CameraControl.m_Camera = new GameObject("Camera").AddComponent<Camera>();

        game.playerTank = Unit("Tank", 100f);
        game.m_Tanks = new TankManager[] { new TankManager { m_Instance = game.playerTank, m_SpawnPoint = new GameObject("SpawnPoint1").transform, m_ColoredPlayerText = "PLAYER 1" } };
        game.m_TankPrefab = Unit("Tank", 100f);

        game.Prefab_cactus = new GameObject("Cactus");
        game.Prefab_rock01 = new GameObject("Rocks01");
        game.Prefab_rock02 = new GameObject("Rocks02");
        game.Prefab_rock03 = new GameObject("Rocks03");
        game.Prefab_column01 = new GameObject("Column01");
        game.Prefab_column02 = new GameObject("Column02");
        game.Prefab_tree = new GameObject("Tree");
        // The obstacle spawner reuses obstacles by name and has no palm tree name, so the palm tree
        // goes by the tree's name.
        game.Prefab_palmtree = new GameObject("Tree");
        game.Prefab_dune01 = new GameObject("Dunes01");
        game.Prefab_dune02 = new GameObject("Dunes02");
        game.Prefab_cow = new GameObject("Cow");
        game.Prefab_crater01 = new GameObject("Crater01");
        game.Prefab_ruin01 = new GameObject("Ruins01");

        game.TankEnemyPrefab = Unit("Tank_Enemy", 100f);
        game.TankEnemyBigPrefab = Unit("Tank_Enemy_Big", 500f);
        game.TankEnemyZombiePrefab = Unit("Tank_Enemy_Zombie", 100f);
        game.TankEnemyZombieKingPrefab = Unit("Tank_Enemy_ZombieKing", 200f);
        game.TankEnemyMissilePrefab = Unit("Tank_Enemy_Rocket", 100f);
        game.TankEnemyHumbeePrefab = Unit("Tank_Enemy_Humbee", 100f);
        game.TankEnemyHumbeeGunnerPrefab = Unit("Tank_Enemy_HumbeeGUN", 100f);
        game.Car01Prefab = Unit("Car_NPC_Car1", 100f);
        game.Car02Prefab = Unit("Car_NPC_Car2", 100f);
        game.Car03Prefab = Unit("Car_NPC_Car3", 100f);
        game.Car04Prefab = Unit("Car_NPC_Car4", 100f);
        game.Car05Prefab = Unit("Car_NPC_Car5", 100f);
        game.Car06TransportPrefab = Unit("Car_NPC_Car6_transporter", 100f);
        game.Car07BusPrefab = Unit("Car_NPC_Car7_bus", 100f);

        // The item boxes wait hidden in the scene until the spawner moves one and switches it on.
        game.ItemHPPrefab = Hidden("Item_HP");
        game.ItemSuperBombPrefab = Hidden("Item_SuperBomb");
        game.ItemMachineGunPrefab = Hidden("Item_MachineGun");
        return game;
    }

    // Shows the game over text, which fades and then loads the start scene.
    public static Text ShowGameOver()
    {
        Text text = Label("GameOverText");
        text.text = "GAME OVER";
        text.gameObject.AddComponent<GameOverText>();
        return text;
    }

    private static Text Label(string name)
    {
        return new GameObject(name).AddComponent<Text>();
    }

    private static GameObject Hidden(string name)
    {
        GameObject hidden = new GameObject(name);
        hidden.SetActive(false);
        return hidden;
    }

    private static GameObject Unit(string name, float health)
    {
        GameObject unit = new GameObject(name);
        unit.AddComponent<TankHealth>().m_CurrentHealth = health;
        return unit;
    }
}
