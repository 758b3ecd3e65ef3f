/*
 * The uGUI form of the hit-point demo: Update copies hitPoint into textHP each frame, and the
 * public button and toggle handlers change the value or switch EncryptManager detection. The
 * detection callback activates objDetecedPopup, whose quit handler hides it and exits the
 * application.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using ObvaTro.EncryptType;


public class EncryptExampleUnity5 : MonoBehaviour
{
    public EncUInt    uintTest;
    public EncBool    boolTest;
    public EncByte    byteTest;
    public EncSByte   sbyteTest;
    public EncChar    charTest;
    public EncFloat   floatTest;
    public EncDouble  doubleTest;
    public EncShort   shortTest;
    public EncUShort  ushortTest;
    public EncLong    longTest;
    public EncULong   ulongTest;

    public GameObject objDetecedPopup = null;
    public Text       textHP          = null;
    public EncInt     hitPoint        = 100;


    void Start()
    {
        EncryptManager.StartDetecting(OnCheatingDetected);
    }

    void Update()
    {
        if(textHP != null)
        {
            textHP.text = hitPoint.ToString();
        }
    
    }

    void OnCheatingDetected()
    {
        if(objDetecedPopup != null)
        {
            objDetecedPopup.SetActive(true);
        }
    }

    public void OnClickSubHP()
    {
        // Subtracts 1 to 4, since int Random.Range excludes 5, and clamps at 0.
        hitPoint = (EncInt)(Mathf.Max(0, (int)hitPoint - UnityEngine.Random.Range(1, 5)));
    }

    public void OnClickAddHP()
    {
        hitPoint = (EncInt)((int)hitPoint + 50);
    }

    public void OnToggleDetectMode(bool value)
    {
        if(value)
            EncryptManager.StartDetecting(OnCheatingDetected);
        else
            EncryptManager.StopDetecting();
    }

    public void OnClickQuit()
    {
        if(objDetecedPopup != null)
        {
            objDetecedPopup.SetActive(false);
        }

        // Application.Quit has no effect inside the Editor, which is why the popup is hidden
        // first.
        Application.Quit();
    }
}
