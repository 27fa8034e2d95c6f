// Stand-in for the Reporter in-game log viewer (not the viewer): it collects the logged lines, and
// OnGUIDraw writes to the console those it has not drawn yet.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Reporter : MonoBehaviour
{
    readonly List<string> lineas = new List<string>();
    int dibujadas;

    void Awake()
    {
        Application.logMessageReceived += (condition, stackTrace, type) => lineas.Add(type + ": " + condition);
    }

    public void OnGUIDraw()
    {
        for (; dibujadas < lineas.Count; dibujadas++)
            Console.WriteLine("Reporter | " + lineas[dibujadas]);
    }
}
