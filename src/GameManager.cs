/*
 * Holds game-wide selections and progress flags in one lazily created object that every caller
 * shares through Instance. It is a plain class rather than a component, so it is not tied to any
 * scene. Its values persist across scene loads for as long as the static reference lives. Callers
 * read and write the public fields directly, and nothing here checks or resets them.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager
{
    public Vector3 v_LastPosition = Vector3.zero;
    public Vector3 v_CurrentPosition = Vector3.zero;
    /// <summary>
    /// Backing field for Instance; it stays null until the first access.
    /// </summary>
    private static GameManager instance = null;

    public bool b_FirstTimeGame = false;
    public bool b_IsFirstTime = false;

    public bool b_ratingDialogShown = false;

    //Dirt Variables
    public bool b_OneDirtDone = false;
    public bool b_TwoDirtDone = false;
    public bool b_ThreeDirtDone = false;
    public bool b_FourDirtDone = false;
    public bool b_FiveDirtDone = false;
    public bool b_SixDirtDone = false;
    public bool b_DirstCompleted = false;

    //Tyre Variables
    public bool b_SecondTyreDone = false;
    public bool b_ThirdTyreDone = false;
    public bool b_FirstTyreDone = false;
    public bool b_AllTyreDone = false;

    //Soap Mechanism
    public bool b_SoapFirstPos = false;
    public bool b_SoapCompleted = false;
    public bool b_SoapUpdateStopper = false;

    //WaterShower Mechanism
    public bool b_WaterShowerDone = false;
    public bool b_WaterShowerFirst = false;
    public bool b_WaterCompleted = false;

    //Towel Mechnism
    public bool b_TowelDone = false;
    public bool b_TowelCompleted = false;

    //Shiner Mechanism
    public bool b_ShinerDone = false;
    public bool b_ShinerCompleted = false;

    //Crack Mechanism
    public bool b_CrackFirstDone = false;
    public bool b_CrackSecondDone = false;
    public bool b_AllCrackDone = false;

    //GAME DIALOG VARIABLES
    public bool b_ExitDialogEnable = false;

    /// <summary>
    /// The truck and car selections start at 1 and truck color starts at 3. The sticker, addon,
    /// light, smiley and background indices start at 0.
    /// </summary>
    public int i_TruckNo = 1;
    public int i_TruckColorNo = 3;

    public int i_SelectedCar = 1;
    public int i_SelectedColor = 1;
    public int i_SelectedTyre = 1;

    public string s_DialogObjectName = string.Empty;
    public int i_SelectedSticker = 0;
    public int i_SelectedAddon = 0;
    public int i_SelectedLight = 0;
    public int i_SelectedSmiley = 0;
    public int i_SelectedBg = 0;
    /// <summary>
    /// These coordinate pairs start at 0 and are only stored here; any meaning comes from the
    /// scripts that write them.
    /// </summary>
    public float f_StickerX = 0;
    public float f_StickerY = 0;
    public float f_SmileyX = 0;
    public float f_SmileyY = 0;
    public float f_AddonX = 0;
    public float f_AddonY = 0;
    public bool b_BtnEnabled = false;

    public float f_SoapDummyValue = 0f;
    public float f_ShowerDummyValue = 0f;

    public bool isCarrotEnabled = false;
    public GameObject HandObject;
    public int foodSelectionCount = 0;
    public bool cakeCheck = false;
    public int creamToppings = 0;
    public int sprinkleToppings = 0;


    //______INI new var
    public int landscapeBg = 0;
    public int shapeSelection = 0;
    public int hairButton = 0;
    public int backhairButton = 0;
    public int shoeButton = 0;
    public int bagButton = 0;
    public int dressButton = 0;
    public int pantButton = 0;
    public int topButton = 0;

    public bool dressAndPant = false;
    public string link;
    public string boolyesno;
    public Texture2D texture;

    /// <summary>
    /// The private constructor forces outside code through Instance, so all of it shares the same
    /// object.
    /// </summary>
    private GameManager()
    {
    }

    public static GameManager Instance
    {
        get
        {
            // The first read builds the object, and every later read returns that same one.
            if (instance == null)
            {
                instance = new GameManager();
            }
            return instance;
        }
    }




}
