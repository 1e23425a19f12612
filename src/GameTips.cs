/*
 * Fades in a panel and types one randomly chosen tip, one character every 0.05 seconds of real
 * time, so typing continues while the game is paused. isGameTipsCompleted becomes true when typing
 * ends, and the loading screen waits on that flag. HideGameTips only triggers the fade-out;
 * HideGameTipsInAnim clears the flag and deactivates the object.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// <summary>
/// The component needed:
/// 1、some tips(String)
/// 2、some text(TextMeshProUGUI)
/// 3、some effect of transparence(Animtor)
/// </summary>
public class GameTips : MonoBehaviour
{
    [Header("Game Tips")]
    public bool isGameTipsCompleted = false;
    [SerializeField] List<string> tips;
    [SerializeField] TextMeshProUGUI tipText;

    public Animator anim { get; private set; }

    IEnumerator ShowGameTips()
    {
        UI.instance.UIInputLock = true;

        int currentTip = Random.Range(0, tips.Count);
        char[] charArray = tips[currentTip].ToCharArray();

        tipText.text = "";

        gameObject.SetActive(true);

        foreach (char c in charArray)
        {
            tipText.text += c.ToString();
            yield return new WaitForSecondsRealtime(0.05f);
        }

        isGameTipsCompleted = true;
    }

    public void StartShowGameTips()
    {
        gameObject.SetActive(true);

        // The Animator is fetched on first use, since no other method in this class assigns it.
        if(anim == null)
        {
            anim = GetComponent<Animator>(); 
        }

        anim.SetTrigger("FadeIn");
        StartCoroutine(ShowGameTips());
    }

    public void HideGameTips()
    {
        anim.SetTrigger("FadeOut");
    }

    public void HideGameTipsInAnim()
    {
        isGameTipsCompleted = false;

        gameObject.SetActive(false);
    }
}
