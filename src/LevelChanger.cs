using UnityEngine;

public class LevelChanger : MonoBehaviour {

    public string levelName = string.Empty;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Any collider entering the trigger loads levelName; no tag is checked.
    /// </summary>
    void OnTriggerEnter()
    {
        Application.LoadLevel(levelName);
    }
}
