/*
 * Runs the same per-type timing as the immediate-mode version but reports through uGUI Text
 * components. Public OnToggle and OnSliderChanged methods update the flags and iteration count,
 * and TestPerformance runs the selected measurements. Each run clears textTestResult, then appends
 * a heading and three result lines for each enabled type. Update keeps textTestCount showing the
 * current count.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Diagnostics;
using ObvaTro.EncryptType;


public class EncTypePerformanceTestUnity5 : MonoBehaviour
{
    /// <summary>
    /// Either Text reference may be left unassigned; every write checks it first.
    /// </summary>
    public Text textTestCount;
    public Text textTestResult;

    /// <summary>
    /// Changed through OnSliderChanged or the inspector; Update shows it each frame.
    /// </summary>
    public int testingCount = 5000000;

    public bool TestEncInt = true;
    public bool TestEncUInt = true;
    public bool TestEncFloat = true;
    public bool TestEncDouble = true;
    public bool TestEncLong = true;
    public bool TestEncULong = true;
    public bool TestEncDecimal = true;
    public bool TestEncBool = true;
    public bool TestEncChar = true;
    public bool TestEncByte = true;
    public bool TestEncSByte = true;
    public bool TestEncShort = true;
    public bool TestEncUShort = true;


    /// <summary>
    /// Rewrites the count label every frame, so slider changes appear without an extra callback.
    /// </summary>
    void Update()
    {
        if(textTestCount != null)
        {
            textTestCount.text = "Test Count = " + testingCount.ToString ();
        }    
    }

    public void TestPerformance()
    {
        ClearLog();

        if(TestEncInt) TestAssignment<int, ObvaTro.EncryptType.EncInt>(testingCount);
        if(TestEncUInt) TestAssignment<uint, ObvaTro.EncryptType.EncUInt>(testingCount);
        if(TestEncFloat) TestAssignment<float, ObvaTro.EncryptType.EncFloat>(testingCount);
        if(TestEncDouble) TestAssignment<double, ObvaTro.EncryptType.EncDouble>(testingCount);
        if(TestEncLong) TestAssignment<long, ObvaTro.EncryptType.EncLong>(testingCount);
        if(TestEncULong) TestAssignment<ulong, ObvaTro.EncryptType.EncULong>(testingCount);
        if(TestEncDecimal) TestAssignment<decimal, ObvaTro.EncryptType.EncDecimal>(testingCount);
        if(TestEncBool) TestAssignment<bool, ObvaTro.EncryptType.EncBool>(testingCount);
        if(TestEncChar) TestAssignment<char, ObvaTro.EncryptType.EncChar>(testingCount);
        if(TestEncByte) TestAssignment<byte, ObvaTro.EncryptType.EncByte>(testingCount);
        if(TestEncSByte) TestAssignment<sbyte, ObvaTro.EncryptType.EncSByte>(testingCount);
        if(TestEncShort) TestAssignment<short, ObvaTro.EncryptType.EncShort>(testingCount);
        if(TestEncUShort) TestAssignment<ushort, ObvaTro.EncryptType.EncUShort>(testingCount);
    }

    void ClearLog()
    {
        // UnityEngine.Object's bool conversion is false for both an unassigned and a destroyed
        // component, and in either case nothing is written.
        if(textTestResult)
            textTestResult.text = string.Empty;
    }

    /// <summary>
    /// Unlike the immediate-mode version, lines go only to the Text component and not to the Unity
    /// console.
    /// </summary>
    void LogTestTitle<T1, T2>()
    {
        string title = "---------------------------------------------\n" + typeof(T1).ToString() + " vs " + typeof(T2).ToString() + " Performance Test\n";

        if(textTestResult)
            textTestResult.text = textTestResult.text + title;
    }

    /// <summary>
    /// Formats "left = right; count : ms (sec)"; e.g. 800 ms prints 0.8 sec.
    /// </summary>
    void LogTestResult<T1, T2>(long ms, int count)
    {
        string result = "  " + typeof(T1).ToString() + " = " + typeof(T2).ToString() + "; " + count.ToString() + " count : "+ ms + " ms, (" + (ms * 0.001f).ToString() + " sec)\n";

        if(textTestResult)
            textTestResult.text = textTestResult.text + result;
    }


    /// <summary>
    /// Three timed loops on one Stopwatch: ToSystemType reads into value, SetValue writes that
    /// value back, and a plain copy of a default T gives the baseline. Reset then Start between
    /// loops keeps each figure separate.
    /// </summary>
    void TestAssignment<T, EncT>(int count) where T : struct where EncT : ObvaTro.EncryptType.IEncryptor<T>
    {
        LogTestTitle<T, EncT>();

        EncT encT = default(EncT);
        T t = new T();
        T value = new T();

        Stopwatch sw = Stopwatch.StartNew();

        for(int i = 0; i < count; ++i)
            value = encT.ToSystemType();

        sw.Stop();
        LogTestResult<T, EncT>(sw.ElapsedMilliseconds, count);


        sw.Reset();
        sw.Start();

        for(int i = 0; i < count; ++i)
            encT.SetValue(value);

        sw.Stop();
        LogTestResult<EncT, T>(sw.ElapsedMilliseconds, count);


        sw.Reset();
        sw.Start();

        for(int i = 0; i < count; ++i)
            value = t;

        sw.Stop();
        LogTestResult<T, T>(sw.ElapsedMilliseconds, count);
    }



    /// <summary>
    /// The (int) cast truncates the slider's float, e.g. 1234.9 becomes 1234.
    /// </summary>
    public void OnSliderChanged (float value) { this.testingCount = (int)value; }
    /// <summary>
    /// Each toggle handler stores one flag, which the next TestPerformance call reads.
    /// </summary>
    public void OnToggleInt     (bool value) { this.TestEncInt = value; }
    public void OnToggleUInt   (bool value) { this.TestEncUInt = value; }
    public void OnToggleFloat     (bool value) { this.TestEncFloat = value; }
    public void OnToggleDouble  (bool value) { this.TestEncDouble = value; }
    public void OnToggleLong     (bool value) { this.TestEncLong = value; }
    public void OnToggleULong  (bool value) { this.TestEncULong = value; }
    public void OnToggleBool     (bool value) { this.TestEncBool = value; }
    public void OnToggleChar   (bool value) { this.TestEncChar = value; }
    public void OnToggleShort    (bool value) { this.TestEncShort = value; }
    public void OnToggleUShort  (bool value) { this.TestEncUShort = value; }
    public void OnToggleByte(bool value) { this.TestEncByte = value; }
    public void OnToggleSByte    (bool value) { this.TestEncSByte = value; }
    public void OnToggleDecimal (bool value) { this.TestEncDecimal = value; }

}
