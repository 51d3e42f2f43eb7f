using UnityEngine;

/// <summary>
/// Lives in the start scene and joins the menus to UFE: opens the main menu at start, picks the
/// player's fighter and the opponent (enemyIndex among 1-14), places their models and starts the fight.
/// </summary>
public class UFEBridgeScript : MonoBehaviour
{
    public enum MenuState
    {
        MAIN_MENU,
        MAP_MENU,
        VERSUS_MENU
    }

    public static UFEBridgeScript instance;
    public static MenuState state;

    public int enemyIndex = 1;
    public int enemy2Index = 2;
    public string enemyName;
    public GameObject HeaderMenu;

    private Vector3 cameraPosition;
    private Quaternion cameraRotation;

    void Awake()
    {
        instance = this;
        // The camera's place in the scene, where setCameraToInitialPosition puts it back.
        Transform mainCamera = GameObject.FindGameObjectWithTag("MainCamera").transform;
        cameraPosition = mainCamera.position;
        cameraRotation = mainCamera.rotation;
    }

    void Start()
    {
        mainMenuCalled();
    }

    public void mainMenuCalled()
    {
        state = MenuState.MAIN_MENU;
        Instantiate(Resources.Load("Menus/MainMenu"));
    }

    public void setCameraToInitialPosition()
    {
        Transform mainCamera = GameObject.FindGameObjectWithTag("MainCamera").transform;
        mainCamera.position = cameraPosition;
        mainCamera.rotation = cameraRotation;
    }

    /// <summary>
    /// The current fighter (17-30) is player 1; its model is Players/(fighter - 16), tagged Player1.
    /// </summary>
    public void selectMyPlayer()
    {
        UFE.config.player1Character = UFE.config.characters[GameConstants.getCurrentPlayer()];
        placeModel(GameConstants.getCurrentPlayer() - 16, "Player1", new Vector3(-1.2f, 1.94f, 2.24f), 162.35f);
    }

    /// <summary>
    /// The opponent at enemyIndex is player 2; its model is Players/enemyIndex, tagged Player2.
    /// </summary>
    public void InstantiateEnemy()
    {
        selectEnemy();
        enemyName = UFE.config.player2Character.characterName;
        placeModel(enemyIndex, "Player2", new Vector3(2.4f, 1.94f, 1.61f), -140.9f);
    }

    public void selectEnemy()
    {
        UFE.config.player2Character = UFE.config.characters[enemyIndex];
    }

    public void fightMenuCalled()
    {
        UFE.StartGame(UFE.config.gameGUI.screenFadeDuration);
    }

    public void GoToKnockoutModeScreen()
    {
        Instantiate(Resources.Load("Menus/SuddenDeathTournament"));
    }

    public void GoToMapModeScreen()
    {
        if (BackgroundMusicController.instance.MapMenus != null)
        {
            Instantiate(BackgroundMusicController.instance.MapMenus);
        }
        else
        {
            Instantiate(Resources.Load("Menus/MapMenu"));
        }
    }

    /// <summary>
    /// The next opponent; after 14 comes 1 again.
    /// </summary>
    public void enemyChangeIndexUp()
    {
        enemyIndex = enemyIndex % 14 + 1;
        changeEnemy();
    }

    /// <summary>
    /// The previous opponent; before 1 comes 14.
    /// </summary>
    public void enemyChangeIndexDown()
    {
        enemyIndex = (enemyIndex + 12) % 14 + 1;
        changeEnemy();
    }

    private void changeEnemy()
    {
        Destroy(GameObject.FindGameObjectWithTag("Player2"));
        InstantiateEnemy();
    }

    private GameObject placeModel(int model, string modelTag, Vector3 position, float rotation)
    {
        GameObject g = Instantiate(Resources.Load("Players/" + model)) as GameObject;
        g.tag = modelTag;
        g.transform.localPosition = position;
        g.transform.localRotation = Quaternion.Euler(0, rotation, 0);
        g.transform.localScale = new Vector3(3.8f, 3.8f, 3.8f);
        Animator anim = g.GetComponent<Animator>();
        anim.runtimeAnimatorController = Resources.Load("Players/Karatte") as RuntimeAnimatorController;
        anim.Play("Idle");
        return g;
    }
}
