using UnityEngine;

/// <summary>
/// Shows only the saved level's content in the level scene. Level N is Levels[N - 1].
/// </summary>
public class LevelManager : MonoBehaviour
{
    public GameObject[] Levels;
    public int curLevel;

    void Awake()
    {
        curLevel = Preferences.Instance.Level;
        for (int i = 0; i < Levels.Length; i++)
        {
            Levels[i].SetActive(i == curLevel - 1);
        }
    }
}
