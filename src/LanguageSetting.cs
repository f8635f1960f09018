/*
 * Sets the title label and its shadow once at start: Korean text when the system language is
 * Korean, English otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
public class LanguageSetting : MonoBehaviour
{
    public Text m_TitleText;
    public Text m_TitleTextShadow;

    void Start()
    {
        // 시스템 언어가 한국어일 때
        if (Application.systemLanguage.ToString() == "Korean")
        {
            Debug.Log("System Language is Korean");
            // The shadow gets the same string so both labels always match.
            m_TitleText.text = "소녀전차";
            m_TitleTextShadow.text = "소녀전차";
        }

        // 같지 않을 때 영어
        else
        {
            Debug.Log("System Language is else...");
            m_TitleText.text = "The GIRL's TANK";
            m_TitleTextShadow.text = "The GIRL's TANK";
        }
    }
    void Update()
    {
        
    }
}
