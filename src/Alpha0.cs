/*
 * Fades the blackscreen image to opaque, loads FirstScene and fades it back out. The parent canvas
 * is kept across the scene load so the fade-out can finish there.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Alpha0 : MonoBehaviour
{

    public Image blackscreen;
    bool clicked;
    float alpha;
    void Awake()
    {
        gameObject.transform.parent.GetComponent<Canvas>().enabled = true;
        DontDestroyOnLoad(gameObject.transform.parent.gameObject);
        this.gameObject.GetComponent<CanvasRenderer>().SetAlpha(0f);
    }
    


    public void StartLevelFunction()
    {
        StartCoroutine(fade());
    }

    public IEnumerator fade()
    {
        // clicked turns repeat calls of StartLevelFunction into no-ops, so at most one fade
        // sequence ever runs.
        if (!clicked)
        {
            clicked = true;
            while (blackscreen.GetComponent<CanvasRenderer>().GetAlpha() < 1f)
            {
                // alpha steps by 0.01 after each 0.01 s wait, so a full fade takes 100 steps and
                // at least a second, since each wait lasts at least a frame.
                alpha += 0.01f;
                blackscreen.GetComponent<CanvasRenderer>().SetAlpha(alpha);
                yield return new WaitForSeconds(0.01f);
            }
            yield return new WaitForSeconds(0.1f);
            SceneManager.LoadScene("FirstScene");
            yield return new WaitForSeconds(0.1f);
            while (blackscreen.GetComponent<CanvasRenderer>().GetAlpha() > 0f)
            {
                alpha -= 0.01f;
                blackscreen.GetComponent<CanvasRenderer>().SetAlpha(alpha);
                yield return new WaitForSeconds(0.01f);
            }
        }
    }
}
