/*
 * Shows the map-selection state at start: maps whose PlayerPrefs flag is 0 get their lock overlay
 * shown and their button disabled, and each map's best score is printed from its own key.
 * UnlockMap sets a flag to 1 and updates the same objects at once, so the change shows without a
 * reload.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnlockMaps : MonoBehaviour
{
    public GameObject m_MountainMap;
    public GameObject m_CityMap;
    public GameObject m_MountainMapLock;
    public GameObject m_CityMapLock;
    public Text m_WinterScore;
    public Text m_DesertScore;
    public Text m_MountainScore;
    public Text m_CityScore;

    // Use this for initialization
    void Start ()
    {
        // GetInt returns 0 for a missing key, so maps stay locked until a flag is written.
        int mountainMapB = PlayerPrefs.GetInt("mountain_map");
        int cityMapB = PlayerPrefs.GetInt("city_map");
        if (mountainMapB == 0)
        {
            m_MountainMapLock.SetActive(true);
            m_MountainMap.GetComponent<Button>().interactable = false;
        }
        else
        {
            m_MountainMapLock.SetActive(false);
            m_MountainMap.GetComponent<Button>().interactable = true;
        }
        if (cityMapB == 0)
        {
            m_CityMapLock.SetActive(true);
            m_CityMap.GetComponent<Button>().interactable = false;
        }
        else
        {
            m_CityMapLock.SetActive(false);
            m_CityMap.GetComponent<Button>().interactable = true;
        }

        //Score balue
        m_WinterScore.text = "Best score: " + PlayerPrefs.GetInt("WinterScene");
        m_DesertScore.text = "Best score: " + PlayerPrefs.GetInt("DesertScene");
        m_MountainScore.text = "Best score: " + PlayerPrefs.GetInt("MountainScene");
        m_CityScore.text = "Best score: " + PlayerPrefs.GetInt("RCC City");
    }
	
	// Update is called once per frame
	void Update ()
    {
	}

    //THIS FUNCTION IN BUTTON UNLOCK MAP
    public void UnlockMap(string map)
    {
        // Only "mountain_map" and "city_map" are handled; any other string is ignored.
        switch (map)
        {
            case "mountain_map":
                PlayerPrefs.SetInt("mountain_map", 1);
                m_MountainMapLock.SetActive(false);
                m_MountainMap.GetComponent<Button>().interactable = true;
                break;
            case "city_map":
                PlayerPrefs.SetInt("city_map", 1);
                m_CityMapLock.SetActive(false);
                m_CityMap.GetComponent<Button>().interactable = true;
                break;
            default:
                break;
        }
    }

}
