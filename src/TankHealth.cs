using UnityEngine;

/// <summary>
/// The health of one tank or car. At or below 0 the unit counts as dead, and GameManager's spawner
/// may reuse it and refill this value.
/// </summary>
public class TankHealth : MonoBehaviour
{
    public float m_CurrentHealth;                   // Set in the Inspector; shells lower it, the spawner refills it.
}
