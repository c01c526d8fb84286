using System.Collections;
using TMPro;
using UnityEngine;

namespace AnimalsHelperLibrary;

/// <summary>
/// Shows what the animal says in a speech bubble, with a header above the message. Each call raises its event
/// first, so that NetworkTalkable can forward it to clients.
/// </summary>
public class Talkable : MonoBehaviour
{
    public delegate void TextEventHandler(string header, string message);

    public delegate void EventHandler();

    public CanvasGroup bubble;

    public TextMeshProUGUI headerText;

    public TextMeshProUGUI messageText;

    public float Scale = 1f;

    /// <summary>
    /// Seconds that the bubble takes to fade in and out.
    /// </summary>
    public float FadeTime = 0.25f;

    public bool HideBubbleAtTheEndOfReplica = true;

    /// <summary>
    /// Seconds that the bubble stays once the message is all out, when HideBubbleAtTheEndOfReplica is set.
    /// </summary>
    public float HideDelay = 2f;

    public bool IsAnimateText = true;

    /// <summary>
    /// Letters a second when the message is typed out.
    /// </summary>
    public float SpeechSpeed = 20f;

    public bool ShowTextBubble = true;

    public bool BubbleLookAtPlayer = true;

    private IEnumerator _speechRoutine;

    public event TextEventHandler ShowTextCalled;

    public event EventHandler HideTextCalled;

    private void Update()
    {
        bubble.transform.localScale = Vector3.one * Scale;
        if (BubbleLookAtPlayer && Camera.main != null)
        {
            bubble.transform.LookAt(Camera.main.transform);
        }
    }

    public void SayText(string message, string header)
    {
        ShowTextCalled?.Invoke(header, message);
        if (!ShowTextBubble) return;
        Run(SpeakRoutine(message, header));
    }

    public void StopSpeaking()
    {
        HideTextCalled?.Invoke();
        Run(HideRoutine());
    }

    /// <summary>
    /// A new replica or a stop replaces whatever the bubble was doing.
    /// </summary>
    private void Run(IEnumerator routine)
    {
        if (_speechRoutine != null) StopCoroutine(_speechRoutine);
        _speechRoutine = routine;
        StartCoroutine(routine);
    }

    private IEnumerator SpeakRoutine(string message, string header)
    {
        headerText.text = header;
        messageText.text = IsAnimateText ? "" : message;
        bubble.gameObject.SetActive(true);
        yield return FadeRoutine(1f);
        float letters = 0f;
        while (messageText.text.Length < message.Length)
        {
            yield return null;
            letters += SpeechSpeed * Time.deltaTime;
            messageText.text = message.Substring(0, Mathf.Min(message.Length, (int)letters));
        }

        if (!HideBubbleAtTheEndOfReplica) yield break;
        yield return new WaitForSeconds(HideDelay);
        yield return HideRoutine();
    }

    private IEnumerator HideRoutine()
    {
        yield return FadeRoutine(0f);
        bubble.gameObject.SetActive(false);
    }

    private IEnumerator FadeRoutine(float targetAlpha)
    {
        float startAlpha = bubble.alpha;
        for (float time = 0f; time < FadeTime; time += Time.deltaTime)
        {
            bubble.alpha = Mathf.Lerp(startAlpha, targetAlpha, time / FadeTime);
            yield return null;
        }
        bubble.alpha = targetAlpha;
    }
}
