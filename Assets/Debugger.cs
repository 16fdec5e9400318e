using UnityEngine;
using System;
using System.IO;
using System.Timers;

[System.Serializable]
public class Debugger : MonoBehaviour {

    public static void Log(string debugMsg) {
        string dirPath = Application.dataPath + "/debugLog.txt";
        StreamWriter sW = new StreamWriter(dirPath, true);
        sW.WriteLine(debugMsg + "\n");
        sW.Close();
    }
    void Main() {
    }
}
