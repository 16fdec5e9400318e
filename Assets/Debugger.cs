/*
 * Appends each message to debugLog.txt in the application data folder, reopening the file on every
 * call and following every entry with a blank line.
 */
using UnityEngine;
using System;
using System.IO;

[System.Serializable]
public class Debugger : MonoBehaviour {

    public static void Log(string debugMsg) {
        string filePath = Application.dataPath + "/debugLog.txt";
        StreamWriter writer = new StreamWriter(filePath, true);
        writer.WriteLine(debugMsg + "\n");
        writer.Close();
    }
    void Main() {
    }
}
