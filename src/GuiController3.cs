/*
 * Holds references to the HUD's pause, light, gas and dialog objects, which other components such
 * as Gasoline read. It uses each light button's own color as its on or off state, so at most one
 * of the left, right and emergency buttons is lit.
 */
using UnityEngine;

public class GuiController3 : MonoBehaviour
{


    public GameObject btnPause;
    public GameObject pauseGui;
    public GameObject resetBtn;

    public UnityEngine.UI.Image emergencyBtn;
    public UnityEngine.UI.Image leftLightBtn;
    public UnityEngine.UI.Image rightLightBtn;

    public GameObject selectControlGui;

    public Transform gasIndicator;
    public UnityEngine.UI.Image gasLevel;

    public GameObject refuelWithCansDialog;
    public GameObject noConnectionDialog;
    public GameObject noVideoDialog;

    public GameObject helpWhenFuelEnded;

    public void Pause(bool pause)
    {
        btnPause.SetActive(!pause);
        pauseGui.SetActive(pause);
    }

    private void Start()
    {
        // The control selection panel is shown whenever this starts.
        selectControlGui.SetActive(true);
    }

    public void LeftLightPressed()
    {
        // Only exact white counts as off; any other color switches back to white.
        if (leftLightBtn.color == Color.white)
        {
            leftLightBtn.color = Color.green;

        }
        else
        {
            leftLightBtn.color = Color.white;
        }

        // Clearing the other two buttons keeps the three mutually exclusive.
        rightLightBtn.color = Color.white;
        emergencyBtn.color = Color.white;

    }

    public void RightLightPressed()
    {
        if (rightLightBtn.color == Color.white)
        {
            rightLightBtn.color = Color.green;
        }
        else
        {
            rightLightBtn.color = Color.white;
        }

        leftLightBtn.color = Color.white;
        emergencyBtn.color = Color.white;
    }

    public void EmergencyPressed()
    {
        if (emergencyBtn.color == Color.white)
        {
            // Emergency shows yellow rather than green when on.
            emergencyBtn.color = Color.yellow;
        }
        else
        {
            emergencyBtn.color = Color.white;
        }

        leftLightBtn.color = Color.white;
        rightLightBtn.color = Color.white;
    }

}
