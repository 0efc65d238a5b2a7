/*
 * Keeps one MyUnitySingleton across scene loads: the first to wake becomes Instance and persists,
 * and any later copy destroys its own GameObject.
 */
using UnityEngine;

public class MyUnitySingleton : MonoBehaviour 
{
    private static MyUnitySingleton instance = null;
    public static MyUnitySingleton Instance 
    {
        get 
        {
            return instance;
        }
    }

    void Awake() 
    {
        if (instance != null && instance != this) 
        {
            Destroy(this.gameObject);
            return;
        } 
        else 
        {
            instance = this;
        }
        DontDestroyOnLoad(this.gameObject);
    }
}
