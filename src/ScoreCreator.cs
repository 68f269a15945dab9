using UnityEngine;
using UnityEngine.SceneManagement;

public class ScoreCreator : MonoBehaviour {

    private RCC_CarControllerV3 m_Car;
    private float m_Score;

    // Use this for initialization
    void Start () {
        m_Car = GameObject.FindWithTag("Player").GetComponent<RCC_CarControllerV3>();
    }

    // Update is called once per frame
    void Update () {
        // The race's score grows with the car's speed over the frame's time.
        m_Score += m_Car.speed * Time.deltaTime;
    }

    public void AddMoney() {
        int score = (int)m_Score;
        PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") + score);
        // The best score is stored under the scene's name, as UnlockMaps reads it.
        string sceneName = SceneManager.GetActiveScene().name;
        if (score > PlayerPrefs.GetInt(sceneName)) {
            PlayerPrefs.SetInt(sceneName, score);
        }
    }
}
