/*
 * Shows a string one character at a time in a given Text, waiting delay seconds between
 * characters. An attached AudioSource, if there is one, is turned on while typing and turned off
 * at the end. The static Instance is set in Awake so other scripts can call ShowText.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TypeWriterEffect : MonoBehaviour
{
    public float delay = 0.1f;
    public string fullText;
    string currentText = "";
    public Text Text;
    IEnumerator coroutine;

    public static TypeWriterEffect Instance;

    private void Awake()
    {
        Instance = this;
    }

    public void ShowText(string text,Text TextObj)
    {
        Text = TextObj;
        coroutine = ShowTextFunc();
        // Stopping every running coroutine first means a new call replaces any typing still in
        // progress, and the text starts again from empty.
        StopAllCoroutines();
        fullText = "";
        currentText = "";
        fullText = text;
        if (GetComponent<AudioSource>())
        {
            GetComponent<AudioSource>().enabled = true;
        }
        StartCoroutine(coroutine);
    }

    IEnumerator ShowTextFunc()
    {
        int i;
        for (i = 0; i < fullText.Length; i++)
        {
            // Example: for "Hi" the Text shows "H" and then "Hi". An empty string skips the loop
            // and turns the audio off straight away.
            currentText = fullText.Substring(0, i + 1);
            Text.text = currentText;
            yield return new WaitForSeconds(delay);
        }
        // This is reached after the last character. A run that was stopped by a new ShowText call
        // never gets here, so the new run keeps the audio on.
        if(i >= fullText.Length)
        {
            if (GetComponent<AudioSource>())
            {
                GetComponent<AudioSource>().enabled = false;
            }
        }
    }
}
