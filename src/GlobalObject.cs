/*
 * Keeps a single object alive across scene loads to hold the firstLevelCompleted flag; later
 * copies destroy themselves in Awake.
 */
using UnityEngine;

public class GlobalObject : MonoBehaviour
{
    static public GlobalObject Instance {get; private set;}
    public bool firstLevelCompleted;

    void Awake()
    {
        if (Instance)
        {
            DestroyImmediate(gameObject);
        }
        else
        {
            DontDestroyOnLoad(gameObject);
            Instance = this;
        }
    }
}
