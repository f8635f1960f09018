/*
 * Pulses this object's Image: each enable resets alpha to 1, then a coroutine fades it down and
 * back up, one step per frame, until disabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FadeAni : MonoBehaviour {
    private float textTime;
    Image image;
    void OnEnable()
    {
       
        StartCoroutine(FadeOut());
    }
    IEnumerator FadeOut()
    {
        float alpha = 1;
        // Each enable starts from full alpha, even when the last fade was cut off by a disable.
        image = GetComponent<Image>();
        image.color = new Color(image.color.r, image.color.g, image.color.b, alpha);
        while (true)
        {
            // Twenty steps of 0.04 take alpha from 1 to 0.2, so the image dims but never vanishes.
            for(int i = 0; i < 20; i++)
            {
                image = GetComponent<Image>();
                Color c = image.color;
                c.a -= 0.04f;
                image.color = c;
                yield return 0;
            }
            // Twenty matching steps restore alpha to 1 for the next cycle.
            for(int i =0; i<20; i++)
            {
                image = GetComponent<Image>();
                Color c = image.color;
                c.a += 0.04f;
                image.color = c;
                yield return 0;
            }
        }
    }
}
