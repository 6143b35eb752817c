/*
 * Keeps a stored point total: each call reads the MpScores pref, applies the change and passes the
 * result to StatTracker under that key.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class MPSystem : MonoBehaviour {

    public static MPSystem MPInstance;
    ObscuredInt CurrentMpPoint;
    ObscuredInt SumMpPoint;

    void Awake()
    {
        // Only the first instance becomes the shared one.
        if (MPInstance == null) { MPInstance = this; }
    }

    public void GetMpPoint(int getMP)
    {
        CurrentMpPoint = ObscuredPrefs.GetInt("MpScores");
        SumMpPoint = CurrentMpPoint + getMP;
        StatTracker.StatInstance.SetPref("MpScores", SumMpPoint);
    }

    public void UseMpPoint(int useMP)
    {
        CurrentMpPoint = ObscuredPrefs.GetInt("MpScores");

        // Spending exactly the balance leaves 0; spending 5 with 3 stored only logs and keeps 3.
        if (useMP <= CurrentMpPoint)
        {
            SumMpPoint = CurrentMpPoint - useMP;
            StatTracker.StatInstance.SetPref("MpScores", SumMpPoint);
        }
        else { Debug.Log("Out of Ruby."); }
    }

    // Use this for initialization
    void Start()
    { }

    // Update is called once per frame
    void Update()
    { }


}
