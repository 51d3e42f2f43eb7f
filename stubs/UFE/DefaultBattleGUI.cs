// Stand-in for UFE's default battle GUI. It is not UFE's code: it holds the objects the game's fight
// scripts switch on and off, and each fighter's life as the bars show it, kept from the fighters'
// current life every frame.
using UnityEngine;
using UnityEngine.UI;

public class DefaultBattleGUI : MonoBehaviour
{
    public class PlayerLife { public float targetLife, totalLife; }
    public class PlayerGUI { public Image lifeBar, gaugeMeter; }

    public static DefaultBattleGUI Share;

    public GameObject cross, crossEnemy, BilluSaen, ChelaSaen, ChelaSaen2;
    public Image SwitchPlayerArrow, PointsArrow, StaminaArrow;
    public Text TutorialMsg;
    public PlayerLife player1 = new PlayerLife(), player2 = new PlayerLife();
    public PlayerGUI player1GUI, player2GUI;

    void Awake()
    {
        Share = this;
        player1GUI = new PlayerGUI { lifeBar = Bar("Player1 Life Bar"), gaugeMeter = Bar("Player1 Gauge Meter") };
        player2GUI = new PlayerGUI { lifeBar = Bar("Player2 Life Bar"), gaugeMeter = Bar("Player2 Gauge Meter") };
        Update();
    }

    Image Bar(string name)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = transform;
        go.AddComponent<Animator>();
        return go.AddComponent<Image>();
    }

    void Update()
    {
        Keep(player1, UFE.config.player1Character);
        Keep(player2, UFE.config.player2Character);
    }

    static void Keep(PlayerLife life, CharacterInfoEditor.CharacterInfo fighter)
    {
        if (fighter == null) return;
        life.targetLife = fighter.currentLifePoints;
        life.totalLife = fighter.lifePoints;
    }
}
