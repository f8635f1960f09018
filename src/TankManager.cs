using System;
using UnityEngine;

/// <summary>
/// The record of one tank in GameManager.m_Tanks: the tank itself, where it starts, how it is named
/// in messages and how many rounds it has won. GameManager uses it to hand the tank its control.
/// </summary>
[Serializable]
public class TankManager
{
    public Transform m_SpawnPoint;                  // The position and direction the tank starts from.
    public string m_ColoredPlayerText;              // The player's name as round messages show it.
    public GameObject m_Instance;                   // The tank's GameObject.
    public int m_Wins;                              // The number of rounds this tank has won.

    // Switches on the tank's own scripts, so the player can control it.
    public void EnableControl()
    {
        foreach (MonoBehaviour script in m_Instance.GetComponents<MonoBehaviour>())
        {
            script.enabled = true;
        }
    }

    // Switches off the tank's own scripts, so the player can't control it.
    public void DisableControl()
    {
        foreach (MonoBehaviour script in m_Instance.GetComponents<MonoBehaviour>())
        {
            script.enabled = false;
        }
    }

    // Puts the tank back at its spawn point, then switches it off and on again so that its scripts
    // start afresh.
    public void Reset()
    {
        m_Instance.transform.position = m_SpawnPoint.position;
        m_Instance.transform.rotation = m_SpawnPoint.rotation;

        m_Instance.SetActive(false);
        m_Instance.SetActive(true);
    }
}
