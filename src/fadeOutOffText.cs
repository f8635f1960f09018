/*
 * Fades this object's Text out over 50 frames per enable, then hides it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class fadeOutOffText : MonoBehaviour
{
    private float textTime;
    void OnEnable()
    {
        StartCoroutine(FadeOut());
    }
    IEnumerator FadeOut()
    {
        float alpha = 1;
        while (true)
        {
            for (int i = 0; i < 50; i++)
            {
                Color c = gameObject.GetComponent<Text>().color;
                c.a -= 0.02f;
                gameObject.GetComponent<Text>().color = c;
                // On step fifty, with alpha near 0, the object is hidden, which stops the
                // coroutine, and alpha returns to 1 so the next enable starts visible.
                if(i == 49)
                {
                    gameObject.SetActive(false);
                    c.a = 1;
                    gameObject.GetComponent<Text>().color = c;
                }
                yield return 0;
            }
        }
    }
}
