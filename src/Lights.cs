/*
 * Drives the turn signal and hazard lamps with three flags, of which at most one is true.
 * Emergency toggles both lamps together, while LeftLight and RightLight each clear the other modes
 * and toggle their own side.
 */
using UnityEngine;

public class Lights : MonoBehaviour {

    public Povorot leftLight;
    public Povorot rightLight;
    public GameObject stopLight;
    bool emergencyOn;
    bool leftLightOn;
    bool rightLightOn;

    void Start()
    {
        // Both lamps start off, whatever the scene had.
        leftLight.gameObject.SetActive(false);
        rightLight.gameObject.SetActive(false);
    }

    public void Emergency()
    {
        rightLightOn = false;
        leftLightOn = false;
        emergencyOn = !emergencyOn;

        if (emergencyOn)
        {
            leftLight.gameObject.SetActive(true);
            rightLight.gameObject.SetActive(true);
        }
        else
        {
            leftLight.gameObject.SetActive(false);
            rightLight.gameObject.SetActive(false);
        }
    }

    public void LeftLight()
    {
        emergencyOn = false;
        rightLightOn = false;
        rightLight.gameObject.SetActive(false);
        // Coming from emergency, leftLightOn is false, so it flips to true and the left lamp
        // simply stays on while the right one goes dark.
        leftLightOn = !leftLightOn;

        if (leftLightOn)
        {
            leftLight.gameObject.SetActive(true);
        }
        else
        {
            leftLight.gameObject.SetActive(false);
        }
    }

    public void RightLight()
    {
        emergencyOn = false;
        leftLightOn = false;
        leftLight.gameObject.SetActive(false);
        // Mirror of LeftLight: coming from emergency, the right lamp stays on and the left one
        // goes dark.
        rightLightOn = !rightLightOn;

        if (rightLightOn)
        {
            rightLight.gameObject.SetActive(true);
        }
        else
        {
            rightLight.gameObject.SetActive(false);
        }
    }
}
