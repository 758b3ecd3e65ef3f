/*
 * Draws an immediate-mode panel where the user picks which value types to measure and how many
 * iterations to run, then times three loops per selected type with a Stopwatch: reading through
 * the IEncryptor<T> type's ToSystemType, writing through its SetValue, and a plain assignment as a
 * baseline. OnGUI owns the layout and routes every toggle change through the public OnToggle
 * setters. TestPerformance walks the flags in a fixed order. Each measurement appends text to
 * testResult, which the next OnGUI pass shows in a text area. The whole panel is hidden once
 * EncryptExample reports detection.
 */
using UnityEngine;
using System.Diagnostics;
using ObvaTro.EncryptType;

public class EncTypePerformanceTest : MonoBehaviour
{
    /// <summary>
    /// Iterations run in each of the three timed loops per type.
    /// </summary>
    public int testingCount = 5000000;
    /// <summary>
    /// Report text; ClearLog replaces it, and each title and result line adds to the end.
    /// </summary>
    string testResult = string.Empty;

    /// <summary>
    /// Each flag includes one type pair in TestPerformance; the OnGUI toggles and the OnToggle
    /// methods write them.
    /// </summary>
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
    /// Rebuilt on every GUI event, so each control reads the current field and writes back only
    /// when the user changes it.
    /// </summary>
    void OnGUI()
    {
        // Once EncryptExample's detection callback has set its static flag, the panel stops
        // drawing and leaves the screen to that component's message.
        if (EncryptExample.isDetected) return;

        GUILayout.BeginArea(new Rect(10, 100, 600, 500));

        GUILayout.BeginHorizontal();

        // Each toggle starts from the stored flag and calls its OnToggle setter only on a change,
        // so the same handlers serve this GUI and any other caller.
        bool isToggleOn;
        isToggleOn = TestEncInt;
        isToggleOn = GUILayout.Toggle(isToggleOn, "int");
        if(isToggleOn != TestEncInt) OnToggleInt(isToggleOn);

        isToggleOn = TestEncFloat;
        isToggleOn = GUILayout.Toggle(isToggleOn, "float");
        if(isToggleOn != TestEncFloat) OnToggleFloat(isToggleOn);

        isToggleOn = TestEncLong;
        isToggleOn = GUILayout.Toggle(isToggleOn, "long");
        if(isToggleOn != TestEncLong) OnToggleLong(isToggleOn);

        isToggleOn = TestEncBool;
        isToggleOn = GUILayout.Toggle(isToggleOn, "bool");
        if(isToggleOn != TestEncBool) OnToggleBool(isToggleOn);

        isToggleOn = TestEncShort;
        isToggleOn = GUILayout.Toggle(isToggleOn, "short");
        if(isToggleOn != TestEncShort) OnToggleShort(isToggleOn);

        isToggleOn = TestEncByte;
        isToggleOn = GUILayout.Toggle(isToggleOn, "byte");
        if (isToggleOn != TestEncByte) OnToggleByte(isToggleOn);

        isToggleOn = TestEncDecimal;
        isToggleOn = GUILayout.Toggle(isToggleOn, "decimal");
        if(isToggleOn != TestEncDecimal) OnToggleDecimal(isToggleOn);

        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();

        isToggleOn = TestEncUInt;
        isToggleOn = GUILayout.Toggle(isToggleOn, "uint");
        if(isToggleOn != TestEncUInt) OnToggleUInt(isToggleOn);

        isToggleOn = TestEncDouble;
        isToggleOn = GUILayout.Toggle(isToggleOn, "double");
        if(isToggleOn != TestEncDouble) OnToggleDouble(isToggleOn);

        isToggleOn = TestEncULong;
        isToggleOn = GUILayout.Toggle(isToggleOn, "Ulong");
        if(isToggleOn != TestEncULong) OnToggleULong(isToggleOn);

        isToggleOn = TestEncChar;
        isToggleOn = GUILayout.Toggle(isToggleOn, "char");
        if(isToggleOn != TestEncChar) OnToggleChar(isToggleOn);

        isToggleOn = TestEncUShort;
        isToggleOn = GUILayout.Toggle(isToggleOn, "ushort");
        if(isToggleOn != TestEncUShort) OnToggleUShort(isToggleOn);

        isToggleOn = TestEncSByte;
        isToggleOn = GUILayout.Toggle(isToggleOn, "sbyte");
        if(isToggleOn != TestEncSByte) OnToggleSByte(isToggleOn);

        GUILayout.EndHorizontal();

        
        GUILayout.BeginHorizontal();

        // The slider works in float; 5,000,000 is below 2^24, so it round-trips exactly, and the
        // cast to int truncates, e.g. 2,500,000.7 becomes 2,500,000.
        int newTestingCount = (int)GUILayout.HorizontalSlider((float)testingCount, 1.0f, 5000000.0f, GUILayout.MinWidth(350));
        if (newTestingCount != testingCount)
            testingCount = newTestingCount;

        GUILayout.Label("Test Count = ");
        GUILayout.Label(testingCount.ToString());

        GUILayout.EndHorizontal();


        // The click runs every selected test inside this OnGUI call, so no new result text appears
        // until all loops finish.
        if(GUILayout.Button("Test Performance", GUILayout.MinWidth( 500)))
        {
            TestPerformance();
        }


        GUILayout.BeginHorizontal();
        GUILayout.TextArea(testResult);
        GUILayout.EndHorizontal();

        GUILayout.EndArea();

    }


    /// <summary>
    /// Clears the report, then measures each enabled type in the listed order, which also sets the
    /// order of sections in the output.
    /// </summary>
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
        ShowResult(string.Empty);
    }

    /// <summary>
    /// Writes a divider and heading to both the Unity console and the on-screen report, using full
    /// type names such as System.Int32.
    /// </summary>
    void LogTestTitle<T1, T2>()
    {
        string title = "---------------------------------------------\n" + typeof(T1).ToString() + " vs " + typeof(T2).ToString() + " Performance Test\n";
        UnityEngine.Debug.Log(title);
        ShowResult(title, true);
    }

    /// <summary>
    /// Reads as "left = right": the first type is the copy's target and the second its source.
    /// Milliseconds become seconds by multiplying by 0.001, e.g. 1250 ms prints 1.25 sec.
    /// </summary>
    void LogTestResult<T1, T2>(long ms, int count)
    {
        string result = "  " + typeof(T1).ToString() + " = " + typeof(T2).ToString() + "; " + count.ToString() + " count : "+ ms + " ms, (" + (ms * 0.001f).ToString() + " sec)\n";
        UnityEngine.Debug.Log(result);
        ShowResult(result, true);
    }

    /// <summary>
    /// Replaces the report unless append is true, in which case the text goes on the end.
    /// </summary>
    void ShowResult(string text, bool append = false)
    {
        if(append)
            testResult += text;
        else
            testResult = text;
    }

    /// <summary>
    /// Times three loops of count iterations on one Stopwatch. encT starts as default(EncT) and
    /// value as the default of T. The read loop stores ToSystemType into value, the write loop
    /// hands that value back to SetValue, and the last loop copies t into value as a baseline. The
    /// type arguments to LogTestResult are swapped per loop so each line names the direction of the
    /// copy.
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


        // Reset zeroes the elapsed time, so each figure covers one loop only; Start then resumes
        // timing from zero.
        sw.Reset();
        sw.Start();

        for(int i = 0; i < count; ++i)
            encT.SetValue(value);

        sw.Stop();
        LogTestResult<EncT, T>(sw.ElapsedMilliseconds, count);


        sw.Reset();
        sw.Start();

        // Baseline: an ordinary struct copy, giving the cost the two loops above are compared
        // against.
        for(int i = 0; i < count; ++i)
            value = t;

        sw.Stop();
        LogTestResult<T, T>(sw.ElapsedMilliseconds, count);
    }


    /// <summary>
    /// Sets the iteration count from a float source, truncating toward zero; OnGUI writes
    /// testingCount directly instead.
    /// </summary>
    public void OnSliderChanged (float value) { this.testingCount = (int)value; }
    /// <summary>
    /// Each handler only stores its flag; OnGUI calls them when a toggle changes, and
    /// TestPerformance reads them.
    /// </summary>
    public void OnToggleInt    (bool value) { this.TestEncInt    = value; }
    public void OnToggleUInt   (bool value) { this.TestEncUInt   = value; }
    public void OnToggleFloat  (bool value) { this.TestEncFloat  = value; }
    public void OnToggleDouble (bool value) { this.TestEncDouble = value; }
    public void OnToggleLong   (bool value) { this.TestEncLong   = value; }
    public void OnToggleULong  (bool value) { this.TestEncULong  = value; }
    public void OnToggleBool   (bool value) { this.TestEncBool   = value; }
    public void OnToggleChar   (bool value) { this.TestEncChar   = value; }
    public void OnToggleShort  (bool value) { this.TestEncShort  = value; }
    public void OnToggleUShort (bool value) { this.TestEncUShort = value; }
    public void OnToggleByte   (bool value) { this.TestEncByte   = value; }
    public void OnToggleSByte  (bool value) { this.TestEncSByte  = value; }
    public void OnToggleDecimal(bool value) { this.TestEncDecimal= value; }

}
