using System;
using UnityEngine;

/// <summary>
/// Sits on the camera rig. SetStartPositionAndSize moves the rig to the middle of its active targets
/// and sets the camera's orthographic size so that all of them fit on screen.
/// </summary>
public class CameraControl : MonoBehaviour
{
    public float m_ScreenEdgeBuffer = 4f;           // Space between the outermost target and the edge of the screen.
    public float m_MinSize = 6.5f;                  // The smallest orthographic size the camera may have.
    public Camera m_Camera;                         // The camera that the rig carries.
    public Transform[] m_Targets;                   // The transforms to frame, set by GameManager.

    public void SetStartPositionAndSize()
    {
        // The rig goes to the average position of the targets that are active.
        Vector3 averagePos = new Vector3();
        int numTargets = 0;

        for (int i = 0; i < m_Targets.Length; i++)
        {
            if (m_Targets[i].gameObject.activeInHierarchy)
            {
                averagePos += m_Targets[i].position;
                numTargets++;
            }
        }

        if (numTargets > 0)
        {
            transform.position = averagePos / numTargets;
        }

        // The size is the farthest active target's distance from the rig along x or z, plus the
        // margin, and never below the minimum.
        float size = 0f;

        for (int i = 0; i < m_Targets.Length; i++)
        {
            if (m_Targets[i].gameObject.activeInHierarchy)
            {
                Vector3 offset = m_Targets[i].position - transform.position;
                size = Math.Max(size, Math.Max(Math.Abs(offset.x), Math.Abs(offset.z)));
            }
        }

        m_Camera.orthographicSize = Math.Max(size + m_ScreenEdgeBuffer, m_MinSize);
    }
}
