/*
 * Lays out the pause menu's buttons and plate at scaled sizes and handles taps on them. Start
 * finds each GUI texture by name and sizes it through guiControl, reading ydashval and zval right
 * after each buttoncalculations call, because the next call overwrites them. Update passes each
 * mouse press to MovementControl. Replay and home load other scenes, close hides the pause page,
 * and each of these three sets Time.timeScale back to 1.
 */
using UnityEngine;

public class pausePage : MonoBehaviour
{
    private GUITexture pausePlate;

    private GUITexture home;

    private GUITexture replay;

    private GUITexture close;

    private GUITexture mgames;

    private GameObject pausepage;

    // Use this for initialization
    private void Start()
    {
        PlayerPrefs.GetInt("CrosObj", 0);

        home = GameObject.Find("home").guiTexture;
        guiControl.buttoncalculations(home.gameObject.guiTexture.pixelInset.width, home.gameObject.guiTexture.pixelInset.height, 1280, 480);
        // For a w×h inset, this gives width Screen.width*w/1280 and height Screen.width*h/1280.
        // For example, a 128×64 button on a 720-wide screen becomes 72×36.
        home.pixelInset = new Rect(0, 0, Screen.width/guiControl.ydashval, Screen.width/guiControl.zval);

        replay = GameObject.Find("replay").guiTexture;
        guiControl.buttoncalculations(replay.gameObject.guiTexture.pixelInset.width,
                                      replay.gameObject.guiTexture.pixelInset.height, 1280, 480);
        replay.pixelInset = new Rect(0, 0, Screen.width/guiControl.ydashval, Screen.width/guiControl.zval);

        mgames = GameObject.Find("mgames").guiTexture;
        guiControl.buttoncalculations(mgames.gameObject.guiTexture.pixelInset.width, mgames.gameObject.guiTexture.pixelInset.height, 1280, 480);
        mgames.pixelInset = new Rect(0, 0, Screen.width/guiControl.ydashval, Screen.width/guiControl.zval);

        close = GameObject.Find("close").guiTexture;
        guiControl.buttoncalculations(close.gameObject.guiTexture.pixelInset.width, close.gameObject.guiTexture.pixelInset.height, 1280, 480);
        close.pixelInset = new Rect(0, 0, Screen.width/guiControl.ydashval, Screen.width/guiControl.zval);

        pausePlate = GameObject.Find("pausePlate").guiTexture;
        guiControl.buttoncalculations(pausePlate.gameObject.guiTexture.pixelInset.width,
                                      pausePlate.gameObject.guiTexture.pixelInset.height, 1280, 480);
        pausePlate.pixelInset = new Rect(0, 0, Screen.width/guiControl.ydashval, Screen.width/guiControl.zval);

        // GameObject.Find only finds active objects, so the pause page must be active when Start
        // runs. Close later deactivates it.
        pausepage = GameObject.Find("pausepage").gameObject;
    }

    // Update is called once per frame
    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            MovementControl(Input.mousePosition);
        }
    }

    private void OnGUI()
    {
    }

    /// <summary>
    /// The checks are separate ifs, so a point inside overlapping rects triggers every matching
    /// action. GetScreenRect and mousePosition both use a bottom-left origin, so no flip is needed.
    /// </summary>
    private void MovementControl(Vector2 position)
    {
        if (replay.GetScreenRect().Contains(position))
        {
            AudioSource.PlayClipAtPoint((Resources.Load("Buttons") as AudioClip),
               GameObject.FindWithTag("MainCamera").transform.position);
            Application.LoadLevel("TrapGame");
            // Time scale carries over between scenes, so it is reset here to keep the loaded scene
            // from starting paused.
            Time.timeScale = 1;

            // Volume is restored only when the saved Sound setting is not "Off". A missing key
            // reads as empty and counts as sound on.
            if (PlayerPrefs.GetString("Sound") != "Off")
            {
                AudioListener.volume = 1;
            }
            // Clears the saved obstacle counts so the replayed run starts at zero;
            // GSConfig.checkAchievments reads CrosObj.
            PlayerPrefs.SetInt("CrosObj", 0);
            PlayerPrefs.SetInt("total_obs_crossed", 0);
        }
        if (home.GetScreenRect().Contains(position))
        {
            // Saves "PlayArea" under comeFrom before switching to the menu scene.
            PlayerPrefs.SetString("comeFrom", "PlayArea");
            AudioSource.PlayClipAtPoint((Resources.Load("Buttons") as AudioClip),
                                        GameObject.FindWithTag("MainCamera").transform.position);
            Application.LoadLevel("menuStart");
            Time.timeScale = 1;
            PlayerPrefs.SetString("GamePause", "false");
        }
        // This button only plays the click sound.
        if (mgames.GetScreenRect().Contains(position))
        {
            AudioSource.PlayClipAtPoint((Resources.Load("Buttons") as AudioClip),
                                        GameObject.FindWithTag("MainCamera").transform.position);
        }
        if (close.GetScreenRect().Contains(position))
        {
            if (PlayerPrefs.GetString("Sound") != "Off")
            {
                AudioListener.volume = 1;
            }

            AudioSource.PlayClipAtPoint((Resources.Load("Buttons") as AudioClip),
                              GameObject.FindWithTag("MainCamera").transform.position);
            // GamePause is stored as the string "false", not as an integer flag.
            PlayerPrefs.SetString("GamePause", "false");
            print("close Btn Pressed");
            Time.timeScale = 1;

            PlayerPrefs.GetInt("CrosObj", 0);
            PlayerPrefs.GetInt("total_obs_crossed", 0);

            // Deactivates the pause page instead of loading a scene, so play resumes in the
            // current scene with time scale back at 1.
            pausepage.transform.gameObject.SetActive(false);
        }
    }
}
