/*
 * Tracks the vehicle's fuel from 0 to 100, burning it each frame while spending is on, saving it
 * to PlayerPrefs and drawing it on the gas indicator taken from the GuiController3 on the
 * MAIN-tagged object. Crossing the low threshold recolors the level image and plays or pauses its
 * pulse tween. Reaching zero stops spending, flags VehicleStandardInput and shows the help dialog.
 * Refilling at a station, buying and the ad reward raise the level, and each of these ends in
 * Refuel, which resumes spending and saves.
 */
using UnityEngine;
using System.Collections;
using EVP;
using DG.Tweening;

public class Gasoline : MonoBehaviour
{
    [Range(0, 100)]
    public float gasoline;     //Gasoline Level
    [Range(0, 50)]
    public float threshold;    //Low fuel threshold

    /// <summary>
    /// Units per second; at 0.05 a full tank of 100 lasts 2000 seconds.
    /// </summary>
    public float speedOfUse = 0.05f; // скорость расходования газа 0.005 не успеваешь превысить порог горючки

    float timeToSaveGasoline = 30;    //периодичность сохранения бензина

    //---Gas indicator controls---
    Transform indicator;
    UnityEngine.UI.Image level;
    public Color normalLevelColor;
    public Color lowLevelColor;

    private GameObject refuelWithCansDialog;

    private GameObject helpWhenFuelEnded;
    //----------------------------

    float time;                 //time for save    

    /// <summary>
    /// Remembers which side of threshold the level was on last, so the color and tween change only
    /// on a crossing, not every frame.
    /// </summary>
    private bool lowerThanThreshold;
    //--------------------------

    private bool spend = true; //Use gasoline
    private bool refueling; //Refueling with gas
    /// <summary>
    /// Seconds left until the hidden station object is reactivated; it counts down only while above
    /// zero.
    /// </summary>
    private float timeToEnableGasStationPlace;
    private GameObject gasStationPlace;
    GuiController3 guiCtrl;

    private void Awake()
    {
        // A saved level wins, and the inspector value is only the default used when nothing was
        // saved.
        gasoline = PlayerPrefs.GetFloat("gasoline", gasoline);

        guiCtrl = GameObject.FindGameObjectWithTag("MAIN").GetComponent<GuiController3>();
        // If the GUI controller is missing, the indicator, level image and dialogs stay null.
        if (guiCtrl)
        {
            indicator = guiCtrl.gasIndicator;
            level = guiCtrl.gasLevel;

            refuelWithCansDialog = guiCtrl.refuelWithCansDialog;

            helpWhenFuelEnded = guiCtrl.helpWhenFuelEnded;
        }

    }

    IEnumerator Start()
    {
        // The save countdown starts full, so the first periodic save happens 30 seconds in.
        time = timeToSaveGasoline;

        // Color and pulse are set after one frame; the bar's width is left to Update.
        yield return null;
        if (gasoline < threshold)
        {
            if (gasoline <= 0)
            {
                FuelEnded();
            }
            lowerThanThreshold = true;
            level.color = lowLevelColor;
            level.rectTransform.DOPlay(); // Играем анимашку пульсации
        }
        else
        {
            lowerThanThreshold = false;
            level.color = normalLevelColor;
            level.rectTransform.DOPause(); // Останавливаем анимашку пульсации
        }
    }

    void Update()
    {

        if (spend)
        {
            gasoline -= Time.deltaTime * speedOfUse;


            // сохранение общей горючки игрока
            time -= Time.deltaTime;
            if (time < 0)
            {
                time = timeToSaveGasoline;
                PlayerPrefs.SetFloat("gasoline", gasoline);
            }

            Vector3 scale = indicator.localScale;
            // Bar width is the fraction of a full tank, e.g. 40 units gives an x scale of 0.4.
            scale.x = gasoline / 100;
            indicator.localScale = scale;

            if (gasoline < threshold)
            {
                // FuelEnded turns spending off, so this whole branch stops running until Refuel
                // turns it back on.
                if (gasoline <= 0)
                {
                    FuelEnded();
                }

                if (lowerThanThreshold == false)
                {
                    lowerThanThreshold = true;
                    level.color = lowLevelColor;
                    level.rectTransform.DOPlay(); // Играем анимашку пульсации
                }
            }
            else
            {
                if (lowerThanThreshold)
                {
                    lowerThanThreshold = false;
                    level.color = normalLevelColor;
                    level.rectTransform.DOPause(); // Останавливаем анимашку пульсации
                }

            }
        }

        //--------------Refueling-------------
        if (refueling)
        {
            // Adds 5 units per second whether or not spending is on; with spending on as well, the
            // net gain is 4.95 per second at the default rate.
            gasoline += Time.deltaTime * 5;
            gasoline = Mathf.Clamp(gasoline, 0, 100);
            // Clamp returns exactly 100 once the sum passes it, so this equality test is reached.
            if (gasoline == 100)
            {
                // Through the property this also runs Refuel, saving the full tank and resuming
                // consumption.
                Refueling = false;                
                // Hides the parent of the GasStationPlace found in the scene; the timer below
                // shows it again 30 seconds later.
                gasStationPlace = FindObjectOfType<GasStationPlace>().transform.parent.gameObject;
                gasStationPlace.SetActive(false);
                timeToEnableGasStationPlace = 30; // через полминуты место заправки можно активировать                
            }
        }

        if (timeToEnableGasStationPlace > 0)
        {
            timeToEnableGasStationPlace -= Time.deltaTime;
            // Reactivation is skipped if the station object was destroyed in the meantime.
            if (timeToEnableGasStationPlace <= 0 && gasStationPlace)
            {
                gasStationPlace.SetActive(true);
            }
        }

        //-----------------------------
    }

    public void BuyGasoline()
    {
        // Fills the tank outright, whatever the current level.
        gasoline = 100;
        Refuel();
    }

    public void RefuelWithCans()
    {
        // Cans are offered only while the level is below threshold.
        if (!lowerThanThreshold)
        {
            return;
        }
        
        refuelWithCansDialog.SetActive(true);
        helpWhenFuelEnded.SetActive(false);
        
    }

    //Show a rewarded ad; if it can't be shown, check the internet connection
    public void OnBtnRefuel()
    {
        // Without an AdsManager instance the button does nothing.
        if (AdsManager.Instance)
        {
            if (!AdsManager.Instance.ShowAdsReward())
            {
               
                GameController3 gameController = GameObject.FindGameObjectWithTag(Constants.MAIN_TAG).GetComponent<GameController3>();
                gameController.SendMessage("CheckInternetConnection");
                
            }
        }
    }

    public void FuelReward()
    {
        // The reward is 20 units capped at 100, e.g. 90 becomes 100.
        gasoline += 20;
        gasoline = Mathf.Clamp(gasoline, 0, 100);
        Refuel();
    }

    /// <summary>
    /// Turning spending off also freezes saving, the bar and the threshold checks, since all of
    /// them run inside the spend branch of Update.
    /// </summary>
    public void SpendGasoline(bool _spend)
    {
        spend = _spend;
    }

    //fuel empty
    void FuelEnded()
    {
        SpendGasoline(false);
        // Snaps any negative overshoot from the last frame back to 0.
        gasoline = 0;
        GetComponent<VehicleStandardInput>().FuelEnded = true;
        helpWhenFuelEnded.SetActive(true);
        level.rectTransform.DOPause(); // Останавливаем анимашку пульсации
    }

    // methods for refueling
    void Refuel()
    {
        SpendGasoline(true);
        // Saves at once rather than waiting for the next periodic save.
        PlayerPrefs.SetFloat("gasoline", gasoline);
        GetComponent<VehicleStandardInput>().FuelEnded = false;
        helpWhenFuelEnded.SetActive(false);
    }

    /// <summary>
    /// Write-only: true starts the 5-per-second refill in Update, and false stops it and runs
    /// Refuel.
    /// </summary>
    public bool Refueling
    {
        set
        {
            refueling = value;
            if (!refueling)
            {
                Refuel();
            }
        }
    }

}
