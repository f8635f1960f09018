/*
 * Fades this object's Text from opaque white to transparent over 100 frames, then hides the object
 * and loads the start scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameOverText : MonoBehaviour {
    private float textTime;
    public Material textMat;
    public Material shadowMat;
    void OnEnable()
    {
        StartCoroutine(FadeOut());
    }
    IEnumerator FadeOut()
    {
        float alpha = 1;
        while (true)
        {
            // 100 steps of 0.01 bring alpha from 1 to about 0, forcing the colour to white.
            for(int i = 0; i < 100; i++)
            {
                alpha -= 0.01f;
                Color color = new Vector4(1, 1, 1, alpha);
                transform.GetComponent<Text>().color = color;
                yield return 0;
            }
            gameObject.SetActive(false);
            SceneManager.LoadScene("start");
        }
    }
}
