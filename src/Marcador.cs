/*
 * Keeps a high-score table saved as JSON in PlayerPrefs, with a separate storage key for each game
 * mode. GuardarPuntuacion reads the name and score from the game-over GUI and adds the entry, or
 * swaps out the lowest entry once 25 are stored. GuardarPuntuaciones sorts the list in descending
 * order and saves it, and MostrarTop5 writes up to five entries to the labels. The object survives
 * scene loads and registers itself with Manager.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using System.Linq;

public class Marcador : MonoBehaviour {


    public List<ScoreEntry> highScores;
    public Text top1text;
    public Text top2text;
    public Text top3text;
    public Text top4text;
    public Text top5text;

    string data;

    string nombre;
    int puntuacion;

    /// <summary>
    /// Table size limit, set to 25 in Awake.
    /// </summary>
    int maxPuntuaciones;

    /// <summary>
    /// PlayerPrefs key for the current mode, chosen by MarcadorAUsar.
    /// </summary>
    string stringPPHighscores;

    int ultp;

    [Serializable]
    public class ScoreEntry
    {
        public int score;
        public string name;
    }

    /// <summary>
    /// Wrapper class, because JsonUtility serializes an object with a list field and not a bare
    /// list.
    /// </summary>
    [Serializable]
    private class ScoreList
    {
        public List<ScoreEntry> entries;
    }

    // Use this for initialization
    void Awake()
    {
        Manager.Instance.Marcador = this;
        DontDestroyOnLoad(this.gameObject);
        CargarPuntuaciones();
        MostrarTop5();

        maxPuntuaciones = 25;
    }

    /// <summary>
    /// Maps a mode number to its PlayerPrefs key: 2, 3 or 4. Any other number leaves the previous
    /// key in place.
    /// </summary>
    public void MarcadorAUsar(int key)
    {

        switch (key)
        {
            case 2:
                stringPPHighscores = "HighScoresC";
                break;
            case 3:
                stringPPHighscores = "HighScoresS";
                break;
            case 4:
                stringPPHighscores = "HighScoresSC";
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// Loads the table stored under the current key. An empty value or JSON that fails to parse
    /// leaves highScores as it was. The raw string stays in data, and MostrarTop5 checks it.
    /// </summary>
    public void CargarPuntuaciones()
    {
        data = PlayerPrefs.GetString(stringPPHighscores);
        if (!string.IsNullOrEmpty(data))
        {
            try
            {
                ScoreList list = JsonUtility.FromJson<ScoreList>(data);
                if (list != null && list.entries != null)
                {
                    highScores = list.entries;
                }
            }
            catch (ArgumentException)
            {
            }
        }
    }

    public void GuardarPuntuacion()
    {

        nombre = Manager.Instance.guiGamelogic.NamePlayerGO.text;

        // int.Parse reads the zero-padded text GameOver wrote, so "000042" gives 42.
        puntuacion = int.Parse(Manager.Instance.guiGamelogic.ScorePlayerGO.text);

        if (!string.IsNullOrEmpty(nombre))
        {

            // Once the table is full, the new score only goes in if it beats the last entry. That
            // entry is the lowest because GuardarPuntuaciones always leaves the list sorted in
            // descending order.
            if (highScores.Count < maxPuntuaciones)
            {
                highScores.Add(new ScoreEntry { name = nombre, score = puntuacion });
                GuardarPuntuaciones();
            }
            else
            {
                ultp = highScores.Count;
                if (highScores[ultp - 1].score < puntuacion)
                {
                    highScores.RemoveAt(ultp - 1);
                    highScores.Add(new ScoreEntry { name = nombre, score = puntuacion });
                    GuardarPuntuaciones();
                }
            }

        }
    }


    /// <summary>
    /// Labels are filled only when saved data was loaded. With 1 to 4 entries, the labels past the
    /// count are left unchanged, and 5 or more entries show the first five.
    /// </summary>
    public void MostrarTop5()
    {
        if (!string.IsNullOrEmpty(data))
        {
            switch (highScores.Count)
            {
                case 0:
                    top1text.text = "-";
                    top2text.text = "-";
                    top3text.text = "-";
                    top4text.text = "-";
                    top5text.text = "-";
                    break;

                case 1:

                    top1text.text = highScores[0].name + " - " + highScores[0].score;

                    break;
                case 2:
                    top1text.text = highScores[0].name + " - " + highScores[0].score;
                    top2text.text = highScores[1].name + " - " + highScores[1].score;
                    break;
                case 3:
                    top1text.text = highScores[0].name + " - " + highScores[0].score;
                    top2text.text = highScores[1].name + " - " + highScores[1].score;
                    top3text.text = highScores[2].name + " - " + highScores[2].score;
                    break;
                case 4:
                    top1text.text = highScores[0].name + " - " + highScores[0].score;
                    top2text.text = highScores[1].name + " - " + highScores[1].score;
                    top3text.text = highScores[2].name + " - " + highScores[2].score;
                    top4text.text = highScores[3].name + " - " + highScores[3].score;
                    break;
                default:
                    top1text.text = highScores[0].name + " - " + highScores[0].score;
                    top2text.text = highScores[1].name + " - " + highScores[1].score;
                    top3text.text = highScores[2].name + " - " + highScores[2].score;
                    top4text.text = highScores[3].name + " - " + highScores[3].score;
                    top5text.text = highScores[4].name + " - " + highScores[4].score;
                    break;
            }


        }
    }

    public void GuardarPuntuaciones()
    {
        // Sorting before each save keeps the list in order for GuardarPuntuacion and MostrarTop5.
        highScores = highScores.OrderByDescending(entry => entry.score).ToList();
        ScoreList list = new ScoreList { entries = highScores };
        PlayerPrefs.SetString(stringPPHighscores, JsonUtility.ToJson(list));
    }

    /// <summary>
    /// Empties the table, saves the empty list under the current key and refreshes the labels.
    /// </summary>
    public void BorrarPuntuaciones()
    {
        highScores.RemoveRange(0, highScores.Count);
        GuardarPuntuaciones();
        MostrarTop5();
    }

}
