/*
 * Drives a spa step by pointer hover in one of two modes: iterations counts pointer entries as
 * rubs, shows foam while over, and completes on exit once enough rubs are in; hoverTime needs an
 * unbroken 2 s hover to swap two objects. When ShowerScript.goSelf is named Towel, any entry
 * instead runs a timed hide sequence and marks spa tasks 2 and 3. The results are handed on
 * through ShowerScript.currentActveItemID.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

/// <summary>
/// Attribute whose constructor takes a type and keeps nothing.
/// </summary>
public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
    public MonoPInvokeCallbackAttribute(System.Type type) { }
}

public class HoverAndRubbing : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public  int iterations;
    public int activeNext;
    public GameObject soapFoam;
    public GameObject finalGO;
    public Image bars;
    public Sprite[] sprtsBar;

    public enum PopUpType
    {
        iterations,
        hoverTime
    }

    public PopUpType mytype;
    public GameObject goSetActive;
    public GameObject goSetDeActive;
    public GameObject rubbingTowerl;

    public bool isInProgress;
    /// <summary>
    /// Deadline for the hover timer; it stays infinite until a hover sets it.
    /// </summary>
    float myTimer;
    int hasRubs;
    void Start()
    {
      
        bars.sprite = sprtsBar[2];
        myTimer = float.PositiveInfinity;

    }

    void OnEnable()
    {

    }

    void Update()
    {
        if (mytype == PopUpType.hoverTime)
        {
            bars.sprite = sprtsBar[BarIndex()];
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {

        switch (mytype)
        {

            case PopUpType.iterations:

                // The bar is set before the count rises, so it shows the rubs done before this
                // entry.
                bars.sprite = sprtsBar[BarIndex()];

                if (soapFoam)
                {
                    soapFoam.SetActive(true);
                }
                hasRubs++;

                break;
            case PopUpType.hoverTime:
                myTimer = Time.time + 2f;
                StartCoroutine("TimerForHover");
                break;

        }

        // for serving towel 

        if (ShowerScript.goSelf.name == "Towel")
        {
            // Cancels any hover timer started just above.
            StopCoroutine("TimerForHover");
            rubbingTowerl.SetActive(true);
            StartCoroutine(StateSwapper(rubbingTowerl, false, 2f));
            StartCoroutine(StateSwapper(goSetActive, false, 2f));
            // The parent is hidden last, at 3 s, because deactivating it stops this component's
            // coroutines; the 2 s swaps have finished by then.
            StartCoroutine(StateSwapper(gameObject.transform.parent.gameObject, false, 3f));

            ShowerScript.currentActveItemID = 5;
            SpaManager.progress[2] = true;
            SpaManager.progress[3] = true;
            return;
        }
     

    }

    public static IEnumerator StateSwapper(GameObject go, bool state, float time)
    {
        yield return new WaitForSeconds(time);
        go.SetActive(state);
    }

    IEnumerator TimerForHover()
    {

        if (!isInProgress)
            myTimer = Time.time + 2f;


        // Leaving stops this coroutine in OnPointerExit, so the swap needs 2 s of unbroken hover.
        while (Time.time <= myTimer)
        {

            yield return new WaitForSeconds(Time.deltaTime);

        }

        goSetActive.SetActive(true);
        goSetDeActive.SetActive(false);
        isInProgress = false;
        ShowerScript.currentActveItemID = 4;
    }

    public void OnPointerExit(PointerEventData eventData)
    {

        StopCoroutine("TimerForHover");
        if (soapFoam)
        {
            soapFoam.SetActive(false);
        }


        if (hasRubs >= iterations)
        {

            PurposeComplete();

        }

    }

    int BarIndex()
    {
        // With iterations 5 and three bar sprites, 2 rubs give t 0.4 and index floor(1.2) = 1; 5
        // rubs give 3, which is clamped to 2.
        hasRubs = Mathf.Clamp(hasRubs, 0, iterations);
        float t = (float)hasRubs / (float)iterations;
        int i = (int)Mathf.Floor(sprtsBar.Length * t);
        return Mathf.Clamp(i, 0, sprtsBar.Length - 1);
    }

    void PurposeComplete()
    {
        finalGO.SetActive(true);
        gameObject.transform.parent.gameObject.SetActive(false);
        AudioHandler.ado.PlayerA(35);
        AudioHandler.ado.AnimateA(0);
        ShowerScript.currentActveItemID = activeNext;
    }

}
