/*
 * Hides each one-time reward icon once its PlayerPrefs flag is set; when a reward button fires, it
 * closes that panel, sets the flag, and adds 10000 to the stored money four seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

public class FacebookStarRewarder : MonoBehaviour
{
    public GameObject m_FacebookIcon;
    public GameObject m_RatingIcon;
    public Text m_MoneyText;
    public GameObject m_FacebookPanel;
    public GameObject m_RatingPanel;

    // Start is called before the first frame update
    void Start()
    {
        // A missing key reads as 0, so the icon shows until the reward is claimed.
        if (PlayerPrefs.GetInt("show_facebook") == 0)
        {
            m_FacebookIcon.SetActive(true);
        }
        else
        {
            m_FacebookIcon.SetActive(false);
        }

        if (PlayerPrefs.GetInt("show_rating") == 0)
        {
            m_RatingIcon.SetActive(true);
        }
        else
        {
            m_RatingIcon.SetActive(false);
        }
    }

    public void RewardFacebook()
    {
        m_FacebookIcon.SetActive(false);
        // Invoke calls AddMoney by name after four seconds, so renaming that method would stop the
        // payout.
        Invoke("AddMoney", 4f);
        m_FacebookPanel.SetActive(false);
        PlayerPrefs.SetInt("show_facebook", 1);
    }

    public void RewardRating()
    {
        m_RatingIcon.SetActive(false);
        Invoke("AddMoney", 4f);
        m_RatingPanel.SetActive(false);
        PlayerPrefs.SetInt("show_rating", 1);
    }

    public void AddMoney()
    {
        int money = PlayerPrefs.GetInt("money");
        money += 10000;
        PlayerPrefs.SetInt("money", money);
        m_MoneyText.text = money.ToString();
    }
}
