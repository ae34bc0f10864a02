/*
 * Drives a menu and a timed load screen: Start logs an analytics event and shows the menu, and
 * OnPlay shows the load panel and starts several coroutines. Counter raises the shared timer once
 * a second and returns to the menu once it passes crushDelay. Loader, Connector and ShowAppodeal
 * each restart themselves only while timer is still within crushDelay, so Counter's last tick
 * stops them too. loadType picks whether the text shows a percentage or cycling "Connecting" dots.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using Firebase.Analytics;

public class GameController : MonoBehaviour
{

    [SerializeField] private GameObject MenuPanel, LoadPanel;
    [SerializeField] private GameObject[] Panels;

    [SerializeField] private Text LoadText;

    public int crushDelay;
    private int timer;
    private int loadProgress;

    public bool ADS_ENABLE;

    public enum LoadType { LOADING, CONNECTING }
    [SerializeField] private LoadType loadType;

    [SerializeField] private Vector2 appodealDelay;
    void Start()
    {
        FirebaseAnalytics.LogEvent("Start");

        ChangePanel(MenuPanel);
    }

    public void OnPlay()
    {
        // Starts each play from 0 so the shown percentage and the timer do not carry over from a previous run.
        loadProgress = 0;
        timer = 0;

        ChangePanel(LoadPanel);

        StartCoroutine(Counter(crushDelay));

        if (ADS_ENABLE)
        {

            // The float overload of Random.Range includes both ends and the cast truncates, so
            // appodealDelay (5, 10) gives a whole delay from 5 to 10 seconds, reused for every
            // repeat.
            StartCoroutine(ShowAppodeal((int)Random.Range(appodealDelay.x, appodealDelay.y)));
        }


        if (loadType == LoadType.LOADING)
        {
            StartCoroutine(Loader());
        }
        else
        {
            StartCoroutine(Connector());
        }

        FirebaseAnalytics.LogEvent("Load");
    }

    void ChangePanel(GameObject panel)
    {
        // Hiding every listed panel before showing the requested one leaves just that one visible
        // when it is in Panels.
        for (int i = 0; i < Panels.Length; i++)
        {
            Panels[i].SetActive(false);
        }
        panel.SetActive(true);
    }

    /// <summary>
    /// Each cycle takes three seconds and only checks timer at its end.
    /// </summary>
    IEnumerator Connector()
    {
        LoadText.text = "Connecting.";

        yield return new WaitForSeconds(1);

        LoadText.text = "Connecting..";

        yield return new WaitForSeconds(1);

        LoadText.text = "Connecting...";

        yield return new WaitForSeconds(1);

        if (timer <= crushDelay)
        {
            StartCoroutine(Connector());
        }
    }

    void Rotate(GameObject go, int speed)
    {
        iTween.RotateBy(go, iTween.Hash("z", -360, "looptype", iTween.LoopType.loop, "speed", speed));
    }

    /// <summary>
    /// Counts whole seconds in the shared timer. With crushDelay 3, ticks 1 to 3 each wait a
    /// second, and tick 4 returns to the menu, leaving timer past crushDelay so the other routines stop.
    /// </summary>
    IEnumerator Counter(int delay)
    {
        timer++;

        if (timer <= crushDelay)
        {
            yield return new WaitForSeconds(1);
            StartCoroutine(Counter(delay));
        }
        else {
            ChangePanel(MenuPanel);
        }
    }

    IEnumerator ShowAppodeal(int delay)
    {
        yield return new WaitForSeconds(delay);

        // Only an analytics event is logged here, once per delay.
        FirebaseAnalytics.LogEvent("ADS");

        if (timer <= crushDelay)
        {
            StartCoroutine(ShowAppodeal(delay));
        }
    }

    IEnumerator Loader()
    {

        if (loadProgress <= 90)
        {
            // The integer overload excludes its upper bound, so each step adds 0 to 8, and the 90
            // limit lets the text reach at most 98%.
            loadProgress += Random.Range(0, 9);

            LoadText.text = "Loading " + loadProgress + "%";
        }

        if (timer <= crushDelay)
        {

            // Waits 3 or 4 seconds, the upper bound again excluded.
            yield return new WaitForSeconds(Random.Range(3, 5));

            StartCoroutine(Loader());
        }
        else {
            loadProgress = 0;
        }
    }

    public void OnQuit()
    {
        Application.Quit();
    }


}
