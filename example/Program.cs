// The start: does Unity's part for the game's scripts, with the stand-in engine from stubs/, and
// prints what a player would see. Arguments, all optional: enemies per wave, obstacle attempts per
// cycle and how many enemies the player destroys, e.g. dotnet run --project example -- 3 5 20
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

int numEnemyTanks = args.Length > 0 ? int.Parse(args[0]) : 3;
int numObstacles = args.Length > 1 ? int.Parse(args[1]) : 5;
int kills = args.Length > 2 ? int.Parse(args[2]) : 20;

Console.WriteLine("== Title ==");
LanguageSetting title = Scenes.BuildTitle(out Image touchToStart);
for (int i = 0; i < 10; i++)
{
    PlayerLoop.Run(0.1f);
    Console.WriteLine(title.m_TitleText.text + " (shadow: " + title.m_TitleTextShadow.text + ")   touch to start, alpha " + touchToStart.color.a.ToString("F2"));
}

Console.WriteLine("== Game ==");
GameManager game = Scenes.BuildGame(numEnemyTanks, numObstacles);
PlayerLoop.Run(PlayerLoop.FrameLength);
Console.WriteLine("music: " + game.m_BGM.clip.name + (game.m_BGM.isPlaying ? " playing" : " silent"));
Dictionary<GameObject, float> healthSeen = new Dictionary<GameObject, float>();
Dictionary<GameObject, Vector3> placeSeen = new Dictionary<GameObject, Vector3>();
Report();

// Once a second the player destroys one living enemy, as a shell would: its health goes to 0, it is
// switched off and the kill is scored.
int killed = 0;
for (int second = 1; second <= 300 && killed < kills; second++)
{
    PlayerLoop.Run(1f);
    Report();
    GameObject target = game.EnemyList.FirstOrDefault(u => u.activeSelf && u.GetComponent<TankHealth>().m_CurrentHealth > 0);
    if (target != null)
    {
        target.GetComponent<TankHealth>().m_CurrentHealth = 0f;
        target.SetActive(false);
        game.PrintScore();
        killed++;
        healthSeen[target] = 0f;
        Console.WriteLine("  the player destroys " + target.name);
        if (game.notiText.activeSelf)
        {
            Console.WriteLine("  notiText shows: " + game.notiText.GetComponent<Text>().text.Replace("\n", " "));
        }
    }
}

Console.WriteLine("== Revive ==");
GameObject spawnPoint = new GameObject("SpawnPoint");
spawnPoint.transform.position = new Vector3(100f, 0f, 100f);
game.Revive(spawnPoint.transform);
Console.WriteLine("playerTank " + game.playerTank.name + " at " + game.playerTank.transform.position + ", camera rig at " + game.m_CameraControl.transform.position);
Report();
for (int second = 0; second < 3; second++)
{
    PlayerLoop.Run(1f);
    Report();
}

Console.WriteLine("== Game over ==");
Text gameOver = Scenes.ShowGameOver();
while (gameOver.gameObject.activeSelf)
{
    Console.WriteLine(gameOver.text + ", alpha " + gameOver.color.a.ToString("F2"));
    PlayerLoop.Run(0.4f);
}
Console.WriteLine("scene loaded: " + SceneManager.GetActiveScene().name);

// Prints the labels, and what changed in the scene since the last report.
void Report()
{
    Console.WriteLine(game.m_TimeText.text + "   " + game.m_CoinText.text);
    bool wave = false;
    foreach (GameObject unit in game.EnemyList)
    {
        float health = unit.GetComponent<TankHealth>().m_CurrentHealth;
        bool known = healthSeen.TryGetValue(unit, out float before);
        if (!known || (before <= 0f && health > 0f))
        {
            Console.WriteLine("  wave: " + unit.name + " at " + unit.transform.position + ", health " + health + (known ? ", reused" : ", new"));
            wave = true;
        }
        healthSeen[unit] = health;
    }
    if (wave)
    {
        Console.WriteLine("  EnemyArrow points " + game.EnemyArrow.transform.forward);
    }
    foreach (GameObject placed in game.ObstacleList.Concat(new[] { game.ItemHPPrefab, game.ItemSuperBombPrefab, game.ItemMachineGunPrefab }))
    {
        bool known = placeSeen.TryGetValue(placed, out Vector3 before);
        if (placed.activeSelf && (!known || (placed.transform.position - before).magnitude > 0f))
        {
            Console.WriteLine("  " + (game.ObstacleList.Contains(placed) ? "obstacle " : "item box ") + placed.name + " placed at " + placed.transform.position);
        }
        placeSeen[placed] = placed.transform.position;
    }
    if (game.DialogueUI.activeSelf)
    {
        // The player reads the dialogue and taps it away.
        Console.WriteLine("  the dialogue opens");
        game.DialogueUI.SetActive(false);
    }
}
