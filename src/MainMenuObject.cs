/*
 * Drives a pause menu made of objects that the player selects by looking at them: the name of each
 * selected object goes into RecieveObjectName, which switches between the main buttons and the
 * sound options page and adjusts GameManager's ambient and music volumes. Start tags every child
 * as HUD so that HeadCamera's paused raycast can hit them, caches the named objects, and then
 * hides the menu, so it must run while those objects are still active.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainMenuObject : MonoBehaviour {
    List<GameObject> allObjects; 

    GameObject Resume;
    GameObject SoundOptions;

    GameObject AudioTitle;

    GameObject Exit;
    GameObject Return;

    GameObject AmbientVolume;
    GameObject IncrementAmbient;
    GameObject DecrementAmbient;

    GameObject MusicVolume;
    GameObject IncrementMusic;
    GameObject DecrementMusic;

	void Start ()
    {
        allObjects = new List<GameObject>();

        // Only direct children are visited; deeper descendants are neither tagged nor hidden by
        // DisableAll.
        foreach (Transform child in transform)
        {
            child.tag = "HUD";
            allObjects.Add(child.gameObject);
        }

        // GameObject.Find only returns active objects, so these lookups have to come before the
        // SetActive(false) below; a name that is not found leaves its field null.
        Resume = GameObject.Find("Resume");
        SoundOptions = GameObject.Find("SoundOptions");
        Exit = GameObject.Find("Exit");
        Return = GameObject.Find("Return");        
        AmbientVolume = GameObject.Find("AmbientVolume");
        IncrementAmbient = GameObject.Find("IncrementAmbient");
        DecrementAmbient = GameObject.Find("DecrementAmbient");
        MusicVolume = GameObject.Find("MusicVolume");
        IncrementMusic = GameObject.Find("IncrementMusic");
        DecrementMusic = GameObject.Find("DecrementMusic");
        AudioTitle = GameObject.Find("AudioTitle");

        this.gameObject.SetActive(false);
	}

    /// <summary>
    /// Every page change first calls DisableAll and then activates only the objects of the new
    /// page; a name that matches no case does nothing.
    /// </summary>
    public void RecieveObjectName(string _name)
    {
        switch (_name)
        {
            case "Resume":
                DisableAll();
                // Deactivating the menu also fires OnDisable, which hides all children again, and
                // clearing gamePaused sends PlayerScript's Update back to grabbing instead of menu
                // selection.
                this.gameObject.SetActive(false);
                GameManager.Instance.gamePaused = false;
                break;
            case "SoundOptions":
                DisableAll();
                AudioTitle.SetActive(true);
                AmbientVolume.SetActive(true);
                IncrementAmbient.SetActive(true);
                DecrementAmbient.SetActive(true);
                MusicVolume.SetActive(true);
                IncrementMusic.SetActive(true);
                DecrementMusic.SetActive(true);
                Return.SetActive(true);
                AmbientVolume.GetComponent<TextMesh>().text = "Ambient Volume: " + GameManager.Instance.ambientVolume.ToString();
                MusicVolume.GetComponent<TextMesh>().text = "Music Volume: " + GameManager.Instance.musicVolume.ToString();
                break;
            case "Return":
                DisableAll();
                Resume.SetActive(true);
                SoundOptions.SetActive(true);
                Exit.SetActive(true);
                break;
            case "Exit":
                Application.Quit();
                break;
            case "IncrementAmbient":
            // Volumes move in steps of 5 and stay within 0 to 100 when they start on a multiple of
            // 5: 95 becomes 100, while 100 fails the check and is kept; both labels are refreshed
            // either way.
            if (GameManager.Instance.ambientVolume <= 95)
                GameManager.Instance.ambientVolume += 5;
                AmbientVolume.GetComponent<TextMesh>().text = "Ambient Volume: " + GameManager.Instance.ambientVolume.ToString();
                MusicVolume.GetComponent<TextMesh>().text = "Music Volume: " + GameManager.Instance.musicVolume.ToString();
                break;
            case "DecrementAmbient":
                if (GameManager.Instance.ambientVolume >= 5)
                    GameManager.Instance.ambientVolume -= 5;
                AmbientVolume.GetComponent<TextMesh>().text = "Ambient Volume: " + GameManager.Instance.ambientVolume.ToString();
                MusicVolume.GetComponent<TextMesh>().text = "Music Volume: " + GameManager.Instance.musicVolume.ToString();
                break;
            case "IncrementMusic":
                if (GameManager.Instance.musicVolume <= 95)
                    GameManager.Instance.musicVolume += 5;
                AmbientVolume.GetComponent<TextMesh>().text = "Ambient Volume: " + GameManager.Instance.ambientVolume.ToString();
                MusicVolume.GetComponent<TextMesh>().text = "Music Volume: " + GameManager.Instance.musicVolume.ToString();
                break;
            case "DecrementMusic":
                if (GameManager.Instance.musicVolume >= 5)
                    GameManager.Instance.musicVolume -= 5;
                AmbientVolume.GetComponent<TextMesh>().text = "Ambient Volume: " + GameManager.Instance.ambientVolume.ToString();
                MusicVolume.GetComponent<TextMesh>().text = "Music Volume: " + GameManager.Instance.musicVolume.ToString();
                break;
        }
    }
    /// <summary>
    /// Shows only the three main buttons; the other page objects keep whatever state they had.
    /// </summary>
    public void EnableMenu()
    {
        Resume.SetActive(true);
        SoundOptions.SetActive(true);
        Exit.SetActive(true);
    }

    void OnDisable()
    {
        DisableAll();
    }

    void DisableAll()
    {
        foreach (GameObject g in allObjects)
            g.SetActive(false);
    }
}
