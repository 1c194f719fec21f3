using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Turns on only the level whose index is saved as Levelnumber.
/// </summary>
public class Ingamelevel : MonoBehaviour {
    public GameObject[] levels;
    // Use this for initialization
    void Start () {

        // Every level starts hidden so that exactly one is active afterwards.
        for (int i = 0; i < levels.Length; i++)
        {
            levels[i].SetActive(false);
        }

        // Levelnumber defaults to 0 when unset; an index at or beyond the array length throws.
        levels[PlayerPrefs.GetInt("Levelnumber")].SetActive(true);

    }

    // Update is called once per frame
    void Update () {
		
	}
}
