/*
 * Runs a single-player tank survival session. Start resets the counters, UI text and pools,
 * requests a bottom banner ad once per app run, aims the camera at playerTank, and launches three
 * endless coroutines: SpawnNewObstacle places scenery around the player every 22 seconds,
 * SpawnNewEnemyTank places enemies and power-up items every 19 seconds, and StartTimer counts
 * seconds into m_Time. Each PrintScore call counts a kill in rewardCoin, shows praise on every
 * tenth kill and raises enemySet on every sixteenth. enemySet is what the enemy spawner reads to
 * pick its enemy mix, spawn distance and restored health. Both spawners recycle entries of
 * ObstacleList (inactive) and EnemyList (health at or below zero) before instantiating, all three
 * loops read the shared isPaused flag, and Revive swaps in a new player tank and restarts the
 * loops while the round methods drive the TankManager array in m_Tanks.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using GoogleMobileAds.Api;

public class GameManager : MonoBehaviour
{
    public AudioSource m_BGM;                       // Background Music 
    /// <summary>
    /// Clip that Start assigns to m_BGM and starts playing, replacing whatever clip the source held
    /// in the scene.
    /// </summary>
    public AudioClip m_BGM1;

    /// <summary>
    /// Static, so it outlives scene reloads within one app run; once RequestBanner has set it,
    /// later Start calls skip requesting another banner.
    /// </summary>
    private static bool isAdsBannerSet = false;

    public GameObject notiText;                     // Reward Text
    /// <summary>
    /// Praise line picked at random by PrintScore and placed before the kill count in notiText; it
    /// ends in a newline, or is a single space when no praise is drawn.
    /// </summary>
    public string str_noti = string.Empty;

    public CameraControl m_CameraControl;           // Reference to the CameraControl script for control during different phases.
    public Text m_MessageText;                      // Reference to the overlay Text to display winning text, etc.

    /// <summary>
    /// Shows "TIME " followed by m_Time; StartTimer rewrites it once a second, paused or not.
    /// </summary>
    public Text m_TimeText;
    /// <summary>
    /// Shows rewardCoin as "n KILLS"; set in Start and again on every PrintScore call.
    /// </summary>
    public Text m_CoinText;
    public GameObject m_TankPrefab;                 // Reference to the prefab the players will control.
    public TankManager[] m_Tanks;                   // A collection of managers for enabling and disabling different aspects of the tanks.
    /// <summary>
    /// Player tank around which every obstacle, enemy and item position is computed, and the
    /// camera's only target; Revive replaces it with a fresh instance.
    /// </summary>
    public GameObject playerTank;
    public GameObject groundBG;
    /// <summary>
    /// Direction indicator whose forward vector SpawnNewEnemyTank turns toward a living enemy at
    /// the end of each spawn cycle.
    /// </summary>
    public GameObject EnemyArrow;

    /// <summary>
    /// Shared pause flag. While it is true, StartTimer stops adding to m_Time and both spawners
    /// skip their spawn attempts, but all three coroutines keep looping and waiting out their
    /// periods, so play resumes on the next scheduled pass after it clears.
    /// </summary>
    public bool isPaused;
    public GameObject[] Obstacles;
    public GameObject[] EnemyTanks;

    /// <summary>
    /// Number of spawn attempts SpawnNewEnemyTank makes per cycle; each attempt either revives a
    /// dead enemy from EnemyList or instantiates a new one.
    /// </summary>
    public int numEnemyTanks;
    /// <summary>
    /// Number of spawn attempts SpawnNewObstacle makes per cycle; each attempt either revives
    /// inactive obstacles or instantiates one.
    /// </summary>
    public int numObstacles;

    /// <summary>
    /// Pool of every enemy and car instance created by SpawnNewEnemyTank. Entries are never removed
    /// in this class, and an entry whose TankHealth.m_CurrentHealth is at or below zero counts as
    /// free for reuse, so every object added here must carry a TankHealth component.
    /// </summary>
    public List<GameObject> EnemyList = new List<GameObject>();
    /// <summary>
    /// Pool of every obstacle instance created by SpawnNewObstacle; an entry that is inactive in
    /// the hierarchy counts as free for reuse.
    /// </summary>
    public List<GameObject> ObstacleList = new List<GameObject>();
    private int countSpawnedEnemy;
    private int countSpawnedObstacles;


    /// <summary>
    /// Guide panel; Start hides it if it is showing.
    /// </summary>
    public GameObject guide_Go;

    /// <summary>
    /// Dialogue panel that is shown at Start, for the first new zombie of enemySet 0 while kills
    /// are at most one, and on every enemySet increase in PrintScore.
    /// </summary>
    public GameObject DialogueUI;
    /// <summary>
    /// Counts new zombie instances created while enemySet is 0; only the first one, when it reaches
    /// 1, can open DialogueUI.
    /// </summary>
    public int dialoguePhase;
    /// <summary>
    /// Spawn stage read by SpawnNewEnemyTank: 0 at Start and raised by PrintScore on each multiple
    /// of 16 kills, so 16 kills gives 1 and 80 kills gives 5; every value from 6 up shares the last
    /// branch.
    /// </summary>
    public int enemySet;

    /// <summary>
    /// Obstacle prefabs. SpawnNewObstacle maps its random index 0 to 13 onto cactus, the three
    /// rocks, both columns, tree, palm tree, both dunes, cow, crater and ruin, and rock02 comes up
    /// for both index 2 and index 13, so it is twice as likely as the others.
    /// </summary>
    public GameObject Prefab_cactus;
    public GameObject Prefab_rock01;
    public GameObject Prefab_rock02;
    public GameObject Prefab_rock03;
    public GameObject Prefab_column01;
    public GameObject Prefab_column02;
    public GameObject Prefab_tree;
    public GameObject Prefab_palmtree;
    public GameObject Prefab_concrete;
    public GameObject Prefab_dune01;
    public GameObject Prefab_dune02;
    public GameObject Prefab_cow;
    public GameObject Prefab_crater01;
    public GameObject Prefab_ruin01;
    public GameObject Prefab_lamp;
    public GameObject Prefab_fence;
    public GameObject Prefab_gate;
    public GameObject Prefab_wall;
    public GameObject Prefab_tower;
    public GameObject Prefab_house01;
    public GameObject Prefab_house03;
    public GameObject Prefab_house04;
    public GameObject Prefab_house05;
    public GameObject Prefab_house06;
    public GameObject Prefab_house07;
    public GameObject Prefab_shop;

    public GameObject Prefab_ground_lightgreen;
    public GameObject Prefab_ground_town;
    public GameObject Prefab_road;
    public GameObject Prefab_roadpath;
    public GameObject Prefab_sidewalk;
    public GameObject Prefab_sideborder;

    /// <summary>
    /// Enemy prefabs. Stages 0 and 1 create only zombies, stage 2 adds the zombie king, stage 5
    /// adds the big tank, and stage 6 onward adds the missile, humbee and humbee gunner prefabs.
    /// </summary>
    public GameObject TankEnemyPrefab;
    public GameObject TankEnemyBigPrefab;
    public GameObject TankEnemyZombiePrefab;
    public GameObject TankEnemyZombieKingPrefab;
    public GameObject TankEnemyMissilePrefab;
    public GameObject TankEnemyHumbeePrefab;
    public GameObject TankEnemyHumbeeGunnerPrefab;

    /// <summary>
    /// Civilian car prefabs that SpawnNewEnemyTank mixes into the enemy pool from enemySet 3
    /// onward; they go into EnemyList and are judged by the same health test, so each must carry a
    /// TankHealth component for the revive scan and the arrow loop.
    /// </summary>
    public GameObject Car01Prefab;
    public GameObject Car02Prefab;
    public GameObject Car03Prefab;
    public GameObject Car04Prefab;
    public GameObject Car05Prefab;
    public GameObject Car06TransportPrefab;
    public GameObject Car07BusPrefab;

    /// <summary>
    /// Power-up items. The spawner moves and activates these referenced objects directly instead of
    /// instantiating copies, so a new placement relocates an item that may still be active
    /// elsewhere.
    /// </summary>
    public GameObject ItemHPPrefab;
    public GameObject ItemSuperBombPrefab;
    public GameObject ItemMachineGunPrefab;
    public GameObject ItemBoxPrefab;
    public GameObject ItemBoxBigPrefab;

    private int m_RoundNumber;              // Which round the game is currently on.
    public int m_NumRoundsToWin = 5;        // The number of rounds a single player has to win to win the game.
    public float m_StartDelay = 2f;         // The delay between the start of RoundStarting and RoundPlaying phases.
    public float m_EndDelay = 3f;           // The delay between the end of RoundPlaying and RoundEnding phases.
    public float m_SpawnObstacleDelay = 1f;

    private WaitForSeconds m_StartWait;     // Used to have a delay whilst the round starts.
    private WaitForSeconds m_EndWait;       // Used to have a delay whilst the round or game ends.
    private TankManager m_RoundWinner;      // Reference to the winner of the current round.  Used to make an announcement of who won.
    private TankManager m_GameWinner;       // Reference to the winner of the game.  Used to make an announcement of who won.

    /// <summary>
    /// Static counter zeroed by Start; being static, it is shared by every instance of this class
    /// and keeps its value across scene loads until the next Start.
    /// </summary>
    public static int m_EnemyDestroyNumber;
    /// <summary>
    /// Seconds counted by StartTimer while not paused; Start zeroes it and Revive leaves it running
    /// from its current value.
    /// </summary>
    public int m_Time;
    /// <summary>
    /// Kill count despite its name: PrintScore adds one per call, and its multiples of 10 and 16
    /// trigger the praise text and the enemySet step.
    /// </summary>
    public int rewardCoin;
    /// <summary>
    /// Cleared to false by Start.
    /// </summary>
    public bool isPlayerDead;

    private float timeEnemyTankSelfdistory = 18f;
    private float timeObstacleSelfdistory = 20f;
    /// <summary>
    /// Seconds SpawnNewEnemyTank waits between cycles.
    /// </summary>
    private float timeSpawnEnemyTanks = 19f;
    /// <summary>
    /// Seconds SpawnNewObstacle waits between cycles.
    /// </summary>
    private float timeSpawnObstacles = 22f;

    /// <summary>
    /// Order matters here: counters, pools and UI are reset and the camera is aimed before the
    /// three coroutines start, because StartCoroutine runs each loop up to its first yield right
    /// away and those first passes already read playerTank, the pools, enemySet and isPaused.
    /// </summary>
    private void Start()
    {
        // Skipped after the first request of an app run, so reloading this scene does not request
        // another banner.
        if (!isAdsBannerSet)
        {
            RequestBanner();
        }

        // Assigning the clip before Play makes the session always open with m_BGM1, whatever the
        // source held in the scene.
        m_BGM.clip = m_BGM1;
        m_BGM.Play();

        // activeInHierarchy is false when a parent is inactive, in which case the guide is left as
        // it is.
        if (guide_Go.gameObject.activeInHierarchy)
        {
            guide_Go.gameObject.SetActive(false);
        }

        // Fresh session state; Revive does not repeat these resets, so kills, time and enemySet
        // carry over a revive.
        isPaused = false;
        isPlayerDead = false;
        rewardCoin = 0;

        countSpawnedEnemy = 0;
        countSpawnedObstacles = 0;

        // Emptying the pools only drops the references; any objects they pointed to are not
        // destroyed here and are no longer candidates for reuse.
        EnemyList.Clear();
        ObstacleList.Clear();

        // Targets are set before the camera snaps its start position and size, so that call sees
        // the player tank as its only target.
        SetCameraTargets();
        m_CameraControl.SetStartPositionAndSize();
        // Control is enabled through each TankManager in m_Tanks, not through playerTank directly.
        EnableTankControl();


        m_Time = 0;
        m_EnemyDestroyNumber = 0;

        dialoguePhase = 0;
        enemySet = 0;

        // m_Time was zeroed just above, so this test holds on every Start and the dialogue opens
        // at the start of each session.
        if (m_Time <= 1)
        {
            DialogueUI.gameObject.SetActive(true);
        }
        // The notification gets its opening text but is then hidden; PrintScore replaces the text
        // and shows it again on each tenth kill.
        notiText.GetComponent<Text>().text = "Good Start!!\n10 kills!";

        if (notiText.activeInHierarchy)
        {
            notiText.gameObject.SetActive(false);
        }

        // Until the coroutines and PrintScore update them, the labels read "TIME 0" and "0 KILLS".
        m_MessageText.text = string.Empty;
        m_TimeText.text = "TIME " + m_Time;
        m_CoinText.text = rewardCoin + " KILLS";

        // Allocated with the counts set at this moment; changing numObstacles or numEnemyTanks
        // later does not resize these arrays.
        Obstacles = new GameObject[numObstacles];
        EnemyTanks = new GameObject[numEnemyTanks];

        // Each loop's first pass runs inside this call, so the first obstacle wave, enemy wave and
        // timer tick happen during Start (the time label already reads "TIME 1" if not paused);
        // after that they repeat every 22, 19 and 1 seconds until StopAllCoroutines or the object
        // is disabled.
        StartCoroutine(SpawnNewObstacle());
        StartCoroutine(SpawnNewEnemyTank());
        StartCoroutine(StartTimer());
    }

    /// <summary>
    /// Creates a standard-size Google Mobile Ads banner anchored to the bottom of the screen and
    /// starts loading it with an empty request.
    /// </summary>
    void RequestBanner()
    {
        // Ad unit id that tells the ads service which placement this banner loads from.
        string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";

        BannerView bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder().Build();

        bannerView.LoadAd(request);
        // Set right after the load is requested rather than when an ad arrives, so a failed load
        // is not retried by later Start calls.
        isAdsBannerSet = true;
    }

    /// <summary>
    /// Each cycle makes numObstacles attempts. An attempt rolls a type, a distance, a multiplier
    /// per axis and a yaw, then either brings back inactive obstacles from ObstacleList at that
    /// spot or instantiates the rolled prefab there. The cycle then waits timeSpawnObstacles
    /// whether or not anything was placed.
    /// </summary>
    private IEnumerator SpawnNewObstacle()
    {
        while (true)
        {
            for (int i = 0; i < numObstacles; i++)
            {
                if (i <= numObstacles && !this.isPaused)
                {
                    // Integer Range excludes the upper bound, so spawn is 0 to 13 and selects
                    // among the prefab branches below.
                    int spawn = UnityEngine.Random.Range(0, 14);
                    // Each axis offset is a distance of 200 to 400 times a multiplier of -2 to 2,
                    // so obstacles land up to 800 units away on each axis; for example distance1 =
                    // 300 and ran_x = -1.5 gives an x offset of -450, while ran_x = 0.05 gives
                    // only 15.
                    float distance1 = UnityEngine.Random.Range(200f, 400f);
                    float distance2 = UnityEngine.Random.Range(200f, 400f);
                    float ran_x = UnityEngine.Random.Range(-2f, 2f);
                    float ran_z = UnityEngine.Random.Range(-2f, 2f);
                    // Yaw in degrees, applied only around the vertical axis so obstacles stay
                    // upright.
                    float rot = UnityEngine.Random.Range(-354.9f, 365f);

                    bool isAlreadySpawned = false;
                    GameObject instantiatedEnemyTank = null;
                    Vector3 posiEnemyTank = new Vector3(0, 0, 0);

                    // Without a player tank the position stays at the origin; instantiating a new
                    // obstacle also requires playerTank, so only the revive pass below can run in
                    // that case.
                    if (playerTank != null)
                    {
                        posiEnemyTank = new Vector3((playerTank.transform.position.x) + (distance1 * ran_x), 0f, (playerTank.transform.position.z) + (distance2 * ran_z));

                        // Exact zero on both multipliers would put the obstacle on the player, so
                        // the full distances are used instead; distances of 300 and 250 then give
                        // offsets of +300 and +250.
                        if (ran_x == 0 && ran_z == 0)
                        {
                            posiEnemyTank = new Vector3((playerTank.transform.position.x) + (distance1 * 1), 0f, (playerTank.transform.position.z) + (distance2 * 1));
                        }
                        else
                        {
                            posiEnemyTank = new Vector3((playerTank.transform.position.x) + (distance1 * ran_x), 0f, (playerTank.transform.position.z) + (distance2 * ran_z));
                        }
                    }

                    // Revive pass: an inactive ObstacleList entry is brought back at the new spot
                    // with the new yaw instead of creating a new object, and the revived obstacle
                    // keeps its own type, so the spawn roll does not apply to it.
                    for (int j = 0; j < ObstacleList.Count; j++)
                    {
                        if (!ObstacleList[j].gameObject.activeInHierarchy)
                        {
                            if (ObstacleList[j].gameObject.transform.name == "Cactus(Clone)")
                            {
                                instantiatedEnemyTank = ObstacleList[j].gameObject;
                            }
                            else if (ObstacleList[j].gameObject.transform.name == "Rocks03(Clone)")
                            {
                                instantiatedEnemyTank = ObstacleList[j].gameObject;
                            }
                            else if (ObstacleList[j].gameObject.transform.name == "Rocks02(Clone)")
                            {
                                instantiatedEnemyTank = ObstacleList[j].gameObject;
                            }
                            else if (ObstacleList[j].gameObject.transform.name == "Rocks01(Clone)")
                            {
                                instantiatedEnemyTank = ObstacleList[j].gameObject;
                            }
                            else if (ObstacleList[j].gameObject.transform.name == "Column01(Clone)")
                            {
                                instantiatedEnemyTank = ObstacleList[j].gameObject;
                            }
                            else if (ObstacleList[j].gameObject.transform.name == "Column02(Clone)")
                            {
                                instantiatedEnemyTank = ObstacleList[j].gameObject;
                            }
                            else if (ObstacleList[j].gameObject.transform.name == "Tree(Clone)")
                            {
                                instantiatedEnemyTank = ObstacleList[j].gameObject;
                            }
                            else if (ObstacleList[j].gameObject.transform.name == "Concrete(Clone)")
                            {
                                instantiatedEnemyTank = ObstacleList[j].gameObject;
                            }
                            else if (ObstacleList[j].gameObject.transform.name == "Dunes01(Clone)")
                            {
                                instantiatedEnemyTank = ObstacleList[j].gameObject;
                            }
                            else if (ObstacleList[j].gameObject.transform.name == "Dunes02(Clone)")
                            {
                                instantiatedEnemyTank = ObstacleList[j].gameObject;
                            }
                            else if (ObstacleList[j].gameObject.transform.name == "Cow(Clone)")
                            {
                                instantiatedEnemyTank = ObstacleList[j].gameObject;
                            }
                            else if (ObstacleList[j].gameObject.transform.name == "BustedTank(Clone)")
                            {
                                instantiatedEnemyTank = ObstacleList[j].gameObject;
                            }
                            else if (ObstacleList[j].gameObject.transform.name == "Crater01(Clone)")
                            {
                                instantiatedEnemyTank = ObstacleList[j].gameObject;
                            }
                            else if (ObstacleList[j].gameObject.transform.name == "Ruins01(Clone)")
                            {
                                instantiatedEnemyTank = ObstacleList[j].gameObject;
                            }

                            // Reactivation comes first, then position and rotation, all in the
                            // same frame, so the obstacle does not render at its old spot.
                            instantiatedEnemyTank.gameObject.SetActive(true);
                            instantiatedEnemyTank.transform.position = posiEnemyTank;
                            instantiatedEnemyTank.transform.rotation = Quaternion.Euler(0f, rot, 0f);
                            // Marks that this attempt reused the pool, which stops a new instance
                            // being created below.
                            isAlreadySpawned = true;
                        }
                    }

                    // A new obstacle is created only when the revive pass found nothing inactive
                    // and a player exists to place it around.
                    if (!isAlreadySpawned && playerTank != null)
                    {
                        if (spawn == 0)
                        {
                            instantiatedEnemyTank = Instantiate(Prefab_cactus, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                        }
                        else if (spawn == 1)
                        {
                            instantiatedEnemyTank = Instantiate(Prefab_rock01, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                        }
                        else if (spawn == 2)
                        {
                            instantiatedEnemyTank = Instantiate(Prefab_rock02, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                        }
                        else if (spawn == 3)
                        {
                            instantiatedEnemyTank = Instantiate(Prefab_rock03, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                        }
                        else if (spawn == 4)
                        {
                            instantiatedEnemyTank = Instantiate(Prefab_column01, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                        }
                        else if (spawn == 5)
                        {
                            instantiatedEnemyTank = Instantiate(Prefab_column02, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                        }
                        else if (spawn == 6)
                        {
                            instantiatedEnemyTank = Instantiate(Prefab_tree, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                        }
                        else if (spawn == 7)
                        {
                            instantiatedEnemyTank = Instantiate(Prefab_palmtree, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                        }
                        else if (spawn == 8)
                        {
                            instantiatedEnemyTank = Instantiate(Prefab_dune01, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                        }
                        else if (spawn == 9)
                        {
                            instantiatedEnemyTank = Instantiate(Prefab_dune02, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                        }
                        else if (spawn == 10)
                        {
                            instantiatedEnemyTank = Instantiate(Prefab_cow, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                        }
                        else if (spawn == 11)
                        {
                            instantiatedEnemyTank = Instantiate(Prefab_crater01, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                        }
                        else if (spawn == 12)
                        {
                            instantiatedEnemyTank = Instantiate(Prefab_ruin01, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                        }
                        else if (spawn == 13)
                        {
                            instantiatedEnemyTank = Instantiate(Prefab_rock02, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                        }
                        else if (spawn == 14)
                        {
                            instantiatedEnemyTank = Instantiate(Prefab_rock03, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                        }
                        else
                        {
                            instantiatedEnemyTank = Instantiate(Prefab_rock01, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                        }
                        // Instantiate copies the prefab's active state, so this activates the
                        // clone even if the prefab was saved inactive; position and rotation
                        // repeat the values already given to Instantiate.
                        instantiatedEnemyTank.gameObject.SetActive(true);
                        instantiatedEnemyTank.transform.position = posiEnemyTank;
                        instantiatedEnemyTank.transform.rotation = Quaternion.Euler(0f, rot, 0f);
                        // Registering the clone lets later cycles revive it once it becomes
                        // inactive; the pool only grows, by at most numObstacles per cycle.
                        ObstacleList.Add(instantiatedEnemyTank.gameObject);
                    }
                }
            }
            // Waited every cycle, including cycles skipped for isPaused, so after unpausing it can
            // take up to a full 22 seconds before the next wave.
            yield return new WaitForSeconds(timeSpawnObstacles);
        }
    }

    /// <summary>
    /// Counts one kill, refreshes the kill label, and uses the new total to decide on the praise
    /// notification and on advancing enemySet.
    /// </summary>
    public void PrintScore()
    {
        rewardCoin++;

        m_CoinText.text = rewardCoin + " KILLS";

        // Range(0, 20) yields 0 to 19; values 0 to 10 pick a praise phrase and 11 to 19 leave a
        // single space, so praise appears about 11 times in 20.
        int a = UnityEngine.Random.Range(0, 20);

        if (a == 0)
        {
            str_noti = "Awesome!!\n";
        }
        else if (a == 1)
        {
            str_noti = "Great!!\n";
        }
        else if (a == 2)
        {
            str_noti = "Go Go GO~!!\n";
        }
        else if (a == 3)
        {
            str_noti = "Increedible!\n";
        }
        else if (a == 4)
        {
            str_noti = "Wow!!!\n";
        }
        else if (a == 5)
        {
            str_noti = "So cool!!\n";
        }
        else if (a == 6)
        {
            str_noti = "What a play!!\n";
        }
        else if (a == 7)
        {
            str_noti = "It's a magic!!\n";
        }
        else if (a == 8)
        {
            str_noti = "Very nice!!\n";
        }
        else if (a == 9)
        {
            str_noti = "So happy~!!\n";
        }
        else if (a == 10)
        {
            str_noti = "Very very good!!\n";
        }
        else
        {
            str_noti = " ";
        }

        // Every tenth kill shows the notification; for example 30 kills with a = 4 reads "Wow!!!"
        // and then "30 kills!" on the next line. Other kill counts leave notiText as it was.
        if (rewardCoin != 0 && rewardCoin % 10 == 0)
        {
            notiText.GetComponent<Text>().text = string.Empty + str_noti + rewardCoin + " kills!";
            notiText.gameObject.SetActive(true);
        }

        // Every sixteenth kill advances the enemy stage and opens the dialogue: 16 kills gives
        // enemySet 1 and 32 gives 2. At 80 kills both this step and the tenth-kill notice fire on
        // the same call.
        if (rewardCoin % 16 == 0 & rewardCoin != 0)
        {
            enemySet++;
            DialogueUI.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Each cycle picks one branch by enemySet, makes numEnemyTanks attempts in it, aims
    /// EnemyArrow, then waits timeSpawnEnemyTanks. An attempt computes a spot around playerTank,
    /// revives a dead EnemyList entry if there is one or else instantiates a prefab chosen by a
    /// random roll, restores health on revived entries, and may place one power-up item at a fifth
    /// of the enemy's offset. The branch is chosen once per cycle, so an enemySet change made by
    /// PrintScore takes effect on the next cycle.
    /// </summary>
    private IEnumerator SpawnNewEnemyTank()
    {
        while (true)
        {
            // Stage 0 checks isPaused on each attempt, while the later stages check it once when
            // the branch is chosen and then run all their attempts.
            if (enemySet == 0)
            {
                for (int i = 0; i < numEnemyTanks; i++)
                {
                    if (i <= numEnemyTanks && !this.isPaused)
                    {
                        // Distances of 30 to 40 and multipliers of 1 to 1.1 put every stage 0
                        // enemy 30 to 44 units toward +x and +z of the player; for example 35 ×
                        // 1.05 gives an offset of 36.75.
                        float distance1 = UnityEngine.Random.Range(30f, 40f);
                        float distance2 = UnityEngine.Random.Range(30f, 40f);
                        float ran_x = UnityEngine.Random.Range(1f, 1.1f);
                        float ran_z = UnityEngine.Random.Range(1f, 1.1f);
                        float rot = UnityEngine.Random.Range(-354.9f, 365f);

                        Vector3 posiEnemyTank = new Vector3((playerTank.transform.position.x) + (distance1 * ran_x), 0f, playerTank.transform.position.z + (distance2 * ran_z));

                        if (ran_x == 0 && ran_z == 0)
                        {
                            posiEnemyTank = new Vector3((playerTank.transform.position.x) + (distance1 * 1), 0f, (playerTank.transform.position.z) + (distance2 * 1));
                        }
                        else
                        {
                            posiEnemyTank = new Vector3((playerTank.transform.position.x) + (distance1 * ran_x), 0f, (playerTank.transform.position.z) + (distance2 * ran_z));
                        }

                        int spawn = UnityEngine.Random.Range(0, 10);

                        GameObject instantiatedEnemyTank = null;
                        bool isAlreadySpawned = false;

                        // A dead entry is one with health at or below zero. The scan does not stop
                        // at a match, so the last matching dead entry in the list is the one
                        // revived, and any dead entry at all stops a new instance from being made
                        // in this attempt.
                        for (int j = 0; j < EnemyList.Count; j++)
                        {
                            if (EnemyList[j].gameObject.GetComponent<TankHealth>().m_CurrentHealth <= 0)
                            {
                                if (EnemyList[j].gameObject.transform.name == "Tank_Enemy_Zombie(Clone)")
                                {
                                    instantiatedEnemyTank = EnemyList[j].gameObject;
                                }
                                isAlreadySpawned = true;
                            }
                        }
                        if (!isAlreadySpawned)
                        {
                            instantiatedEnemyTank = Instantiate(TankEnemyZombiePrefab, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                            // Only newly created stage 0 zombies get this extra world-space
                            // rotation on top of their random yaw; revived ones keep whatever
                            // rotation they had.
                            instantiatedEnemyTank.transform.Rotate(new Vector3(-90f, 120f, 90f), Space.World);

                            // dialoguePhase reaches 1 only on the first new zombie after Start,
                            // and the dialogue opens then only if at most one kill has been
                            // scored.
                            dialoguePhase++;

                            if (rewardCoin <= 1 && dialoguePhase == 1)
                            {
                                DialogueUI.gameObject.SetActive(true);
                            }
                        }
                        // Both new and revived enemies are moved to the new spot; in stage 0 only
                        // the position is reset.
                        instantiatedEnemyTank.transform.position = posiEnemyTank;

                        if (!isAlreadySpawned)
                        {
                            instantiatedEnemyTank.gameObject.SetActive(true);
                            // New instances join the pool only here, so EnemyList grows by at most
                            // numEnemyTanks per cycle.
                            EnemyList.Add(instantiatedEnemyTank.gameObject);
                        }
                        else
                        {
                            instantiatedEnemyTank.gameObject.SetActive(true);
                            // Restoring health above zero takes the entry out of the dead set, so
                            // later attempts in this cycle will not pick it again.
                            instantiatedEnemyTank.gameObject.GetComponent<TankHealth>().m_CurrentHealth = 100f;
                        }

                        Vector3 possPowerUp;

                        possPowerUp = new Vector3((playerTank.transform.position.x) + (distance1 * ran_x) / 10f, 0f, playerTank.transform.position.z + (distance2 * ran_z) / 10f);

                        if (ran_x == 0 && ran_z == 0)
                        {
                            possPowerUp = new Vector3((playerTank.transform.position.x) + (distance1 / 5), 0f, (playerTank.transform.position.z) + (distance2 / 5));
                        }
                        else
                        {
                            // The item goes at one fifth of the enemy's offset on each axis: an
                            // enemy offset of 36.75 on x puts the item 7.35 units from the player
                            // on that axis, between the player and the new enemy.
                            possPowerUp = new Vector3((playerTank.transform.position.x) + (distance1 / 5f) * ran_x, 0f, (playerTank.transform.position.z) + (distance2 * ran_z) / 5f);
                        }

                        // Placement happens when at least one of the three items is inactive, but
                        // the roll may pick an item that is still active, which is then moved to
                        // the new spot.
                        if (!ItemHPPrefab.gameObject.activeInHierarchy || !ItemSuperBombPrefab.gameObject.activeInHierarchy || !ItemMachineGunPrefab.gameObject.activeInHierarchy)
                        {
                            // Roll 0 to 9: 0 to 3 moves the machine gun item (4 in 10), 4 to 6 the
                            // super bomb (3 in 10) and 7 to 9 the HP item (3 in 10).
                            int spawnPowerUp = UnityEngine.Random.Range(0, 10);

                            if (spawnPowerUp <= 3)
                            {
                                ItemMachineGunPrefab.transform.position = possPowerUp;
                                ItemMachineGunPrefab.gameObject.SetActive(true);
                                Debug.Log("MachineGun Item Box spawned!!");
                            }
                            else if (spawnPowerUp <= 6)
                            {
                                ItemSuperBombPrefab.transform.position = possPowerUp;
                                ItemSuperBombPrefab.gameObject.SetActive(true);
                                Debug.Log("SuperBomb Item Box spawned!!");
                            }
                            else
                            {
                                ItemHPPrefab.transform.position = possPowerUp;
                                ItemHPPrefab.gameObject.SetActive(true);
                                Debug.Log("HP Item Box spawned!!");
                            }
                        }
                    }
                }
            }
            else if (enemySet == 1 && !this.isPaused)
            {
                // Stage 1 still spawns only zombies, but farther out and mostly toward -x and -z
                // of the player.
                for (int i = 0; i < numEnemyTanks; i++)
                {
                    if (i <= numEnemyTanks)
                    {
                        // Distances of 50 to 150 times multipliers of -2 to 1.1 give offsets from
                        // -300 to +165 per axis; for example 100 × -0.5 gives -50.
                        float distance1 = UnityEngine.Random.Range(50f, 150f);
                        float distance2 = UnityEngine.Random.Range(50f, 150f);
                        float ran_x = UnityEngine.Random.Range(-2f, 1.1f);
                        float ran_z = UnityEngine.Random.Range(-2f, 1.1f);
                        float rot = UnityEngine.Random.Range(-354.9f, 365f);

                        Vector3 posiEnemyTank = new Vector3((playerTank.transform.position.x) + (distance1 * ran_x), 0f, playerTank.transform.position.z + (distance2 * ran_z));

                        // Exact zero on both multipliers would drop the enemy onto the player, so
                        // the full positive distances are used instead.
                        if (ran_x == 0 && ran_z == 0)
                        {
                            posiEnemyTank = new Vector3((playerTank.transform.position.x) + (distance1 * 1), 0f, (playerTank.transform.position.z) + (distance2 * 1));
                        }
                        else
                        {
                            posiEnemyTank = new Vector3((playerTank.transform.position.x) + (distance1 * ran_x), 0f, (playerTank.transform.position.z) + (distance2 * ran_z));
                        }

                        int spawn = UnityEngine.Random.Range(0, 10);

                        GameObject instantiatedEnemyTank = null;
                        bool isAlreadySpawned = false;

                        // This stage recognises only zombie clones by name when reviving.
                        for (int j = 0; j < EnemyList.Count; j++)
                        {
                            if (EnemyList[j].gameObject.GetComponent<TankHealth>().m_CurrentHealth <= 0)
                            {
                                if (EnemyList[j].gameObject.transform.name == "Tank_Enemy_Zombie(Clone)")
                                {
                                    instantiatedEnemyTank = EnemyList[j].gameObject;
                                }
                                isAlreadySpawned = true;
                            }
                        }
                        if (!isAlreadySpawned)
                        {
                            instantiatedEnemyTank = Instantiate(TankEnemyZombiePrefab, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                        }

                        // From stage 1 on, revived enemies get the new yaw as well as the new
                        // position.
                        instantiatedEnemyTank.transform.position = posiEnemyTank;
                        instantiatedEnemyTank.transform.rotation = Quaternion.Euler(0f, rot, 0f);

                        if (!isAlreadySpawned)
                        {
                            instantiatedEnemyTank.gameObject.SetActive(true);
                            EnemyList.Add(instantiatedEnemyTank.gameObject);
                        }
                        else
                        {
                            instantiatedEnemyTank.gameObject.SetActive(true);
                            // Every revived enemy at this stage returns with 100 health.
                            instantiatedEnemyTank.gameObject.GetComponent<TankHealth>().m_CurrentHealth = 100f;
                        }

                        Vector3 possPowerUp;

                        possPowerUp = new Vector3((playerTank.transform.position.x) + (distance1 * ran_x) / 10f, 0f, playerTank.transform.position.z + (distance2 * ran_z) / 10f);

                        if (ran_x == 0 && ran_z == 0)
                        {
                            possPowerUp = new Vector3((playerTank.transform.position.x) + (distance1 / 5), 0f, (playerTank.transform.position.z) + (distance2 / 5));
                        }
                        else
                        {
                            // With ran_x = -0.5 and distance1 = 100 the enemy sits 50 units toward
                            // -x and the item 10 units toward -x.
                            possPowerUp = new Vector3((playerTank.transform.position.x) + (distance1 / 5f) * ran_x, 0f, (playerTank.transform.position.z) + (distance2 * ran_z) / 5f);
                        }

                        if (!ItemHPPrefab.gameObject.activeInHierarchy || !ItemSuperBombPrefab.gameObject.activeInHierarchy || !ItemMachineGunPrefab.gameObject.activeInHierarchy)
                        {
                            int spawnPowerUp = UnityEngine.Random.Range(0, 10);

                            // From stage 1 on the first two outcomes swap: the super bomb gets
                            // rolls 0 to 3 (4 in 10) and the machine gun 4 to 6 (3 in 10); HP
                            // keeps 7 to 9.
                            if (spawnPowerUp <= 3)
                            {
                                ItemSuperBombPrefab.transform.position = possPowerUp;
                                ItemSuperBombPrefab.gameObject.SetActive(true);
                                Debug.Log("SuperBomb Item Box spawned!!");
                            }
                            else if (spawnPowerUp <= 6)
                            {
                                ItemMachineGunPrefab.transform.position = possPowerUp;
                                ItemMachineGunPrefab.gameObject.SetActive(true);
                                Debug.Log("MachineGun Item Box spawned!!");
                            }
                            else
                            {
                                ItemHPPrefab.transform.position = possPowerUp;
                                ItemHPPrefab.gameObject.SetActive(true);
                                Debug.Log("HP Item Box spawned!!");
                            }
                        }
                    }
                }
            }
            else if (enemySet == 2 && !this.isPaused)
            {
                // Stage 2 spreads enemies evenly around the player, up to 300 units each way on
                // each axis, and introduces the zombie king.
                for (int i = 0; i < numEnemyTanks; i++)
                {
                    if (i <= numEnemyTanks)
                    {
                        float distance1 = UnityEngine.Random.Range(50f, 150f);
                        float distance2 = UnityEngine.Random.Range(50f, 150f);
                        float ran_x = UnityEngine.Random.Range(-2f, 2f);
                        float ran_z = UnityEngine.Random.Range(-2f, 2f);
                        float rot = UnityEngine.Random.Range(-354.9f, 365f);

                        Vector3 posiEnemyTank;

                        posiEnemyTank = new Vector3((playerTank.transform.position.x) + (distance1 * ran_x), 0f, playerTank.transform.position.z + (distance2 * ran_z));

                        if (ran_x == 0 && ran_z == 0)
                        {
                            posiEnemyTank = new Vector3((playerTank.transform.position.x) + (distance1 * 1), 0f, (playerTank.transform.position.z) + (distance2 * 1));
                        }
                        else
                        {
                            posiEnemyTank = new Vector3((playerTank.transform.position.x) + (distance1 * ran_x), 0f, (playerTank.transform.position.z) + (distance2 * ran_z));
                        }

                        // Roll 0 to 9: 0 or 1 creates a zombie king (2 in 10), anything else a
                        // zombie.
                        int spawn = UnityEngine.Random.Range(0, 10);

                        GameObject instantiatedEnemyTank = null;
                        bool isAlreadySpawned = false;

                        // Both zombie and king clones are recognised here, so either type can be
                        // revived.
                        for (int j = 0; j < EnemyList.Count; j++)
                        {
                            if (EnemyList[j].gameObject.GetComponent<TankHealth>().m_CurrentHealth <= 0)
                            {
                                if (EnemyList[j].gameObject.transform.name == "Tank_Enemy_Zombie(Clone)")
                                {
                                    instantiatedEnemyTank = EnemyList[j].gameObject;
                                }
                                else if (EnemyList[j].gameObject.transform.name == "Tank_Enemy_ZombieKing(Clone)")
                                {
                                    instantiatedEnemyTank = EnemyList[j].gameObject;
                                }
                                isAlreadySpawned = true;
                            }
                        }
                        if (!isAlreadySpawned)
                        {
                            if (spawn <= 1)
                            {
                                instantiatedEnemyTank = Instantiate(TankEnemyZombieKingPrefab, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                            }
                            else
                            {
                                instantiatedEnemyTank = Instantiate(TankEnemyZombiePrefab, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                            }
                        }

                        instantiatedEnemyTank.transform.position = posiEnemyTank;
                        instantiatedEnemyTank.transform.rotation = Quaternion.Euler(0f, rot, 0f);

                        if (!isAlreadySpawned)
                        {
                            instantiatedEnemyTank.gameObject.SetActive(true);
                            EnemyList.Add(instantiatedEnemyTank.gameObject);
                        }
                        else
                        {
                            instantiatedEnemyTank.gameObject.SetActive(true);
                            // The clone name decides the restored health: kings return at 150 and
                            // zombies at 100.
                            if (instantiatedEnemyTank.gameObject.transform.name == "Tank_Enemy_ZombieKing(Clone)")
                            {
                                instantiatedEnemyTank.gameObject.GetComponent<TankHealth>().m_CurrentHealth = 150f;
                            }
                            else
                            {
                                instantiatedEnemyTank.gameObject.GetComponent<TankHealth>().m_CurrentHealth = 100f;
                            }
                        }

                        Vector3 possPowerUp;

                        possPowerUp = new Vector3((playerTank.transform.position.x) + (distance1 * ran_x) / 10f, 0f, playerTank.transform.position.z + (distance2 * ran_z) / 10f);

                        if (ran_x == 0 && ran_z == 0)
                        {
                            possPowerUp = new Vector3((playerTank.transform.position.x) + (distance1 / 5), 0f, (playerTank.transform.position.z) + (distance2 / 5));
                        }
                        else
                        {
                            possPowerUp = new Vector3((playerTank.transform.position.x) + (distance1 / 5f) * ran_x, 0f, (playerTank.transform.position.z) + (distance2 * ran_z) / 5f);
                        }

                        if (!ItemHPPrefab.gameObject.activeInHierarchy || !ItemSuperBombPrefab.gameObject.activeInHierarchy || !ItemMachineGunPrefab.gameObject.activeInHierarchy)
                        {
                            int spawnPowerUp = UnityEngine.Random.Range(0, 10);

                            if (spawnPowerUp <= 3)
                            {
                                ItemSuperBombPrefab.transform.position = possPowerUp;
                                ItemSuperBombPrefab.gameObject.SetActive(true);
                                Debug.Log("SuperBomb Item Box spawned!!");
                            }
                            else if (spawnPowerUp <= 6)
                            {
                                ItemMachineGunPrefab.transform.position = possPowerUp;
                                ItemMachineGunPrefab.gameObject.SetActive(true);
                                Debug.Log("MachineGun Item Box spawned!!");
                            }
                            else
                            {
                                ItemHPPrefab.transform.position = possPowerUp;
                                ItemHPPrefab.gameObject.SetActive(true);
                                Debug.Log("HP Item Box spawned!!");
                            }
                        }
                    }
                }
            }
            else if (enemySet == 3 && !this.isPaused)
            {
                // Stage 3 mixes the seven civilian cars in with the zombies and kings, using the
                // same placement as stage 2.
                for (int i = 0; i < numEnemyTanks; i++)
                {
                    if (i <= numEnemyTanks)
                    {
                        float distance1 = UnityEngine.Random.Range(50f, 150f);
                        float distance2 = UnityEngine.Random.Range(50f, 150f);
                        float ran_x = UnityEngine.Random.Range(-2f, 2f);
                        float ran_z = UnityEngine.Random.Range(-2f, 2f);
                        float rot = UnityEngine.Random.Range(-354.9f, 365f);

                        Vector3 posiEnemyTank;

                        posiEnemyTank = new Vector3((playerTank.transform.position.x) + (distance1 * ran_x), 0f, playerTank.transform.position.z + (distance2 * ran_z));

                        if (ran_x == 0 && ran_z == 0)
                        {
                            posiEnemyTank = new Vector3((playerTank.transform.position.x) + (distance1 * 1), 0f, (playerTank.transform.position.z) + (distance2 * 1));
                        }
                        else
                        {
                            posiEnemyTank = new Vector3((playerTank.transform.position.x) + (distance1 * ran_x), 0f, (playerTank.transform.position.z) + (distance2 * ran_z));
                        }

                        // Roll 0 to 19: 0 or 1 gives a king, 2 to 8 one car each in order Car01 to
                        // Car07, and 9 to 19 a zombie, so zombies make up 11 in 20 new spawns.
                        int spawn = UnityEngine.Random.Range(0, 20);

                        GameObject instantiatedEnemyTank = null;
                        bool isAlreadySpawned = false;

                        // Cars are recognised by their clone names so they can be revived like the
                        // tanks.
                        for (int j = 0; j < EnemyList.Count; j++)
                        {
                            if (EnemyList[j].gameObject.GetComponent<TankHealth>().m_CurrentHealth <= 0)
                            {
                                if (EnemyList[j].gameObject.transform.name == "Tank_Enemy_Zombie(Clone)")
                                {
                                    instantiatedEnemyTank = EnemyList[j].gameObject;
                                }
                                else if (EnemyList[j].gameObject.transform.name == "Tank_Enemy_ZombieKing(Clone)")
                                {
                                    instantiatedEnemyTank = EnemyList[j].gameObject;
                                }
                                else if (EnemyList[j].gameObject.transform.name == "Car_NPC_Car1(Clone)")
                                {
                                    instantiatedEnemyTank = EnemyList[j].gameObject;
                                }
                                else if (EnemyList[j].gameObject.transform.name == "Car_NPC_Car2(Clone)")
                                {
                                    instantiatedEnemyTank = EnemyList[j].gameObject;
                                }
                                else if (EnemyList[j].gameObject.transform.name == "Car_NPC_Car3(Clone)")
                                {
                                    instantiatedEnemyTank = EnemyList[j].gameObject;
                                }
                                else if (EnemyList[j].gameObject.transform.name == "Car_NPC_Car4(Clone)")
                                {
                                    instantiatedEnemyTank = EnemyList[j].gameObject;
                                }
                                else if (EnemyList[j].gameObject.transform.name == "Car_NPC_Car5(Clone)")
                                {
                                    instantiatedEnemyTank = EnemyList[j].gameObject;
                                }
                                else if (EnemyList[j].gameObject.transform.name == "Car_NPC_Car6_transporter(Clone)")
                                {
                                    instantiatedEnemyTank = EnemyList[j].gameObject;
                                }
                                else if (EnemyList[j].gameObject.transform.name == "Car_NPC_Car7_bus(Clone)")
                                {
                                    instantiatedEnemyTank = EnemyList[j].gameObject;
                                }
                                isAlreadySpawned = true;
                            }
                        }
                        if (!isAlreadySpawned)
                        {
                            if (spawn <= 1)
                            {
                                instantiatedEnemyTank = Instantiate(TankEnemyZombieKingPrefab, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                            }
                            else if (spawn <= 2)
                            {
                                instantiatedEnemyTank = Instantiate(Car01Prefab, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                            }
                            else if (spawn <= 3)
                            {
                                instantiatedEnemyTank = Instantiate(Car02Prefab, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                            }
                            else if (spawn <= 4)
                            {
                                instantiatedEnemyTank = Instantiate(Car03Prefab, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                            }
                            else if (spawn <= 5)
                            {
                                instantiatedEnemyTank = Instantiate(Car04Prefab, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                            }
                            else if (spawn <= 6)
                            {
                                instantiatedEnemyTank = Instantiate(Car05Prefab, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                            }
                            else if (spawn <= 7)
                            {
                                instantiatedEnemyTank = Instantiate(Car06TransportPrefab, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                            }
                            else if (spawn <= 8)
                            {
                                instantiatedEnemyTank = Instantiate(Car07BusPrefab, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                            }
                            else
                            {
                                instantiatedEnemyTank = Instantiate(TankEnemyZombiePrefab, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                            }
                        }

                        instantiatedEnemyTank.transform.position = posiEnemyTank;
                        instantiatedEnemyTank.transform.rotation = Quaternion.Euler(0f, rot, 0f);

                        if (!isAlreadySpawned)
                        {
                            instantiatedEnemyTank.gameObject.SetActive(true);
                            EnemyList.Add(instantiatedEnemyTank.gameObject);
                        }
                        else
                        {
                            instantiatedEnemyTank.gameObject.SetActive(true);
                            // Kings revive at 200 health from this stage on; everything else, cars
                            // included, at 100.
                            if (instantiatedEnemyTank.gameObject.transform.name == "Tank_Enemy_ZombieKing(Clone)")
                            {
                                instantiatedEnemyTank.gameObject.GetComponent<TankHealth>().m_CurrentHealth = 200f;
                            }
                            else
                            {
                                instantiatedEnemyTank.gameObject.GetComponent<TankHealth>().m_CurrentHealth = 100f;
                            }
                        }

                        Vector3 possPowerUp;

                        possPowerUp = new Vector3((playerTank.transform.position.x) + (distance1 * ran_x) / 10f, 0f, playerTank.transform.position.z + (distance2 * ran_z) / 10f);

                        if (ran_x == 0 && ran_z == 0)
                        {
                            possPowerUp = new Vector3((playerTank.transform.position.x) + (distance1 / 5), 0f, (playerTank.transform.position.z) + (distance2 / 5));
                        }
                        else
                        {
                            possPowerUp = new Vector3((playerTank.transform.position.x) + (distance1 / 5f) * ran_x, 0f, (playerTank.transform.position.z) + (distance2 * ran_z) / 5f);
                        }

                        if (!ItemHPPrefab.gameObject.activeInHierarchy || !ItemSuperBombPrefab.gameObject.activeInHierarchy || !ItemMachineGunPrefab.gameObject.activeInHierarchy)
                        {
                            int spawnPowerUp = UnityEngine.Random.Range(0, 10);
                            if (spawnPowerUp <= 3)
                            {
                                ItemSuperBombPrefab.transform.position = possPowerUp;
                                ItemSuperBombPrefab.gameObject.SetActive(true);
                                Debug.Log("SuperBomb Item Box spawned!!");
                            }
                            else if (spawnPowerUp <= 6)
                            {
                                ItemMachineGunPrefab.transform.position = possPowerUp;
                                ItemMachineGunPrefab.gameObject.SetActive(true);
                                Debug.Log("MachineGun Item Box spawned!!");
                            }
                            else
                            {
                                ItemHPPrefab.transform.position = possPowerUp;
                                ItemHPPrefab.gameObject.SetActive(true);
                                Debug.Log("HP Item Box spawned!!");
                            }
                        }
                    }
                }
            }
            else if (enemySet == 4 && !this.isPaused)
            {
                // Stage 4 uses the same types and placement as stage 3 but a narrower roll, so
                // most new spawns are cars.
                for (int i = 0; i < numEnemyTanks; i++)
                {
                    if (i <= numEnemyTanks)
                    {
                        float distance1 = UnityEngine.Random.Range(50f, 150f);
                        float distance2 = UnityEngine.Random.Range(50f, 150f);
                        float ran_x = UnityEngine.Random.Range(-2f, 2f);
                        float ran_z = UnityEngine.Random.Range(-2f, 2f);
                        float rot = UnityEngine.Random.Range(-354.9f, 365f);

                        Vector3 posiEnemyTank;

                        posiEnemyTank = new Vector3((playerTank.transform.position.x) + (distance1 * ran_x), 0f, playerTank.transform.position.z + (distance2 * ran_z));

                        if (ran_x == 0 && ran_z == 0)
                        {
                            posiEnemyTank = new Vector3((playerTank.transform.position.x) + (distance1 * 1), 0f, (playerTank.transform.position.z) + (distance2 * 1));
                        }
                        else
                        {
                            posiEnemyTank = new Vector3((playerTank.transform.position.x) + (distance1 * ran_x), 0f, (playerTank.transform.position.z) + (distance2 * ran_z));
                        }

                        // Roll 0 to 9: 0 or 1 gives a king, 2 to 8 the cars Car01 to Car07, and
                        // only 9 a zombie.
                        int spawn = UnityEngine.Random.Range(0, 10);

                        GameObject instantiatedEnemyTank = null;
                        bool isAlreadySpawned = false;

                        for (int j = 0; j < EnemyList.Count; j++)
                        {
                            if (EnemyList[j].gameObject.GetComponent<TankHealth>().m_CurrentHealth <= 0)
                            {
                                if (EnemyList[j].gameObject.transform.name == "Tank_Enemy_Zombie(Clone)")
                                {
                                    instantiatedEnemyTank = EnemyList[j].gameObject;
                                }
                                else if (EnemyList[j].gameObject.transform.name == "Tank_Enemy_ZombieKing(Clone)")
                                {
                                    instantiatedEnemyTank = EnemyList[j].gameObject;
                                }
                                else if (EnemyList[j].gameObject.transform.name == "Car_NPC_Car1(Clone)")
                                {
                                    instantiatedEnemyTank = EnemyList[j].gameObject;
                                }
                                else if (EnemyList[j].gameObject.transform.name == "Car_NPC_Car2(Clone)")
                                {
                                    instantiatedEnemyTank = EnemyList[j].gameObject;
                                }
                                else if (EnemyList[j].gameObject.transform.name == "Car_NPC_Car3(Clone)")
                                {
                                    instantiatedEnemyTank = EnemyList[j].gameObject;
                                }
                                else if (EnemyList[j].gameObject.transform.name == "Car_NPC_Car4(Clone)")
                                {
                                    instantiatedEnemyTank = EnemyList[j].gameObject;
                                }
                                else if (EnemyList[j].gameObject.transform.name == "Car_NPC_Car5(Clone)")
                                {
                                    instantiatedEnemyTank = EnemyList[j].gameObject;
                                }
                                else if (EnemyList[j].gameObject.transform.name == "Car_NPC_Car6_transporter(Clone)")
                                {
                                    instantiatedEnemyTank = EnemyList[j].gameObject;
                                }
                                else if (EnemyList[j].gameObject.transform.name == "Car_NPC_Car7_bus(Clone)")
                                {
                                    instantiatedEnemyTank = EnemyList[j].gameObject;
                                }
                                isAlreadySpawned = true;
                            }
                        }
                        if (!isAlreadySpawned)
                        {
                            if (spawn <= 1)
                            {
                                instantiatedEnemyTank = Instantiate(TankEnemyZombieKingPrefab, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                            }
                            else if (spawn <= 2)
                            {
                                instantiatedEnemyTank = Instantiate(Car01Prefab, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                            }
                            else if (spawn <= 3)
                            {
                                instantiatedEnemyTank = Instantiate(Car02Prefab, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                            }
                            else if (spawn <= 4)
                            {
                                instantiatedEnemyTank = Instantiate(Car03Prefab, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                            }
                            else if (spawn <= 5)
                            {
                                instantiatedEnemyTank = Instantiate(Car04Prefab, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                            }
                            else if (spawn <= 6)
                            {
                                instantiatedEnemyTank = Instantiate(Car05Prefab, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                            }
                            else if (spawn <= 7)
                            {
                                instantiatedEnemyTank = Instantiate(Car06TransportPrefab, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                            }
                            else if (spawn <= 8)
                            {
                                instantiatedEnemyTank = Instantiate(Car07BusPrefab, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                            }
                            else
                            {
                                instantiatedEnemyTank = Instantiate(TankEnemyZombiePrefab, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                            }
                        }

                        instantiatedEnemyTank.transform.position = posiEnemyTank;
                        instantiatedEnemyTank.transform.rotation = Quaternion.Euler(0f, rot, 0f);

                        if (!isAlreadySpawned)
                        {
                            instantiatedEnemyTank.gameObject.SetActive(true);
                            // A revived entry is already in EnemyList, so only new instances are
                            // added.
                            EnemyList.Add(instantiatedEnemyTank.gameObject);
                        }
                        else
                        {
                            instantiatedEnemyTank.gameObject.SetActive(true);
                            if (instantiatedEnemyTank.gameObject.transform.name == "Tank_Enemy_ZombieKing(Clone)")
                            {
                                instantiatedEnemyTank.gameObject.GetComponent<TankHealth>().m_CurrentHealth = 200f;
                            }
                            else
                            {
                                instantiatedEnemyTank.gameObject.GetComponent<TankHealth>().m_CurrentHealth = 100f;
                            }
                        }

                        Vector3 possPowerUp;

                        possPowerUp = new Vector3((playerTank.transform.position.x) + (distance1 * ran_x) / 10f, 0f, playerTank.transform.position.z + (distance2 * ran_z) / 10f);

                        if (ran_x == 0 && ran_z == 0)
                        {
                            possPowerUp = new Vector3((playerTank.transform.position.x) + (distance1 / 5), 0f, (playerTank.transform.position.z) + (distance2 / 5));
                        }
                        else
                        {
                            possPowerUp = new Vector3((playerTank.transform.position.x) + (distance1 / 5f) * ran_x, 0f, (playerTank.transform.position.z) + (distance2 * ran_z) / 5f);
                        }

                        if (!ItemHPPrefab.gameObject.activeInHierarchy || !ItemSuperBombPrefab.gameObject.activeInHierarchy || !ItemMachineGunPrefab.gameObject.activeInHierarchy)
                        {
                            int spawnPowerUp = UnityEngine.Random.Range(0, 10);

                            if (spawnPowerUp <= 3)
                            {
                                ItemSuperBombPrefab.transform.position = possPowerUp;
                                ItemSuperBombPrefab.gameObject.SetActive(true);
                                Debug.Log("SuperBomb Item Box spawned!!");
                            }
                            else if (spawnPowerUp <= 6)
                            {
                                ItemMachineGunPrefab.transform.position = possPowerUp;
                                ItemMachineGunPrefab.gameObject.SetActive(true);
                                Debug.Log("MachineGun Item Box spawned!!");
                            }
                            else
                            {
                                ItemHPPrefab.transform.position = possPowerUp;
                                ItemHPPrefab.gameObject.SetActive(true);
                                Debug.Log("HP Item Box spawned!!");
                            }
                        }
                    }
                }
            }
            else if (enemySet == 5 && !this.isPaused)
            {
                // Stage 5 adds the big tank to the stage 4 mix, with the same placement.
                for (int i = 0; i < numEnemyTanks; i++)
                {
                    if (i <= numEnemyTanks)
                    {
                        float distance1 = UnityEngine.Random.Range(50f, 150f);
                        float distance2 = UnityEngine.Random.Range(50f, 150f);
                        float ran_x = UnityEngine.Random.Range(-2f, 2f);
                        float ran_z = UnityEngine.Random.Range(-2f, 2f);
                        float rot = UnityEngine.Random.Range(-354.9f, 365f);

                        Vector3 posiEnemyTank;

                        posiEnemyTank = new Vector3((playerTank.transform.position.x) + (distance1 * ran_x), 0f, playerTank.transform.position.z + (distance2 * ran_z));

                        if (ran_x == 0 && ran_z == 0)
                        {
                            posiEnemyTank = new Vector3((playerTank.transform.position.x) + (distance1 * 1), 0f, (playerTank.transform.position.z) + (distance2 * 1));
                        }
                        else
                        {
                            posiEnemyTank = new Vector3((playerTank.transform.position.x) + (distance1 * ran_x), 0f, (playerTank.transform.position.z) + (distance2 * ran_z));
                        }

                        // Roll 0 to 14: 0 or 1 gives a big tank, 2 a king, 3 to 9 the cars Car01
                        // to Car07, and 10 to 14 a zombie (5 in 15).
                        int spawn = UnityEngine.Random.Range(0, 15);

                        GameObject instantiatedEnemyTank = null;
                        bool isAlreadySpawned = false;

                        for (int j = 0; j < EnemyList.Count; j++)
                        {
                            if (EnemyList[j].gameObject.GetComponent<TankHealth>().m_CurrentHealth <= 0)
                            {
                                // The big tank clone is now also recognised, so it can be revived.
                                if (EnemyList[j].gameObject.transform.name == "Tank_Enemy_Big(Clone)")
                                {
                                    instantiatedEnemyTank = EnemyList[j].gameObject;
                                }
                                else if (EnemyList[j].gameObject.transform.name == "Tank_Enemy_Zombie(Clone)")
                                {
                                    instantiatedEnemyTank = EnemyList[j].gameObject;
                                }
                                else if (EnemyList[j].gameObject.transform.name == "Tank_Enemy_ZombieKing(Clone)")
                                {
                                    instantiatedEnemyTank = EnemyList[j].gameObject;
                                }
                                else if (EnemyList[j].gameObject.transform.name == "Car_NPC_Car1(Clone)")
                                {
                                    instantiatedEnemyTank = EnemyList[j].gameObject;
                                }
                                else if (EnemyList[j].gameObject.transform.name == "Car_NPC_Car2(Clone)")
                                {
                                    instantiatedEnemyTank = EnemyList[j].gameObject;
                                }
                                else if (EnemyList[j].gameObject.transform.name == "Car_NPC_Car3(Clone)")
                                {
                                    instantiatedEnemyTank = EnemyList[j].gameObject;
                                }
                                else if (EnemyList[j].gameObject.transform.name == "Car_NPC_Car4(Clone)")
                                {
                                    instantiatedEnemyTank = EnemyList[j].gameObject;
                                }
                                else if (EnemyList[j].gameObject.transform.name == "Car_NPC_Car5(Clone)")
                                {
                                    instantiatedEnemyTank = EnemyList[j].gameObject;
                                }
                                else if (EnemyList[j].gameObject.transform.name == "Car_NPC_Car6_transporter(Clone)")
                                {
                                    instantiatedEnemyTank = EnemyList[j].gameObject;
                                }
                                else if (EnemyList[j].gameObject.transform.name == "Car_NPC_Car7_bus(Clone)")
                                {
                                    instantiatedEnemyTank = EnemyList[j].gameObject;
                                }
                                isAlreadySpawned = true;
                            }
                        }
                        if (!isAlreadySpawned)
                        {
                            if (spawn <= 1)
                            {
                                instantiatedEnemyTank = Instantiate(TankEnemyBigPrefab, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                            }
                            else if (spawn <= 2)
                            {
                                instantiatedEnemyTank = Instantiate(TankEnemyZombieKingPrefab, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                            }
                            else if (spawn <= 3)
                            {
                                instantiatedEnemyTank = Instantiate(Car01Prefab, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                            }
                            else if (spawn <= 4)
                            {
                                instantiatedEnemyTank = Instantiate(Car02Prefab, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                            }
                            else if (spawn <= 5)
                            {
                                instantiatedEnemyTank = Instantiate(Car03Prefab, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                            }
                            else if (spawn <= 6)
                            {
                                instantiatedEnemyTank = Instantiate(Car04Prefab, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                            }
                            else if (spawn <= 7)
                            {
                                instantiatedEnemyTank = Instantiate(Car05Prefab, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                            }
                            else if (spawn <= 8)
                            {
                                instantiatedEnemyTank = Instantiate(Car06TransportPrefab, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                            }
                            else if (spawn <= 9)
                            {
                                instantiatedEnemyTank = Instantiate(Car07BusPrefab, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                            }
                            else
                            {
                                instantiatedEnemyTank = Instantiate(TankEnemyZombiePrefab, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                            }
                        }

                        instantiatedEnemyTank.transform.position = posiEnemyTank;
                        instantiatedEnemyTank.transform.rotation = Quaternion.Euler(0f, rot, 0f);

                        if (!isAlreadySpawned)
                        {
                            instantiatedEnemyTank.gameObject.SetActive(true);
                            EnemyList.Add(instantiatedEnemyTank.gameObject);
                        }
                        else
                        {
                            instantiatedEnemyTank.gameObject.SetActive(true);

                            // Revived big tanks return at 500 health, kings at 200 and any other
                            // type at 100.
                            if (instantiatedEnemyTank.gameObject.transform.name == "Tank_Enemy_Big(Clone)")
                            {
                                instantiatedEnemyTank.gameObject.GetComponent<TankHealth>().m_CurrentHealth = 500f;
                            }
                            else if (instantiatedEnemyTank.gameObject.transform.name == "Tank_Enemy_ZombieKing(Clone)")
                            {
                                instantiatedEnemyTank.gameObject.GetComponent<TankHealth>().m_CurrentHealth = 200f;
                            }
                            else
                            {
                                instantiatedEnemyTank.gameObject.GetComponent<TankHealth>().m_CurrentHealth = 100f;
                            }
                        }

                        Vector3 possPowerUp;

                        possPowerUp = new Vector3((playerTank.transform.position.x) + (distance1 * ran_x) / 10f, 0f, playerTank.transform.position.z + (distance2 * ran_z) / 10f);

                        if (ran_x == 0 && ran_z == 0)
                        {
                            possPowerUp = new Vector3((playerTank.transform.position.x) + (distance1 / 5), 0f, (playerTank.transform.position.z) + (distance2 / 5));
                        }
                        else
                        {
                            possPowerUp = new Vector3((playerTank.transform.position.x) + (distance1 / 5f) * ran_x, 0f, (playerTank.transform.position.z) + (distance2 * ran_z) / 5f);
                        }

                        if (!ItemHPPrefab.gameObject.activeInHierarchy || !ItemSuperBombPrefab.gameObject.activeInHierarchy || !ItemMachineGunPrefab.gameObject.activeInHierarchy)
                        {
                            int spawnPowerUp = UnityEngine.Random.Range(0, 10);
                            if (spawnPowerUp <= 3)
                            {
                                ItemSuperBombPrefab.transform.position = possPowerUp;
                                ItemSuperBombPrefab.gameObject.SetActive(true);
                                Debug.Log("SuperBomb Item Box spawned!!");
                            }
                            else if (spawnPowerUp <= 6)
                            {
                                ItemMachineGunPrefab.transform.position = possPowerUp;
                                ItemMachineGunPrefab.gameObject.SetActive(true);
                                Debug.Log("MachineGun Item Box spawned!!");
                            }
                            else
                            {
                                ItemHPPrefab.transform.position = possPowerUp;
                                ItemHPPrefab.gameObject.SetActive(true);
                                Debug.Log("HP Item Box spawned!!");
                            }
                        }
                    }
                }
            }
            else if (!this.isPaused)
            {
                // This branch handles enemySet 6 and higher, which PrintScore reaches at 96 kills.
                // Like sets 1 to 5, it spawns nothing while paused.
                for (int i = 0; i < numEnemyTanks; i++)
                {
                    if (i <= numEnemyTanks)
                    {
                        float distance1 = UnityEngine.Random.Range(50f, 150f);
                        float distance2 = UnityEngine.Random.Range(50f, 150f);
                        float ran_x = UnityEngine.Random.Range(-2f, 2f);
                        float ran_z = UnityEngine.Random.Range(-2f, 2f);
                        float rot = UnityEngine.Random.Range(-354.9f, 365f);

                        Vector3 posiEnemyTank;

                        posiEnemyTank = new Vector3((playerTank.transform.position.x) + (distance1 * ran_x), 0f, playerTank.transform.position.z + (distance2 * ran_z));

                        if (ran_x == 0 && ran_z == 0)
                        {
                            posiEnemyTank = new Vector3((playerTank.transform.position.x) + (distance1 * 1), 0f, (playerTank.transform.position.z) + (distance2 * 1));
                        }
                        else
                        {
                            posiEnemyTank = new Vector3((playerTank.transform.position.x) + (distance1 * ran_x), 0f, (playerTank.transform.position.z) + (distance2 * ran_z));
                        }

                        // Roll 0 to 13: 0 or 1 gives a big tank, 2 a king, 3 a zombie, 4 the
                        // missile tank, 5 the humbee, 6 the humbee gunner, and 7 to 13 the cars
                        // Car01 to Car07 in order.
                        int spawn = UnityEngine.Random.Range(0, 14);

                        GameObject instantiatedEnemyTank = null;
                        bool isAlreadySpawned = false;

                        // This scan lists the most clone names of any stage, including those of
                        // the plain, rocket and humbee tanks.
                        for (int j = 0; j < EnemyList.Count; j++)
                        {
                            if (EnemyList[j].gameObject.GetComponent<TankHealth>().m_CurrentHealth <= 0)
                            {
                                if (EnemyList[j].gameObject.transform.name == "Tank_Enemy_Big(Clone)")
                                {
                                    instantiatedEnemyTank = EnemyList[j].gameObject;
                                }
                                else if (EnemyList[j].gameObject.transform.name == "Tank_Enemy_Zombie(Clone)")
                                {
                                    instantiatedEnemyTank = EnemyList[j].gameObject;
                                }
                                else if (EnemyList[j].gameObject.transform.name == "Tank_Enemy(Clone)")
                                {
                                    instantiatedEnemyTank = EnemyList[j].gameObject;
                                }

                                else if (EnemyList[j].gameObject.transform.name == "Tank_Enemy_ZombieKing(Clone)")
                                {
                                    instantiatedEnemyTank = EnemyList[j].gameObject;
                                }

                                else if (EnemyList[j].gameObject.transform.name == "Tank_Enemy_Rocket(Clone)")
                                {
                                    instantiatedEnemyTank = EnemyList[j].gameObject;
                                }

                                else if (EnemyList[j].gameObject.transform.name == "Tank_Enemy_Humbee(Clone)")
                                {
                                    instantiatedEnemyTank = EnemyList[j].gameObject;
                                }

                                else if (EnemyList[j].gameObject.transform.name == "Tank_Enemy_HumbeeGUN(Clone)")
                                {
                                    instantiatedEnemyTank = EnemyList[j].gameObject;
                                }

                                else if (EnemyList[j].gameObject.transform.name == "Car_NPC_Car1(Clone)")
                                {
                                    instantiatedEnemyTank = EnemyList[j].gameObject;
                                }

                                else if (EnemyList[j].gameObject.transform.name == "Car_NPC_Car2(Clone)")
                                {
                                    instantiatedEnemyTank = EnemyList[j].gameObject;
                                }
                                else if (EnemyList[j].gameObject.transform.name == "Car_NPC_Car3(Clone)")
                                {
                                    instantiatedEnemyTank = EnemyList[j].gameObject;
                                }
                                else if (EnemyList[j].gameObject.transform.name == "Car_NPC_Car4(Clone)")
                                {
                                    instantiatedEnemyTank = EnemyList[j].gameObject;
                                }
                                else if (EnemyList[j].gameObject.transform.name == "Car_NPC_Car5(Clone)")
                                {
                                    instantiatedEnemyTank = EnemyList[j].gameObject;
                                }
                                else if (EnemyList[j].gameObject.transform.name == "Car_NPC_Car6_transporter(Clone)")
                                {
                                    instantiatedEnemyTank = EnemyList[j].gameObject;
                                }
                                else if (EnemyList[j].gameObject.transform.name == "Car_NPC_Car7_bus(Clone)")
                                {
                                    instantiatedEnemyTank = EnemyList[j].gameObject;
                                }
                                isAlreadySpawned = true;
                            }
                        }
                        if (!isAlreadySpawned)
                        {
                            if (spawn <= 1)
                            {
                                instantiatedEnemyTank = Instantiate(TankEnemyBigPrefab, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                            }
                            else if (spawn <= 2)
                            {
                                instantiatedEnemyTank = Instantiate(TankEnemyZombieKingPrefab, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                            }
                            else if (spawn <= 3)
                            {
                                instantiatedEnemyTank = Instantiate(TankEnemyZombiePrefab, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                            }
                            else if (spawn <= 4)
                            {
                                instantiatedEnemyTank = Instantiate(TankEnemyMissilePrefab, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                            }
                            else if (spawn <= 5)
                            {
                                instantiatedEnemyTank = Instantiate(TankEnemyHumbeePrefab, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                            }
                            else if (spawn <= 6)
                            {
                                instantiatedEnemyTank = Instantiate(TankEnemyHumbeeGunnerPrefab, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                            }
                            else if (spawn <= 7)
                            {
                                instantiatedEnemyTank = Instantiate(Car01Prefab, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                            }
                            else if (spawn <= 8)
                            {
                                instantiatedEnemyTank = Instantiate(Car02Prefab, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                            }
                            else if (spawn <= 9)
                            {
                                instantiatedEnemyTank = Instantiate(Car03Prefab, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                            }
                            else if (spawn <= 10)
                            {
                                instantiatedEnemyTank = Instantiate(Car04Prefab, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                            }
                            else if (spawn <= 11)
                            {
                                instantiatedEnemyTank = Instantiate(Car05Prefab, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                            }
                            else if (spawn <= 12)
                            {
                                instantiatedEnemyTank = Instantiate(Car06TransportPrefab, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                            }
                            else if (spawn <= 13)
                            {
                                instantiatedEnemyTank = Instantiate(Car07BusPrefab, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                            }
                            else
                            {
                                instantiatedEnemyTank = Instantiate(TankEnemyPrefab, posiEnemyTank, Quaternion.Euler(0f, rot, 0f));
                            }
                        }

                        instantiatedEnemyTank.transform.position = posiEnemyTank;
                        instantiatedEnemyTank.transform.rotation = Quaternion.Euler(0f, rot, 0f);

                        if (!isAlreadySpawned)
                        {
                            instantiatedEnemyTank.gameObject.SetActive(true);
                            EnemyList.Add(instantiatedEnemyTank.gameObject);
                        }
                        else
                        {
                            instantiatedEnemyTank.gameObject.SetActive(true);

                            // Revived health follows the stage 5 rule; the missile and humbee
                            // types come back at 100.
                            if (instantiatedEnemyTank.gameObject.transform.name == "Tank_Enemy_Big(Clone)")
                            {
                                instantiatedEnemyTank.gameObject.GetComponent<TankHealth>().m_CurrentHealth = 500f;
                            }
                            else if (instantiatedEnemyTank.gameObject.transform.name == "Tank_Enemy_ZombieKing(Clone)")
                            {
                                instantiatedEnemyTank.gameObject.GetComponent<TankHealth>().m_CurrentHealth = 200f;
                            }
                            else
                            {
                                instantiatedEnemyTank.gameObject.GetComponent<TankHealth>().m_CurrentHealth = 100f;
                            }
                        }

                        Vector3 possPowerUp;

                        possPowerUp = new Vector3((playerTank.transform.position.x) + (distance1 * ran_x) / 10f, 0f, playerTank.transform.position.z + (distance2 * ran_z) / 10f);

                        if (ran_x == 0 && ran_z == 0)
                        {
                            possPowerUp = new Vector3((playerTank.transform.position.x) + (distance1 / 5), 0f, (playerTank.transform.position.z) + (distance2 / 5));
                        }
                        else
                        {
                            possPowerUp = new Vector3((playerTank.transform.position.x) + (distance1 / 5f) * ran_x, 0f, (playerTank.transform.position.z) + (distance2 * ran_z) / 5f);
                        }

                        if (!ItemHPPrefab.gameObject.activeInHierarchy || !ItemSuperBombPrefab.gameObject.activeInHierarchy || !ItemMachineGunPrefab.gameObject.activeInHierarchy)
                        {
                            int spawnPowerUp = UnityEngine.Random.Range(0, 10);

                            if (spawnPowerUp <= 3)
                            {
                                ItemSuperBombPrefab.transform.position = possPowerUp;
                                ItemSuperBombPrefab.gameObject.SetActive(true);
                                Debug.Log("SuperBomb Item Box spawned!!");
                            }
                            else if (spawnPowerUp <= 6)
                            {
                                ItemMachineGunPrefab.transform.position = possPowerUp;
                                ItemMachineGunPrefab.gameObject.SetActive(true);
                                Debug.Log("MachineGun Item Box spawned!!");
                            }
                            else
                            {
                                ItemHPPrefab.transform.position = possPowerUp;
                                ItemHPPrefab.gameObject.SetActive(true);
                                Debug.Log("HP Item Box spawned!!");
                            }
                        }
                    }
                }
            }

            // Each living enemy overwrites the arrow's direction in turn, so it ends up pointing
            // from the player toward the last living entry in EnemyList; with none alive it keeps
            // its previous direction.
            for (int i = 0; i < EnemyList.Count; i++)
            {
                if (EnemyList[i].gameObject.GetComponent<TankHealth>().m_CurrentHealth > 0f)
                {
                    // Normalizing keeps only the direction: an enemy 30 units along +x of the
                    // player makes the arrow face +x.
                    EnemyArrow.gameObject.transform.forward = (EnemyList[i].gameObject.transform.position - playerTank.gameObject.transform.position).normalized;
                }
            }

            // Cycles start 19 seconds apart, so with numEnemyTanks = 3 at most three enemies
            // appear per 19 seconds, whether revived or new.
            yield return new WaitForSeconds(timeSpawnEnemyTanks);
        }
    }

    /// <summary>
    /// Ticks once a second; while paused the count holds but the label is still rewritten, so it
    /// keeps showing the frozen value.
    /// </summary>
    private IEnumerator StartTimer()
    {
        while (true)
        {
            if (!this.isPaused)
            {
                m_Time++;
            }
            m_TimeText.text = "TIME " + m_Time;
            yield return new WaitForSeconds(1f);
        }
    }

    /// <summary>
    /// Points the camera at playerTank alone; it must run after playerTank is assigned, which is
    /// why Revive calls it after instantiating.
    /// </summary>
    private void SetCameraTargets()
    {
        Transform[] targets = new Transform[1];

        targets[0] = playerTank.transform;

        // These are the targets the camera should follow.
        m_CameraControl.m_Targets = targets;
    }

    // Runs each phase of the game one after another.
    private IEnumerator GameLoop()
    {
        // Start off by running the 'RoundStarting' coroutine but don't return until it's finished.
        yield return StartCoroutine(RoundStarting());

        // Once the 'RoundStarting' coroutine is finished, run the 'RoundPlaying' coroutine but don't return until it's finished.
        yield return StartCoroutine(RoundPlaying());

        // Check if a game winner has been found.
        if (m_GameWinner != null)
        {
            // If there is a game winner, restart the level.
            Application.LoadLevel(Application.loadedLevel);
        }
        else
        {
            // If there isn't a winner yet, restart this coroutine so the loop continues.
            // Note that this coroutine doesn't yield.  This means that the current version of the GameLoop will end.
            StartCoroutine(GameLoop());
        }
    }

    private IEnumerator RoundStarting()
    {
        // As soon as the round starts reset the tanks and make sure they can't move.
        ResetAllTanks();
        DisableTankControl();

        // Snap the camera's zoom and position to something appropriate for the reset tanks.
        m_CameraControl.SetStartPositionAndSize();

        // Increment the round number and display text showing the players what round it is.
        m_RoundNumber++;
        // For example the third call shows "ROUND 3"; nothing in this class resets m_RoundNumber,
        // so it counts across the whole session.
        m_MessageText.text = "ROUND " + m_RoundNumber;
        // Wait for the specified length of time until yielding control back to the game loop.
        yield return m_StartWait;
    }

    private IEnumerator RoundPlaying()
    {
        // As soon as the round begins playing let the players control the tanks.
        EnableTankControl();

        // Clear the text from the screen.
        m_MessageText.text = string.Empty;

        // Yielding null ends this phase after one frame, so GameLoop moves on right after control
        // is enabled.
        yield return null;
    }

    /// <summary>
    /// Scores the finished round and shows the result; GetRoundWinner must run before GetGameWinner
    /// because the game check reads the win count just raised.
    /// </summary>
    private IEnumerator RoundEnding()
    {
        // Stop tanks from moving.
        DisableTankControl();

        // Clear the winner from the previous round.
        m_RoundWinner = null;

        // See if there is a winner now the round is over.
        m_RoundWinner = GetRoundWinner();

        // If there is a winner, increment their score.
        if (m_RoundWinner != null)
        {
            m_RoundWinner.m_Wins++;
        }

        // Now the winner's score has been incremented, see if someone has one the game.
        m_GameWinner = GetGameWinner();

        // Get a message based on the scores and whether or not there is a game winner and display it.
        string message = EndMessage();
        m_MessageText.text = message;

        // Wait for the specified length of time until yielding control back to the game loop.
        yield return m_EndWait;
    }

    // Returns true when at most one tank is still active.
    private bool OneTankLeft()
    {
        // With two tanks of which one is inactive, the count is 1 and the method returns true;
        // zero active tanks also returns true.
        int numTanksLeft = 0;

        for (int i = 0; i < m_Tanks.Length; i++)
        {
            if (m_Tanks[i].m_Instance.activeSelf)
            {
                numTanksLeft++;
            }
        }

        return numTanksLeft <= 1;
    }

    // Returns the first tank that is still active, or null if there is none.
    private TankManager GetRoundWinner()
    {
        // Array order decides: if more than one tank is still active, the first one in m_Tanks is
        // returned.
        for (int i = 0; i < m_Tanks.Length; i++)
        {
            if (m_Tanks[i].m_Instance.activeSelf)
            {
                return m_Tanks[i];
            }
        }

        return null;
    }

    // Returns the tank that has won enough rounds, or null if there is none.
    private TankManager GetGameWinner()
    {
        for (int i = 0; i < m_Tanks.Length; i++)
        {
            // Exact equality with m_NumRoundsToWin; with the default of 5 a tank qualifies on the
            // round its m_Wins becomes 5.
            if (m_Tanks[i].m_Wins == m_NumRoundsToWin)
            {
                return m_Tanks[i];
            }
        }

        return null;
    }

    // Builds the message shown at the end of each round.
    private string EndMessage()
    {
        // "DRAW!" stays only when GetRoundWinner found no active tank.
        string message = "DRAW!";

        if (m_RoundWinner != null)
        {
            message = m_RoundWinner.m_ColoredPlayerText + " WINS THE ROUND!";
        }

        // Four line breaks separate the headline from the per-tank list, which then adds one line
        // per tank such as the tank's colored text followed by ": 2 WINS".
        message += "\n\n\n\n";

        for (int i = 0; i < m_Tanks.Length; i++)
        {
            message += m_Tanks[i].m_ColoredPlayerText + ": " + m_Tanks[i].m_Wins + " WINS\n";
        }

        if (m_GameWinner != null)
        {
            // A game winner replaces the whole message, dropping both the round headline and the
            // score list.
            message = m_GameWinner.m_ColoredPlayerText + " WINS THE GAME!";
        }

        return message;
    }

    // Spawns a new player tank and restarts the spawning and the timer.
    public void Revive(Transform pos)
    {
        // Instantiate with a parent Transform makes the new tank a child of pos and places it
        // relative to pos; the previous playerTank object is not destroyed here, only the
        // reference is replaced.
        playerTank = Instantiate(m_TankPrefab, pos);
        // Kills, time, enemySet and both pools carry over; only the tank, the camera target and
        // the three loops are renewed.
        SetCameraTargets();
        m_CameraControl.SetStartPositionAndSize();
        EnableTankControl();

        // The loops from Start or an earlier Revive stop first, so only one set runs.
        StopAllCoroutines();
        StartCoroutine(SpawnNewObstacle());
        StartCoroutine(SpawnNewEnemyTank());
        StartCoroutine(StartTimer());
    }


    // This function is used to turn all the tanks back on and reset their positions and properties.
    private void ResetAllTanks()
    {
        // Each TankManager is reset in array order; RoundStarting calls this before disabling
        // control.
        for (int i = 0; i < m_Tanks.Length; i++)
        {
            m_Tanks[i].Reset();
        }
    }

    /// <summary>
    /// Used by Start and Revive as well as the round phases, and it reaches only the TankManager
    /// entries in m_Tanks.
    /// </summary>
    private void EnableTankControl()
    {
        for (int i = 0; i < m_Tanks.Length; i++)
        {
            m_Tanks[i].EnableControl();
        }
    }

    /// <summary>
    /// Counterpart to EnableTankControl, called at the start and end of each round phase so tanks
    /// cannot move during the wait.
    /// </summary>
    private void DisableTankControl()
    {
        for (int i = 0; i < m_Tanks.Length; i++)
        {
            m_Tanks[i].DisableControl();
        }
    }
}
