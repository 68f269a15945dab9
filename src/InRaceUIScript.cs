/*
 * Escape toggles the race exit message. ShowEnd shows the end screen, calls the player car's
 * engine toggle, adds money through the score object and asks for an interstitial.
 */
using UnityEngine;

public class InRaceUIScript : MonoBehaviour {

    public GameObject m_ExitMessage;
    public GameObject m_EndScene;

    // Use this for initialization
    void Start () {
        // Hidden at start so that only ShowEnd makes it appear.
        m_EndScene.SetActive(false);

    }

    // Update is called once per frame
    void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)) {
            m_ExitMessage.SetActive(!m_ExitMessage.activeSelf);
        }
	}

    public void ToggleGameObject(GameObject gm) {
        gm.SetActive(!gm.activeSelf);
    }

    public void LoadScene(string sceneName) {
        DPLoadScreen.Instance.LoadLevel(sceneName, false, "LoadScreen");
    }

    public void ShowEnd() {
        m_EndScene.SetActive(true);
        // Each lookup here throws a null reference if the tagged player, ScoreController or
        // RCCCanvas, or its component, is not found.
        GameObject.FindWithTag("Player").GetComponent<RCC_CarControllerV3>().KillOrStartEngine();
        GameObject.Find("ScoreController").GetComponent<ScoreCreator>().AddMoney();
        GameObject.Find("RCCCanvas").GetComponent<InGameInterstitial>().ShowInterstitial();
    }
}
