/*
 * Shows a hit-point counter held in an EncInt, with damage and heal buttons and a switch for
 * EncryptManager detection. Once detection reports, the panel is replaced by a message and a quit
 * button. Start registers OnCheatingDetected, which sets the static isDetected flag that the
 * performance test also reads.
 */
using UnityEngine;
using System;
using ObvaTro.EncryptType;


public class EncryptExample : MonoBehaviour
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
    public EncInt     hitPoint   = 100;

    /// <summary>
    /// Static, so once true it stays set for every instance; only this class can set it, and
    /// nothing here clears it.
    /// </summary>
    public static bool isDetected { get; private set; }



    void OnGUI()
    {
        if(isDetected)
        {
            GUILayout.Label("Cheating Detected !!!", GUILayout.MinWidth(400));

            if(GUILayout.Button("Quit application", GUILayout.MinHeight( 200)))
                Application.Quit();

            return;
        }


        GUILayout.BeginArea( new Rect( 10, 10, 200, 80));

        GUILayout.BeginHorizontal();
        GUILayout.Label("HitPoint = ");
        GUILayout.Label(hitPoint.ToString());
        bool detecting = GUILayout.Toggle(EncryptManager.IsDetecting, "Detect Mode");
        if(detecting != EncryptManager.IsDetecting) OnToggleDetectMode(detecting);
        GUILayout.EndHorizontal();

        if(GUILayout.Button("Damage (1~5)"))
            OnClickSubHP();

        if(GUILayout.Button("Heal (+50)"))
            OnClickAddHP();

        GUILayout.EndArea();
    }

    void Start()
    {
        EncryptManager.StartDetecting(OnCheatingDetected);
    }

    void OnCheatingDetected()
    {
        isDetected = true;
    }


    public void OnClickSubHP()
    {
        // Random.Range with int arguments excludes its upper bound, so 1 to 4 is taken off, and
        // Mathf.Max stops at 0: 3 minus 4 gives 0, not -1.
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

}
