using UnityEngine;
using ConsoliDLL;
using UnityEngine.UI;
public class GameManager : MonoBehaviour {

    public Text objective_text;
    public GameObject[] panels;
    public string[] objective_string;
    public Sprite[] tilt;
    public Sprite[] button;
    public Image tilt_image;
    public Image button_image;
    public GameObject leftBtn;
    public GameObject rightBtn;
    public AudioSource sound_audio_source;
    public AudioClip button_sound;
    public AudioClip level_complete_sound;
    public GameObject waypoint_container;
    public GameObject[] waypoints;

    public GameObject player;

    private int index;
    private float min_distance=999f;
    void Start () {
        Time.timeScale = 0;
           getWaypoints();




        tilt_image.sprite = tilt[PlayerPrefs.GetInt("tilt")];
		button_image.sprite = button[PlayerPrefs.GetInt("button")];
        activatingPanel(7);
		objective_text.text=objective_string[LevelSelection.level_select-1];
	}
	


    public void btnEvents(string name)
    {
        sound_audio_source.PlayOneShot(button_sound);
        if (name == "pause")
        {
            activatingPanel(3);
            Time.timeScale = 0;
        }

        else if (name == "resume")
        {
            activatingPanel(0);
            Time.timeScale = 1;
        }

        else if (name == "next")
        {
			Application.LoadLevel(2);
        }


        else if (name == "home")
        {
		    Application.LoadLevel(1);
        }

        else if (name == "restart")
        {
          
                Application.LoadLevel(3);
            
        }

        else if (name == "ok")
        {
            activatingPanel(0);
            Time.timeScale = 1;
        }

        else if (name == "dismiss")
        {
            sound_audio_source.clip = level_complete_sound;
            sound_audio_source.Play();
            activatingPanel(1);
        }
        else if (name == "like")
        {
            PlayerPrefs.SetInt("rateUs", 1);
            MainMenu.RateUS();
        }
        else if (name == "1")
        {
#if UNITY_EDITOR
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game.parking");
#else
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game.parking");
#endif
        }
        else if (name == "2")
        {
#if UNITY_EDITOR
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game.crane");
#else
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game.crane");

#endif
        }
        else if (name == "3")
        {
#if UNITY_EDITOR
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game.traffic");
#else
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game.traffic");
#endif
        }

		else if (name == "tilt") {
			if(PlayerPrefs.GetInt("tilt")==0){
				PlayerPrefs.SetInt("tilt",1);
				PlayerPrefs.SetInt("button",0);
			}else{
				PlayerPrefs.SetInt("tilt",0);
				PlayerPrefs.SetInt("button",1);
			}
			button_image.sprite = button[PlayerPrefs.GetInt ("button")];
			tilt_image.sprite = tilt[PlayerPrefs.GetInt ("tilt")];
		} else if (name == "button") {
			if(PlayerPrefs.GetInt("button")==0){
				PlayerPrefs.SetInt("button",1);
				PlayerPrefs.SetInt("tilt",0);

			}else{
				PlayerPrefs.SetInt("button",0);
				PlayerPrefs.SetInt("tilt",1);
			}
			tilt_image.sprite = tilt[PlayerPrefs.GetInt ("tilt")];
			button_image.sprite = button[PlayerPrefs.GetInt ("button")];
		}

    }

    private void activatingPanel(int val)
    {
        for (int a = 0; a < panels.Length; a++)
        {
            if (a == val)
            {
                panels[a].SetActive(true);
            }

            else
            {
                panels[a].SetActive(false);
            }
        }
    }



    private void getWaypoints() {
        waypoints = new GameObject[waypoint_container.transform.childCount];

        for (int a = 0; a < waypoints.Length; a++) {
            waypoints[a] = waypoint_container.transform.GetChild(a).gameObject;
        }
    }




    public void Reset() {
        min_distance = 999f;
        for (int a = 0; a < waypoints.Length; a++) {
            float b = Vector3.Distance(player.transform.position, waypoints[a].transform.position);
            if (min_distance > b) {
                min_distance = b;
                index = a;
            }
        }

        player.transform.position = waypoints[index].transform.position;
    }


}
