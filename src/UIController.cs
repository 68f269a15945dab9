/*
 * Drives a car-game main menu: it switches between the garage, map, mode and shop screens,
 * previews, buys and mounts wheel sets, and sells five car-stat upgrades. All lasting state lives
 * in PlayerPrefs (money, wheel locks, upgrade levels, stat values and car setup), so most methods
 * read a key, change it and write it back before refreshing the UI text. Start seeds those keys on
 * the first run and then GameInit copies them into the car material, wheel objects, sliders and
 * price labels. The garage methods share currentWheels (the previewed set) and mountedWheels (the
 * saved set), and WheelState recomputes the buy button from both after each change.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIController : MonoBehaviour
{
    /// <summary>
    /// Root objects of the menu screens; hide_all switches off the four screens, and m_Profile is
    /// only ever switched on, by ShowModeScreen.
    /// </summary>
    [Header("SCREENS"),Space(3)]
    public GameObject m_GarageScene;
    public GameObject m_MapScene;
    public GameObject m_ModeScene;
    public GameObject m_ShopScene;
    public GameObject m_Profile;
    [Header("CAR PARAMS"), Space(3)]
    public Material m_CarColorMaterial;
    /// <summary>
    /// The A and B arrays are paired by index: each wheel choice i enables A[i] and B[i] together.
    /// Loops use A's length for both, so B must be at least as long as A.
    /// </summary>
    public GameObject[] m_CarWheelsArrayA;
    public GameObject[] m_CarWheelsArrayB;
    public GameObject m_BuyWheelButton;
    public Text m_BuyWheelButtonTxt;
    public Text m_MoneyText;
    
    /// <summary>
    /// Screen that Close brings back; the Show methods set it, except ShowShopScreen, so closing
    /// the shop returns to whichever screen was shown before it.
    /// </summary>
    GameObject lastScreen;
    /// <summary>
    /// Index of the wheel set being previewed, which may be locked or differ from the saved one.
    /// </summary>
    int currentWheels;
    /// <summary>
    /// Index of the wheel set saved under "car_wheels"; WheelsReset and SetMountedWheels fall back
    /// to it.
    /// </summary>
    int mountedWheels;

    [Header("SHOP PARAMS"), Space(3)]
    public RCC_CarControllerV3 m_Car;

    public UnityEngine.UI.Slider m_MaxSpeedSlider;
    public UnityEngine.UI.Slider m_MaxTorqueSlider;
    public UnityEngine.UI.Slider m_MaxBrakeSlider;
    public UnityEngine.UI.Slider m_MaxHandlingSlider;
    public UnityEngine.UI.Slider m_MaxNitroSlider;

    public UnityEngine.UI.Text m_MaxSpeedPrice;
    public UnityEngine.UI.Text m_MaxTorquePrice;
    public UnityEngine.UI.Text m_MaxBrakePrice;
    public UnityEngine.UI.Text m_MaxHandlingPrice;
    public UnityEngine.UI.Text m_MaxNitroPrice;

    public GameObject m_MaxSpeedIcon;
    public GameObject m_MaxTorqueIcon;
    public GameObject m_MaxBrakeIcon;
    public GameObject m_MaxHandlingIcon;
    public GameObject m_MaxNitroIcon;

    [Header("ADV PANEL"), Space(3)]
    public GameObject m_ExitPanel;
    public GameObject m_FacebookPanel;
    public GameObject m_RatingPanel;
    public GameObject m_VideoPanel;


    // Use this for initialization
    void Start ()
    {
        // With no Show call yet, Close returns to the garage.
        lastScreen = m_GarageScene;
        // GetInt returns 0 when the key is missing, so a fresh install takes this branch;
        // GameInitFirstTime stores 3, and any nonzero value skips seeding on later launches.
        if (PlayerPrefs.GetInt("FirstRun") == 0)
        {
            // Seeding must run before GameInit, which reads every key written here.
            GameInitFirstTime();
            GameInit();
        }
        else { GameInit(); }
    }
	
	// Update is called once per frame
	void Update ()
    {
	}

    /// <summary>
    /// Writes the default save: white paint, wheel set 0, 10000 money, all upgrade levels 0, zero
    /// best scores and locked maps.
    /// </summary>
    void GameInitFirstTime() //Setup first time game PlayerPrefS
    {
        PlayerPrefsX.SetColor("car_color", Color.white);
        PlayerPrefs.SetInt("car_wheels", 0);
        PlayerPrefs.SetInt("money", 10000);
        PlayerPrefs.SetInt("has_ads", 1);
        PlayerPrefs.SetInt("show_facebook",0);
        PlayerPrefs.SetInt("show_rating", 0);

        PlayerPrefs.SetInt("mountain_map", 0);
        PlayerPrefs.SetInt("city_map", 0);

        PlayerPrefs.SetFloat("car_front_camber", 0);
        PlayerPrefs.SetFloat("car_rear_camber", 0);
        PlayerPrefs.SetFloat("car_front_suspension", 0.2f);
        PlayerPrefs.SetFloat("car_rear_suspension", 0.2f);

        PlayerPrefs.SetInt("car_max_speed", 200);
        PlayerPrefs.SetInt("car_max_brake", 25000);
        PlayerPrefs.SetInt("car_max_torque", 3000);
        PlayerPrefs.SetFloat("car_max_handling", 0);
        PlayerPrefs.SetFloat("car_max_nitro", 30);

        PlayerPrefs.SetInt("car_max_speed_level", 0);
        PlayerPrefs.SetInt("car_max_brake_level", 0);
        PlayerPrefs.SetInt("car_max_torque_level", 0);
        PlayerPrefs.SetInt("car_max_handling_level", 0);
        PlayerPrefs.SetInt("car_max_nitro_level", 0);

        PlayerPrefs.SetInt("WinterScene", 0);
        PlayerPrefs.SetInt("DesertScene", 0);
        PlayerPrefs.SetInt("MountainScene", 0);
        PlayerPrefs.SetInt("RCC City", 0);

        // Lock flags per wheel set, 1 = locked and 0 = owned; the array length follows the A wheel
        // array, so every set starts locked except index 0, which matches the default "car_wheels"
        // of 0.
        int[] lock_wheels = new int[m_CarWheelsArrayA.Length];
        for (int i = 0; i < m_CarWheelsArrayA.Length; i++)
        {
            lock_wheels[i] = 1;
        }
        lock_wheels[0] = 0;
        PlayerPrefsX.SetIntArray("locked_wheels", lock_wheels);
        // Marks seeding as done; Start only checks that this is not 0.
        PlayerPrefs.SetInt("FirstRun", 3);
    }

    /// <summary>
    /// Loads the saved state into the scene: paint colour, the mounted wheel set, the money label,
    /// camber and suspension values, the stat sliders, and the price label for the next level of
    /// each upgrade.
    /// </summary>
    void GameInit()
    {
        //1)Paint Cars
        m_CarColorMaterial.color = PlayerPrefsX.GetColor("car_color");

        //2)Load Wheels
        currentWheels = PlayerPrefs.GetInt("car_wheels");
        // Both indices start equal, so the buy button logic sees the preview as the mounted set
        // until the player scrolls.
        mountedWheels = PlayerPrefs.GetInt("car_wheels");
        // Hides every set first so exactly one pair is visible after the next two lines.
        for (int i = 0; i < m_CarWheelsArrayA.Length; i++)
        {
            m_CarWheelsArrayA[i].SetActive(false);
            m_CarWheelsArrayB[i].SetActive(false);
        }

        m_CarWheelsArrayA[currentWheels].SetActive(true);
        m_CarWheelsArrayB[currentWheels].SetActive(true);

        //3)Load Money
        m_MoneyText.text = PlayerPrefs.GetInt("money").ToString();

        //4)Car Setup
        #region Load Customization from PlayerPrefs

        RCC_Customization.SetFrontCambers(m_Car, PlayerPrefs.GetFloat("car_front_camber"));
        RCC_Customization.SetRearCambers(m_Car, PlayerPrefs.GetFloat("car_rear_camber"));
        RCC_Customization.SetFrontSuspensionsDistances(m_Car, PlayerPrefs.GetFloat("car_front_suspension"));
        RCC_Customization.SetRearSuspensionsDistances(m_Car, PlayerPrefs.GetFloat("car_rear_suspension"));

        #endregion

        // Sliders show the stored stat values, except nitro, which is derived from its level
        // below.
        m_MaxSpeedSlider.value = PlayerPrefs.GetInt("car_max_speed");
        m_MaxTorqueSlider.value = PlayerPrefs.GetInt("car_max_torque");
        m_MaxBrakeSlider.value = PlayerPrefs.GetInt("car_max_brake");
        m_MaxHandlingSlider.value = PlayerPrefs.GetFloat("car_max_handling");
        // Nitro slider is level * 2 + 20, e.g. level 0 gives 20 and level 5 gives 30, matching the
        // +2 per purchase in IncriseLevel.
        m_MaxNitroSlider.value = PlayerPrefs.GetInt("car_max_nitro_level") * 2 + 20f;

        #region Shop Init
        //1)Set max speed price from PlayerPrefs
        if (PlayerPrefs.GetInt("car_max_speed_level") != 5)
        {
            // Price of the next level is (level + 1) * 5000, e.g. level 2 shows 15000, the same
            // amount IncriseLevel charges at that level; level 5 is the top and shows "Max Level"
            // with the icon hidden instead.
            m_MaxSpeedPrice.text = ((PlayerPrefs.GetInt("car_max_speed_level") + 1) * 5000).ToString();
        }
        else
        {
            m_MaxSpeedPrice.text = "Max Level";
            m_MaxSpeedIcon.SetActive(false);
        }

        //2)Set max Torque price from PlayerPrefs
        if (PlayerPrefs.GetInt("car_max_torque_level") != 5)
        {
            m_MaxTorquePrice.text = ((PlayerPrefs.GetInt("car_max_torque_level") + 1) * 5000).ToString();
        }
        else
        {
            m_MaxTorquePrice.text = "Max Level";
            m_MaxTorqueIcon.SetActive(false);
        }

        //3)Set max Brake price from PlayerPrefs
        if (PlayerPrefs.GetInt("car_max_brake_level") != 5)
        {
            m_MaxBrakePrice.text = ((PlayerPrefs.GetInt("car_max_brake_level") + 1) * 5000).ToString();
        }
        else
        {
            m_MaxBrakePrice.text = "Max Level";
            m_MaxBrakeIcon.SetActive(false);
        }

        //4)Set max Handling price from PlayerPrefs
        if (PlayerPrefs.GetInt("car_max_handling_level") != 5)
        {
            m_MaxHandlingPrice.text = ((PlayerPrefs.GetInt("car_max_handling_level") + 1) * 5000).ToString();
        }
        else
        {
            m_MaxHandlingPrice.text = "Max Level";
            m_MaxHandlingIcon.SetActive(false);
        }

        //5)Set max Nitro price from PlayerPrefs
        if (PlayerPrefs.GetInt("car_max_nitro_level") != 5)
        {
            m_MaxNitroPrice.text = ((PlayerPrefs.GetInt("car_max_nitro_level") + 1) * 5000).ToString();
        }
        else
        {
            m_MaxNitroPrice.text = "Max Level";
            m_MaxNitroIcon.SetActive(false);
        }
        #endregion
    }
        //-------------------------GARAGE SCENE CONTROLLER-----------------------------
    #region Garage Scene Controller
    public void ScrollLeft()
    {
        // Hides the current pair before the index moves, otherwise the old wheels would stay
        // visible alongside the new ones.
        m_CarWheelsArrayA[currentWheels].SetActive(false);
        m_CarWheelsArrayB[currentWheels].SetActive(false);
        // Wraps from index 0 to the last set, so scrolling left cycles through all sets.
        if (currentWheels - 1 < 0)
        {
            currentWheels = m_CarWheelsArrayA.Length - 1;
        }
        else { currentWheels--; }

        m_CarWheelsArrayA[currentWheels].SetActive(true);
        m_CarWheelsArrayB[currentWheels].SetActive(true);

        // Refreshes the buy/set button for the newly previewed set.
        WheelState();
    }

    public void ScrollRight()
    {
        m_CarWheelsArrayA[currentWheels].SetActive(false);
        m_CarWheelsArrayB[currentWheels].SetActive(false);
        // Wraps from the last set back to index 0.
        if (currentWheels + 1 == m_CarWheelsArrayA.Length)
        {
            currentWheels = 0;
        }
        else { currentWheels++; }

        m_CarWheelsArrayA[currentWheels].SetActive(true);
        m_CarWheelsArrayB[currentWheels].SetActive(true);

        WheelState();
    }

    /// <summary>
    /// Shows the saved wheels without changing currentWheels or the button state; WheelsReset also
    /// moves the preview index back.
    /// </summary>
    public void SetMountedWheels()
    {
        for (int i = 0; i < m_CarWheelsArrayA.Length; i++)
        {
            m_CarWheelsArrayA[i].SetActive(false);
            m_CarWheelsArrayB[i].SetActive(false);
        }

        m_CarWheelsArrayA[mountedWheels].SetActive(true);
        m_CarWheelsArrayB[mountedWheels].SetActive(true);
    }

    /// <summary>
    /// Cancels a preview: returns to the mounted set and updates the button to match.
    /// </summary>
    public void WheelsReset()
    {
        currentWheels = mountedWheels;
        for (int i = 0; i < m_CarWheelsArrayA.Length; i++)
        {
            m_CarWheelsArrayA[i].SetActive(false);
            m_CarWheelsArrayB[i].SetActive(false);
        }

        m_CarWheelsArrayA[currentWheels].SetActive(true);
        m_CarWheelsArrayB[currentWheels].SetActive(true);

        WheelState();
    }

    /// <summary>
    /// Sets the garage button from the lock flag of the previewed set: owned and already mounted
    /// hides it, owned but not mounted offers "Set Wheels", locked shows a price tier. Any flag
    /// other than 0 or 1 leaves the button unchanged.
    /// </summary>
    void WheelState()
    {
        switch (PlayerPrefsX.GetIntArray("locked_wheels")[currentWheels])
        {
            case 0:
                if (currentWheels == mountedWheels)
                {
                    m_BuyWheelButton.SetActive(false);
                }
                else
                {
                    m_BuyWheelButton.SetActive(true);
                    m_BuyWheelButtonTxt.text = "Set Wheels";
                }
                break;
            case 1:
                m_BuyWheelButton.SetActive(true);
                // Price tiers by index: 0 to 10 cost 5000, 11 to 20 cost 7500, above 20 cost
                // 10000; BuyOrMountWheels charges the same tiers.
                if (currentWheels <= 10)
                {
                    m_BuyWheelButtonTxt.text = "5000$ BUY";
                }else if (currentWheels > 10 && currentWheels <= 20)
                {
                    m_BuyWheelButtonTxt.text = "7500$ BUY";
                }
                else
                {
                    m_BuyWheelButtonTxt.text = "10000$ BUY";
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// One button does two jobs: for a locked set it tries to buy it, for an owned set it saves it
    /// as mounted. Buying only unlocks, so a second press is needed to mount.
    /// </summary>
    public void BuyOrMountWheels()
    {
        int[] lockedWheels = PlayerPrefsX.GetIntArray("locked_wheels");

        int money = PlayerPrefs.GetInt("money");


        // Tier checks mirror WheelState; if money is below the tier price none of the branches
        // match, nothing is charged and the lock stays.
        if (lockedWheels[currentWheels] == 1)
        {
            bool confirm = false;
            // E.g. index 15 with 8000 money fails the first test on index, passes the second and
            // pays 7500, leaving 500.
            if (currentWheels <= 10 && money >= 5000)
            {
                SetMoney(5000, 1);
                confirm = true;
            }else if (currentWheels > 10 && currentWheels <= 20 && money >= 7500)
            {
                SetMoney(7500, 1);
                confirm = true;
            }else if( money >= 10000)
            {
                SetMoney(10000, 1);
                confirm = true;
            }

            if (confirm)
            {
                // The lock flag is saved only after payment, so the next WheelState call shows
                // "Set Wheels".
                lockedWheels[currentWheels] = 0;
                PlayerPrefsX.SetIntArray("locked_wheels", lockedWheels);
            }
        }
        else
        {
            PlayerPrefs.SetInt("car_wheels", currentWheels);
            mountedWheels = currentWheels;
        }
        // Refreshes the button after either buying or mounting.
        WheelState();
    }
    #endregion

    #region Shop Controller

    //This Button Is Event IN Shop Scene!
    public void IncriseLevel(string type)
    {
        //Function for increset level for each type
        int cash = PlayerPrefs.GetInt("money");
        // Each branch has the same shape: the cost is (level + 1) * 5000 (level 0 costs 5000,
        // level 4 costs 25000), a purchase raises the level by one, and level 5 or above falls to
        // the default case so nothing is charged. Unknown type strings do nothing.
        switch (type)
        {
            case "max_speed":
                int curLevel = PlayerPrefs.GetInt("car_max_speed_level");
                switch (curLevel)
                {
                    case 0:
                        // Uses the balance read at entry; SetMoney reads the key again when it
                        // deducts.
                        if (cash - 5000 >= 0)
                        {
                            SetMoney(5000, 1);
                            curLevel++;
                        }
                        break;
                    case 1:
                        if (cash - 10000 >= 0)
                        {
                            SetMoney(10000, 1);
                            curLevel++;
                        }
                        break;
                    case 2:
                        if (cash - 15000 >= 0)
                        {
                            SetMoney(15000, 1);
                            curLevel++;
                        }
                        break;
                    case 3:
                        if (cash - 20000 >= 0)
                        {
                            SetMoney(20000, 1);
                            curLevel++;
                        }
                        break;
                    case 4:
                        if (cash - 25000 >= 0)
                        {
                            SetMoney(25000, 1);
                            curLevel++;
                        }
                        break;
                    default:
                        break;
                }

                // The level only grew if the purchase went through, so this compare separates a
                // paid upgrade from a refused one.
                if (curLevel > PlayerPrefs.GetInt("car_max_speed_level"))
                {
                    PlayerPrefs.SetInt("car_max_speed_level", curLevel);
                    // Each speed level adds 20 to both the saved value and the slider.
                    PlayerPrefs.SetInt("car_max_speed", PlayerPrefs.GetInt("car_max_speed") + 20);
                    m_MaxSpeedSlider.value = m_MaxSpeedSlider.value + 20;
                    if (curLevel != 5)
                    {
                        // Shows the next price, e.g. after buying level 3 the label reads 20000;
                        // at level 5 the icon is hidden.
                        m_MaxSpeedPrice.text = ((curLevel + 1) * 5000).ToString();
                    }
                    else
                    {
                        m_MaxSpeedPrice.text = "Max level";
                        m_MaxSpeedIcon.SetActive(false);
                    }
                }
                break;
            case "max_torque":
                int curLevelT = PlayerPrefs.GetInt("car_max_torque_level");
                switch (curLevelT)
                {
                    case 0:
                        if (cash - 5000 >= 0)
                        {
                            SetMoney(5000, 1);
                            curLevelT++;
                        }
                        break;
                    case 1:
                        if (cash - 10000 >= 0)
                        {
                            SetMoney(10000, 1);
                            curLevelT++;
                        }
                        break;
                    case 2:
                        if (cash - 15000 >= 0)
                        {
                            SetMoney(15000, 1);
                            curLevelT++;
                        }
                        break;
                    case 3:
                        if (cash - 20000 >= 0)
                        {
                            SetMoney(20000, 1);
                            curLevelT++;
                        }
                        break;
                    case 4:
                        if (cash - 25000 >= 0)
                        {
                            SetMoney(25000, 1);
                            curLevelT++;
                        }
                        break;
                    default:
                        break;
                }

                if (curLevelT > PlayerPrefs.GetInt("car_max_torque_level"))
                {
                    PlayerPrefs.SetInt("car_max_torque_level", curLevelT);
                    // Each torque level adds 800.
                    PlayerPrefs.SetInt("car_max_torque", PlayerPrefs.GetInt("car_max_torque") + 800);
                    m_MaxTorqueSlider.value = m_MaxTorqueSlider.value + 800;
                    if (curLevelT != 5)
                    {
                        m_MaxTorquePrice.text = ((curLevelT + 1) * 5000).ToString();
                    }
                    else
                    {
                        m_MaxTorquePrice.text = "Max level";
                        m_MaxTorqueIcon.SetActive(false);
                    }
                }
                break;
            case "max_braking":
                int curLevelB = PlayerPrefs.GetInt("car_max_brake_level");
                switch (curLevelB)
                {
                    case 0:
                        if (cash - 5000 >= 0)
                        {
                            SetMoney(5000, 1);
                            curLevelB++;
                        }
                        break;
                    case 1:
                        if (cash - 10000 >= 0)
                        {
                            SetMoney(10000, 1);
                            curLevelB++;
                        }
                        break;
                    case 2:
                        if (cash - 15000 >= 0)
                        {
                            SetMoney(15000, 1);
                            curLevelB++;
                        }
                        break;
                    case 3:
                        if (cash - 20000 >= 0)
                        {
                            SetMoney(20000, 1);
                            curLevelB++;
                        }
                        break;
                    case 4:
                        if (cash - 25000 >= 0)
                        {
                            SetMoney(25000, 1);
                            curLevelB++;
                        }
                        break;
                    default:
                        break;
                }

                if (curLevelB > PlayerPrefs.GetInt("car_max_brake_level"))
                {
                    PlayerPrefs.SetInt("car_max_brake_level", curLevelB);
                    // Each brake level adds 3000.
                    PlayerPrefs.SetInt("car_max_brake", PlayerPrefs.GetInt("car_max_brake") + 3000);
                    m_MaxBrakeSlider.value = m_MaxBrakeSlider.value + 3000;
                    if (curLevelB != 5)
                    {
                        m_MaxBrakePrice.text = ((curLevelB + 1) * 5000).ToString();
                    }
                    else
                    {
                        m_MaxBrakePrice.text = "Max level";
                        m_MaxBrakeIcon.SetActive(false);
                    }
                }
                break;
            case "max_handling":
                 int curLevelH = PlayerPrefs.GetInt("car_max_handling_level");
                switch (curLevelH)
                {
                    case 0:
                        if (cash - 5000 >= 0)
                        {
                            SetMoney(5000, 1);
                            curLevelH++;
                        }
                        break;
                    case 1:
                        if (cash - 10000 >= 0)
                        {
                            SetMoney(10000, 1);
                            curLevelH++;
                        }
                        break;
                    case 2:
                        if (cash - 15000 >= 0)
                        {
                            SetMoney(15000, 1);
                            curLevelH++;
                        }
                        break;
                    case 3:
                        if (cash - 20000 >= 0)
                        {
                            SetMoney(20000, 1);
                            curLevelH++;
                        }
                        break;
                    case 4:
                        if (cash - 25000 >= 0)
                        {
                            SetMoney(25000, 1);
                            curLevelH++;
                        }
                        break;
                    default:
                        break;
                }

                if (curLevelH > PlayerPrefs.GetInt("car_max_handling_level"))
                {
                    PlayerPrefs.SetInt("car_max_handling_level", curLevelH);
                    // Each handling level adds 0.01, so five levels add 0.05 to the starting 0.
                    PlayerPrefs.SetFloat("car_max_handling", PlayerPrefs.GetFloat("car_max_handling") + 0.01f);
                    m_MaxHandlingSlider.value = m_MaxHandlingSlider.value + 0.01f;
                    if (curLevelH != 5)
                    {
                        m_MaxHandlingPrice.text = ((curLevelH + 1) * 5000).ToString();
                    }
                    else
                    {
                        m_MaxHandlingPrice.text = "Max level";
                        m_MaxHandlingIcon.SetActive(false);
                    }
                }
                break;
            case "max_nitro":
                int curLevelN = PlayerPrefs.GetInt("car_max_nitro_level");
                switch (curLevelN)
                {
                    case 0:
                        if (cash - 5000 >= 0)
                        {
                            SetMoney(5000, 1);
                            curLevelN++;
                        }
                        break;
                    case 1:
                        if (cash - 10000 >= 0)
                        {
                            SetMoney(10000, 1);
                            curLevelN++;
                        }
                        break;
                    case 2:
                        if (cash - 15000 >= 0)
                        {
                            SetMoney(15000, 1);
                            curLevelN++;
                        }
                        break;
                    case 3:
                        if (cash - 20000 >= 0)
                        {
                            SetMoney(20000, 1);
                            curLevelN++;
                        }
                        break;
                    case 4:
                        if (cash - 25000 >= 0)
                        {
                            SetMoney(25000, 1);
                            curLevelN++;
                        }
                        break;
                    default:
                        break;
                }

                if (curLevelN > PlayerPrefs.GetInt("car_max_nitro_level"))
                {
                    PlayerPrefs.SetInt("car_max_nitro_level", curLevelN);
                    // The saved nitro value goes down by 2 per level while the slider goes up by
                    // 2; starting from 30, level 5 leaves 20 saved and the slider at 30.
                    PlayerPrefs.SetFloat("car_max_nitro", PlayerPrefs.GetFloat("car_max_nitro") - 2);
                    m_MaxNitroSlider.value = m_MaxNitroSlider.value + 2;
                    if (curLevelN != 5)
                    {
                        m_MaxNitroPrice.text = ((curLevelN + 1) * 5000).ToString();
                    }
                    else
                    {
                        m_MaxNitroPrice.text = "Max level";
                        m_MaxNitroIcon.SetActive(false);
                    }
                }
                break;
            default:
                break;
        }
    }

    #endregion

    /// <summary>
    /// Adds (type 0) or subtracts (type 1) an amount from the saved money and refreshes the label.
    /// Any other type writes the balance back unchanged. Callers check the balance first; this
    /// method does not.
    /// </summary>
    void SetMoney(int amount, int type)
    {
        //Set Money(Take Away)
        //Type: 0 = Awrd
        //Type: 1 = Dupt
        int mon = PlayerPrefs.GetInt("money");

        switch (type)
        {
            case 0:
                mon = mon + amount;
                break;
            case 1:
                mon = mon - amount;
                break;
            default:
                break;
        }
        // The label is updated from the same value that is saved, so the two stay in step.
        PlayerPrefs.SetInt("money", mon);
        m_MoneyText.text = mon.ToString();
    }

    #region Scene Controller
    //-------------------------------SCENE CONTROLLER---------------------------------
    public void ShowMapScreen()
    {
        hide_all();
        m_MapScene.SetActive(true);
        lastScreen = m_MapScene;
    }

    public void ShowGarageScreen()
    {
        hide_all();
        m_GarageScene.SetActive(true);
        lastScreen = m_GarageScene;
    }

    public void ShowModeScreen()
    {
        hide_all();
        m_ModeScene.SetActive(true);
        // Only this screen switches the profile object on; hide_all never switches it off.
        m_Profile.SetActive(true);
        lastScreen = m_ModeScene;
    }

    public void ShowShopScreen()
    {
        hide_all();
        // Leaves lastScreen unchanged so Close can return to the screen the shop was opened from.
        m_ShopScene.SetActive(true);
    }

    public void Close()
    {
        hide_all();
        // The null check guards against a destroyed or unassigned screen object.
        if (lastScreen)
        {
            lastScreen.SetActive(true);
        }
    }


    void hide_all()
    {
        m_GarageScene.SetActive(false);
        m_MapScene.SetActive(false);
        m_ModeScene.SetActive(false);
        m_ShopScene.SetActive(false);
    }

    public void load_scene(string sceneName)
    {
        // Hands the scene name to the loading screen object with the "LoadScreen" argument; no
        // state is saved here.
        DPLoadScreen.Instance.LoadLevel(sceneName, false, "LoadScreen");
    }

    //-------------------------------SCENE CONTROLLER---------------------------------End
    #endregion

    //GAME CONTROLLER--------------------------------
    #region Game controller
    public void ExitGame()
    {
        Application.Quit();
    }
    #endregion

    #region Advertisement controller

    //--------------------Events In Buttons----------------
    public void HideShowExitGamePanel()
    {
        // Each panel method toggles its own panel and closes the other three, so at most one of
        // these panels is open at a time.
        m_ExitPanel.SetActive(!m_ExitPanel.activeSelf);
        m_FacebookPanel.SetActive(false);
        m_RatingPanel.SetActive(false);
        m_VideoPanel.SetActive(false);
    }

    public void HideShowFacebookPanel()
    {
        m_ExitPanel.SetActive(false);
        m_FacebookPanel.SetActive(!m_FacebookPanel.activeSelf);
        m_RatingPanel.SetActive(false);
        m_VideoPanel.SetActive(false);
    }

    public void HideShowRatingPanel()
    {
        m_ExitPanel.SetActive(false);
        m_RatingPanel.SetActive(!m_RatingPanel.activeSelf);
        m_FacebookPanel.SetActive(false);
        m_VideoPanel.SetActive(false);
    }

    public void HideShowVideoPanel()
    {
        m_ExitPanel.SetActive(false);
        m_VideoPanel.SetActive(!m_VideoPanel.activeSelf);
        m_RatingPanel.SetActive(false);
        m_FacebookPanel.SetActive(false);
    }

    public void GoToLink(string link)
    {
        // Opens the URL passed from the button event.
        Application.OpenURL(link);
    }

    public void ShowHide(GameObject go)
    {
        // Generic toggle for any object wired to a button.
        go.SetActive(!go.activeSelf);
    }
    #endregion
}
