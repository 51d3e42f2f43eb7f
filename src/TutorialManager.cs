/*
 * Runs a fighting-game tutorial that unlocks player 1's touch controls step by step and advances
 * when the opponent is stunned. Start chooses between INIT, which locks the controls and begins
 * the joystick lesson, and ActiveFalse, which restores normal controls and deactivates this
 * object. Update watches the joystick axes and the opponent's sub-state. CurrentButtonName names
 * the current stage, and the stage coroutines enable the next touch zone, point GlobalNumer at it
 * for blinking and name the stage the next stun will trigger. PlayerSwitch ends the chain by
 * handing player 2 back to the CPU, resuming the timer and turning this object off.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TutorialManager : MonoBehaviour 
{
    /// <summary>
    /// Set to a blank string once all four joystick directions have been pressed.
    /// </summary>
    public string CurrentJoyStickName = "Forward";
    public GameObject Opponent;
    public bool Freez;
    /// <summary>
    /// Latches once a stun has advanced the stage, so a stun lasting several frames starts the next
    /// coroutine only once; the stage coroutines clear it when they re-arm.
    /// </summary>
    public bool HitConferm;
    /// <summary>
    /// True only during the joystick lesson: INIT sets it and Button1 clears it.
    /// </summary>
    public bool MoveCheck;
    public GameObject CFinputButtons;
    public string CurrentButtonName;
    public Animator TextAnim;
    public Animator PointsAnim;
    public Animator GaugeImage;
    public Animator SwitchPlayerAnim;

    public GameObject StaminaMsgBg;
    /// <summary>
    /// Index into touchZones of the zone that BttonBlink and Btton2Blink flash.
    /// </summary>
    public int GlobalNumer;
    /// <summary>
    /// One flag per joystick direction, in the order horizontal +1, horizontal -1, vertical +1,
    /// vertical -1, set to 1 on the first press; it must hold at least four entries because indices
    /// 0 to 3 are written.
    /// </summary>
    public int[] CheckArrowNumber;
    /// <summary>
    /// Counts distinct directions pressed; at 4 Update starts Button1 and then sets it to 5.
    /// </summary>
    public int iArrow;
    private void Start()
    {
        // The tutorial runs only on episode 1, map level 1, in map mode, while TutorialSwitchCheck
        // is false. Coroutines and repeating calls here are started by method name as strings, so
        // renaming a method breaks them at runtime without a compile error.
        if (GameConstants.EpisodeNumber == 1 && GameConstants.MapLevelNo == 1 && !GameConstants.TutorialSwitchCheck && UFE.gameMode == GameMode.MapMode)
        {
            StartCoroutine("INIT");
        }
        else
        {
            StartCoroutine("ActiveFalse");
        }
    }
    /// <summary>
    /// Sets up normal play when the tutorial is skipped: it hides the tutorial widgets, waits half
    /// a second, enables the four button zones and the stick, disables the arrow zones 13 to 16,
    /// and deactivates this object.
    /// </summary>
    public IEnumerator ActiveFalse()
    {
        DefaultBattleGUI.Share.SwitchPlayerArrow.gameObject.SetActive(false);
        ComboManager.Share.WaitingPlayerHide.gameObject.SetActive(false);
        StaminaMsgBg.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        GameConstants.TutorialSwitchCheck = false;
        // An object tagged GameController carrying a TouchController must exist by this point, or
        // the GetComponent calls below throw.
        CFinputButtons = GameObject.FindGameObjectWithTag("GameController");
        for (int i = 0; i < 4; i++)
        {
            CFinputButtons.GetComponent<TouchController>().touchZones[i].Enable();
            CFinputButtons.GetComponent<TouchController>().touchZones[i].EnableGUI();
        }
        for (int i = 13; i < 17; i++)
        {
            CFinputButtons.GetComponent<TouchController>().touchZones[i].Disable();
            CFinputButtons.GetComponent<TouchController>().touchZones[i].DisableGUI();          
        }
        CFinputButtons.GetComponent<TouchController>().sticks[0].Enable();
        CFinputButtons.GetComponent<TouchController>().sticks[0].EnableGUI();
        this.gameObject.SetActive(false);
        StaminaMsgBg.SetActive(false);
    }
    /// <summary>
    /// After a 0.2 second wait it finds the opponent and the controller, pauses the timer, takes
    /// CPU control away from player 2 and disables zones 0 to 3, 11, 12 and 13 to 16 and the stick.
    /// About six seconds of messages later, it enables zone 11, the stick and the arrow zones and
    /// starts the four arrow blink loops.
    /// </summary>
    public IEnumerator  INIT()
    {
        // Button7 clears this flag again near the end of the tutorial.
        GameConstants.CheckTheSwitchButtonForTutorial = true;
       ComboManager.Share.CoverAvatar.gameObject.SetActive(false);
        ComboManager.Share.WaitingPlayerHide.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        // Update does nothing while Opponent is null, so finding it here is what starts the
        // per-frame checks.
        Opponent = GameObject.Find("Player2");
        CFinputButtons = GameObject.FindGameObjectWithTag("GameController");
        UFE.PauseTimer();
        // PointsAnim takes player 2's life bar animator and GaugeImage takes player 1's gauge
        // meter animator; later stages drive both through bool parameters.
        PointsAnim = DefaultBattleGUI.Share.player2GUI.lifeBar.GetComponent<Animator>();
        GaugeImage = DefaultBattleGUI.Share.player1GUI.gaugeMeter.GetComponent<Animator>();
        MoveCheck = true;
        DefaultBattleGUI.Share.SwitchPlayerArrow.gameObject.SetActive(false);
        // Player 2 stays out of CPU control until PlayerSwitch turns it back on.
        UFE.SetCPU(2, false);
        for (int i = 0; i < 4; i++)
        {
            CFinputButtons.GetComponent<TouchController>().touchZones[i].Disable();
            CFinputButtons.GetComponent<TouchController>().touchZones[i].DisableGUI();
        }
      
        CFinputButtons.GetComponent<TouchController>().touchZones[11].Disable();
        CFinputButtons.GetComponent<TouchController>().touchZones[11].DisableGUI();
        CFinputButtons.GetComponent<TouchController>().sticks[0].Disable();
        CFinputButtons.GetComponent<TouchController>().sticks[0].DisableGUI();
        for (int i = 13; i < 17; i++)
        {
            CFinputButtons.GetComponent<TouchController>().touchZones[i].Disable();
            CFinputButtons.GetComponent<TouchController>().touchZones[i].DisableGUI();
        }
        CFinputButtons.GetComponent<TouchController>().touchZones[12].Disable();
        CFinputButtons.GetComponent<TouchController>().touchZones[12].DisableGUI();

      
        yield return new WaitForSeconds(2f);
        UFE.PauseTimer();
        yield return new WaitForSeconds(1f);
        DefaultBattleGUI.Share.TutorialMsg.text = "Now We Will Start Your Basic Training ";
        yield return new WaitForSeconds(3f);
        CFinputButtons.GetComponent<TouchController>().touchZones[11].Enable();
        CFinputButtons.GetComponent<TouchController>().touchZones[11].EnableGUI();
        DefaultBattleGUI.Share.TutorialMsg.text = "Move The JoyStick in All Direction ";
        CFinputButtons.GetComponent<TouchController>().sticks[0].Enable();
        CFinputButtons.GetComponent<TouchController>().sticks[0].EnableGUI();
        for (int i = 13; i < 17; i++)
        {
            CFinputButtons.GetComponent<TouchController>().touchZones[i].Enable();
            CFinputButtons.GetComponent<TouchController>().touchZones[i].EnableGUI();
        }
        // Points GlobalNumer at the first arrow zone; the arrow blink loops below use their own
        // fixed zones.
        GlobalNumer = 13;
        
        // Each loop starts after 0.3 seconds and repeats every 0.6 seconds. Each tick hides its
        // arrow's GUI and Cancelblink shows it again 0.3 seconds later, so each arrow is hidden
        // for half of every cycle.
        InvokeRepeating("BlinkDownA", 0.3f, 0.6f);
        InvokeRepeating("BlinkForwordA", 0.3f, 0.6f);
        InvokeRepeating("BlinkUpA", 0.3f, 0.6f);
        InvokeRepeating("BlinkBackwardA", 0.3f, 0.6f);
    }
    /// <summary>
    /// Gives player 2 back to CPU control, the same call PlayerSwitch makes.
    /// </summary>
    void OpponentStart()
    {
        UFE.SetCPU(2, true);
    }
    /// <summary>
    /// Each frame it advances the attack stages on a stun, tracks the joystick lesson and checks
    /// whether the gauge is full for the combo stage.
    /// </summary>
    void Update()
    {
        if (Opponent != null)
        {
            // Stages map to coroutines as P1Button3 to Button2, P1Button4 to Button3, P1Button1 to
            // Button4, P1Button6 to Fire, Fire1 to Button5 and combo1 to Button7. These literal
            // names must match the ones the coroutines assign. The stage named combo is advanced
            // by the gauge check below, not by a stun.
            if (!HitConferm && Opponent.transform.GetComponent<ControlsScript>().currentSubState == SubStates.Stunned)
            {
                if (CurrentButtonName == "P1Button3")
                {
                    HitConferm = true;
                    DefaultBattleGUI.Share.TutorialMsg.text = " ";
                    StartCoroutine("Button2");
                }
                else if (CurrentButtonName == "P1Button4")
                {
                    HitConferm = true;
                    DefaultBattleGUI.Share.TutorialMsg.text = " ";
                    StartCoroutine("Button3");
                }
                else if (CurrentButtonName == "P1Button1")
                {
                    HitConferm = true;
                    DefaultBattleGUI.Share.TutorialMsg.text = " ";
                    StartCoroutine("Button4");
                }

                else if (CurrentButtonName == "P1Button6")
                {
                    HitConferm = true;
                    DefaultBattleGUI.Share.TutorialMsg.text = " ";
                    StartCoroutine("Fire");
                }
                else if (CurrentButtonName == "Fire1")
                {
                    HitConferm = true;
                    DefaultBattleGUI.Share.TutorialMsg.text = " ";
                    StartCoroutine("Button5");
                }
                else if (CurrentButtonName == "combo1")
                {
                    HitConferm = true;
                    DefaultBattleGUI.Share.TutorialMsg.text = " ";
                    StartCoroutine("Button7");
                }
                else if (CurrentButtonName == "SwitchPlayer")
                {
                    Debug.Log("switch player check verify");
                    DefaultBattleGUI.Share.TutorialMsg.text = " ";
                }
            }
            // Axes are compared exactly to 1 and -1, so only full deflection counts. The else-if
            // chain handles one direction per frame, checking horizontal before vertical.
            if (CFInput.GetAxis("P1KeyboardHorizontal") == 1)
            {
                // Testing Enabled() before the zone is disabled makes each direction count once,
                // so holding or repeating a press does not raise iArrow again. CancelInvoke stops
                // every repeating call on this behaviour, and the other three arrow loops restart
                // after one second. For example, after right then left, BlinkForwordA is
                // restarted, but zone 13 is already disabled, so it does nothing.
                if (CFinputButtons.GetComponent<TouchController>().touchZones[13].Enabled())
                {
                    iArrow++;
                    CancelInvoke();
                    InvokeRepeating("BlinkDownA", 1f, 0.6f);
                    InvokeRepeating("BlinkUpA", 1f, 0.6f);
                    InvokeRepeating("BlinkBackwardA", 1f, 0.6f);
                }
                CFinputButtons.GetComponent<TouchController>().touchZones[13].Disable();
                CFinputButtons.GetComponent<TouchController>().touchZones[13].DisableGUI();
                if (CheckArrowNumber[0] != 1)
                {
                    CheckArrowNumber[0] = 1;
                }

            }
            else if (CFInput.GetAxis("P1KeyboardHorizontal") == -1)
            {
                if (CFinputButtons.GetComponent<TouchController>().touchZones[15].Enabled())
                {
                    iArrow++;
                    CancelInvoke();
                    InvokeRepeating("BlinkDownA", 1f, 0.6f);
                    InvokeRepeating("BlinkForwordA", 1f, 0.6f);
                    InvokeRepeating("BlinkUpA", 1f, 0.6f);
                }
                CFinputButtons.GetComponent<TouchController>().touchZones[15].Disable();
                CFinputButtons.GetComponent<TouchController>().touchZones[15].DisableGUI();
                if (CheckArrowNumber[1] != 1)
                {
                    CheckArrowNumber[1] = 1;
                }
               
            }
            else if (CFInput.GetAxis("P1KeyboardVertical") == 1)
            {
                if (CFinputButtons.GetComponent<TouchController>().touchZones[16].Enabled())
                {
                    iArrow++;
                    CancelInvoke();
                    InvokeRepeating("BlinkDownA", 1f, 0.6f);
                    InvokeRepeating("BlinkForwordA", 1f, 0.6f);
                    InvokeRepeating("BlinkBackwardA", 1f, 0.6f);
                }
                CFinputButtons.GetComponent<TouchController>().touchZones[16].Disable();
                CFinputButtons.GetComponent<TouchController>().touchZones[16].DisableGUI();
                if (CheckArrowNumber[2] != 1)
                {
                    CheckArrowNumber[2] = 1;
                }
                
            }
            else if (CFInput.GetAxis("P1KeyboardVertical") == -1)
            {
                if (CFinputButtons.GetComponent<TouchController>().touchZones[14].Enabled())
                {
                    iArrow++;
                    CancelInvoke();
                    InvokeRepeating("BlinkForwordA", 1f, 0.6f);
                    InvokeRepeating("BlinkUpA", 1f, 0.6f);
                    InvokeRepeating("BlinkBackwardA", 1f, 0.6f);
                }
                CFinputButtons.GetComponent<TouchController>().touchZones[14].Disable();
                CFinputButtons.GetComponent<TouchController>().touchZones[14].DisableGUI();
                if (CheckArrowNumber[3] != 1)
                {
                    CheckArrowNumber[3] = 1;
                }
               

            }
            // Example: right, left, up and down in any order each raise iArrow once to reach 4.
            // Setting iArrow to 5 stops this block from running again during Button1's two-second
            // wait, before MoveCheck is cleared.
            if (iArrow == 4 && MoveCheck==true)
            {
                // Set before Button1 starts, so the first stun is read as the punch stage.
                CurrentButtonName = "P1Button3";
                StartCoroutine("Button1");
                CurrentJoyStickName = " ";
                CancelInvoke();
                for (int i = 12; i < 16; i++)
                {
                    CFinputButtons.GetComponent<TouchController>().touchZones[i].Disable();
                    CFinputButtons.GetComponent<TouchController>().touchZones[i].DisableGUI();                   
                }
                Debug.Log("CancelInvek..........................");
                iArrow = 5;
            }
            // The gauge must equal maxGaugePoints exactly; Button5 left it at half. Clearing
            // CurrentButtonName right after stops Button6 from restarting on the next frame.
            if (UFE.config.player1Character.currentGaugePoints == UFE.config.player1Character.maxGaugePoints && CurrentButtonName == "combo")
            {

                for (int i = 0; i < 4; i++)
                {
                    CFinputButtons.GetComponent<TouchController>().touchZones[i].Disable();
                    CFinputButtons.GetComponent<TouchController>().touchZones[i].DisableGUI();

                }
                StartCoroutine("Button6");
                CurrentButtonName = " ";
            }
        }
    }
    /// <summary>
    /// After two seconds it switches to the punch lesson by enabling zone 0 and blinking it, and it
    /// ends the joystick lesson by clearing MoveCheck.
    /// </summary>
    public IEnumerator Button1()
    {
        DefaultBattleGUI.Share.TutorialMsg.text = "Great....";
        yield return new WaitForSeconds(2f);
        DefaultBattleGUI.Share.TutorialMsg.text = "Now Press Button and Punch the Opponent ";
        GlobalNumer = 0;
        InvokeRepeating("BttonBlink", 0f, 0.6f);
      
        CFinputButtons.GetComponent<TouchController>().touchZones[0].Enable();
        CFinputButtons.GetComponent<TouchController>().touchZones[0].EnableGUI();

        MoveCheck = false;
    }
    /// <summary>
    /// Button2, Button3, Button4 and Fire follow the same pattern. Each stops blinking, disables
    /// the zone just used, plays the points animation with the arrow for four seconds, then enables
    /// the next zone, clears HitConferm, blinks it and names the next stage. Stuns during the
    /// four-second wait are ignored because HitConferm is still set.
    /// </summary>
    public IEnumerator Button2()
    {
        DefaultBattleGUI.Share.TutorialMsg.text = "Great! You did a damage to the Opponent";
        CancelInvoke();
        PointsAnim.SetBool("PointsAnim", true);
       
        CFinputButtons.GetComponent<TouchController>().touchZones[0].Disable();
        CFinputButtons.GetComponent<TouchController>().touchZones[0].DisableGUI();
        DefaultBattleGUI.Share.PointsArrow.gameObject.SetActive(true);
        yield return new WaitForSeconds(4f);
        PointsAnim.SetBool("PointsAnim", false);
        CFinputButtons.GetComponent<TouchController>().touchZones[1].Enable();
        CFinputButtons.GetComponent<TouchController>().touchZones[1].EnableGUI();
        DefaultBattleGUI.Share.PointsArrow.gameObject.SetActive(false);
       
        HitConferm = false;
        DefaultBattleGUI.Share.TutorialMsg.text = "Now Press Button to Kick";
        CancelInvoke();
        GlobalNumer = 1;
        InvokeRepeating("BttonBlink", 0f, 0.6f);
        CurrentButtonName = "P1Button4";

    }
    public IEnumerator Button3()
    {
        DefaultBattleGUI.Share.TutorialMsg.text = "Great! You did a damage to the Opponent";
        CancelInvoke();
        PointsAnim.SetBool("PointsAnim", true);
        DefaultBattleGUI.Share.PointsArrow.gameObject.SetActive(true);
        CFinputButtons.GetComponent<TouchController>().touchZones[1].Disable();
        CFinputButtons.GetComponent<TouchController>().touchZones[1].DisableGUI();
        yield return new WaitForSeconds(4f);
        PointsAnim.SetBool("PointsAnim", false);
        CFinputButtons.GetComponent<TouchController>().touchZones[2].Enable();
        CFinputButtons.GetComponent<TouchController>().touchZones[2].EnableGUI();
        DefaultBattleGUI.Share.PointsArrow.gameObject.SetActive(false);
       
        HitConferm = false;
        DefaultBattleGUI.Share.TutorialMsg.text = "Now Press Button to Straight Punch";
        CancelInvoke();
        GlobalNumer = 2;
        InvokeRepeating("BttonBlink", 0f, 0.6f);
        // Primes the gauge to a quarter: with a max of 100 this gives 25.
        UFE.config.player1Character.currentGaugePoints = UFE.config.player1Character.maxGaugePoints / 4;
        CurrentButtonName = "P1Button1";
    }
    public IEnumerator Button4()
    {
        DefaultBattleGUI.Share.TutorialMsg.text = "Great! You did a damage to the Opponent";
        CancelInvoke();
        PointsAnim.SetBool("PointsAnim", true);
       
        CFinputButtons.GetComponent<TouchController>().touchZones[2].Disable();
        CFinputButtons.GetComponent<TouchController>().touchZones[2].DisableGUI();
        DefaultBattleGUI.Share.PointsArrow.gameObject.SetActive(true);
        yield return new WaitForSeconds(4f);
        PointsAnim.SetBool("PointsAnim", false);
        CFinputButtons.GetComponent<TouchController>().touchZones[3].Enable();
        CFinputButtons.GetComponent<TouchController>().touchZones[3].EnableGUI();
        DefaultBattleGUI.Share.PointsArrow.gameObject.SetActive(false);
      
        HitConferm = false;
        DefaultBattleGUI.Share.TutorialMsg.text = "Now Press the Button to Overhead Kick the Opponent";
        CancelInvoke();
        GlobalNumer = 3;
        InvokeRepeating("BttonBlink", 0f, 0.6f);
        // isTutorial is also set in Fire and Button5, and PlayerSwitch clears it.
        GameConstants.isTutorial = true;
        CurrentButtonName = "P1Button6";
    }
    public IEnumerator Fire()
    {
        GameConstants.isTutorial = true;
        DefaultBattleGUI.Share.TutorialMsg.text = "Great! You did a damage to the Opponent";        
        CancelInvoke();
        PointsAnim.SetBool("PointsAnim", true);
        CFinputButtons.GetComponent<TouchController>().touchZones[3].Disable();
        CFinputButtons.GetComponent<TouchController>().touchZones[3].DisableGUI();
        DefaultBattleGUI.Share.PointsArrow.gameObject.SetActive(true);
        yield return new WaitForSeconds(4f);
        DefaultBattleGUI.Share.TutorialMsg.text = "Now Fire the Opponent";
        PointsAnim.SetBool("PointsAnim", false);
        CancelInvoke();
        CFinputButtons.GetComponent<TouchController>().touchZones[11].Enable();
        CFinputButtons.GetComponent<TouchController>().touchZones[11].EnableGUI();
        DefaultBattleGUI.Share.PointsArrow.gameObject.SetActive(false);
        HitConferm = false;
        // Sets the gauge to half: with a max of 100 this gives 50.
        UFE.config.player1Character.currentGaugePoints = UFE.config.player1Character.maxGaugePoints / 2;
        CurrentButtonName = "Fire1";
        // Zone 11 is the one blinked for this stage.
        GlobalNumer = 11;
        InvokeRepeating("BttonBlink", 0f, 0.6f);

    }
    /// <summary>
    /// Ends the guided single attacks. It disables zones 11 and 3, waits four seconds, resets the
    /// gauge to half and enables zones 0 to 3 and 11 together. It then names the stage combo, which
    /// Update advances only when the gauge is full. No blink loop is started here.
    /// </summary>
    public IEnumerator Button5()
    {
        DefaultBattleGUI.Share.TutorialMsg.text = "Great! You did a damage to the Opponent";
        CancelInvoke();
        GameConstants.isTutorial = true;
        CFinputButtons.GetComponent<TouchController>().touchZones[11].Disable();
        CFinputButtons.GetComponent<TouchController>().touchZones[11].DisableGUI();
        PointsAnim.SetBool("PointsAnim", true);
        CFinputButtons.GetComponent<TouchController>().touchZones[3].Disable();
        CFinputButtons.GetComponent<TouchController>().touchZones[3].DisableGUI();
        DefaultBattleGUI.Share.PointsArrow.gameObject.SetActive(true);
        yield return new WaitForSeconds(4f);
        PointsAnim.SetBool("PointsAnim", false);
        DefaultBattleGUI.Share.PointsArrow.gameObject.SetActive(false);
      
        HitConferm = false;
        UFE.config.player1Character.currentGaugePoints = UFE.config.player1Character.maxGaugePoints / 2;
        CancelInvoke();
        for (int i = 0; i < 4; i++)
        {
            CFinputButtons.GetComponent<TouchController>().touchZones[i].Enable();
            CFinputButtons.GetComponent<TouchController>().touchZones[i].EnableGUI();
        }
        DefaultBattleGUI.Share.TutorialMsg.text = "Now Attack the Opponent Until Your Stamina Is Full ";
        CFinputButtons.GetComponent<TouchController>().touchZones[11].Enable();
        CFinputButtons.GetComponent<TouchController>().touchZones[11].EnableGUI();
        CurrentButtonName = "combo";
    }

    /// <summary>
    /// Blinks the zone chosen by ComboManager.Share.randomenumber, then arms combo1 after two
    /// seconds. A stun during that wait matches no branch, because CurrentButtonName is blank.
    /// </summary>
    public IEnumerator Button6()
    {
        CancelInvoke();
        GlobalNumer = ComboManager.Share.randomenumber;
        InvokeRepeating("BttonBlink", 0f, 0.6f);
        yield return new WaitForSeconds(2f);
        DefaultBattleGUI.Share.TutorialMsg.text = "Now Press Button and Perform Combo";
        CurrentButtonName = "combo1";
    }
    /// <summary>
    /// Disables the combo zone and then runs a timed message sequence. The waits of 3, 3, 4, 3, 4,
    /// 2, 2 and 3 seconds add up to 24 seconds before zone 12 is enabled and PlayerSwitch starts.
    /// </summary>
    public IEnumerator Button7()
    {
        CancelInvoke();
        // Reads randomenumber again, so it expects the value Button6 blinked.
        CFinputButtons.GetComponent<TouchController>().touchZones[ComboManager.Share.randomenumber].Disable();
        CFinputButtons.GetComponent<TouchController>().touchZones[ComboManager.Share.randomenumber].DisableGUI();
        yield return new WaitForSeconds(3f);
        DefaultBattleGUI.Share.TutorialMsg.text = "Great! you did perform a combo!";
        CancelInvoke();
        PointsAnim.SetBool("PointsAnim", true);
        yield return new WaitForSeconds(3f);
        PointsAnim.SetBool("PointsAnim", false);
        // PlayerSwitch sets this back to false two seconds after it starts.
        GaugeImage.SetBool("ColorChangeGauge", true);
        UFE.config.player1Character.currentGaugePoints = UFE.config.player1Character.maxGaugePoints / 2;
        DefaultBattleGUI.Share.PointsArrow.gameObject.SetActive(false);
        DefaultBattleGUI.Share.StaminaArrow.gameObject.SetActive(true);
          DefaultBattleGUI.Share.TutorialMsg.text = "Use Stamina Very Carefully ";
        yield return new WaitForSeconds(4f);
        DefaultBattleGUI.Share.TutorialMsg.text = "You Can't Perform Combo Without Stamina ";
        yield return new WaitForSeconds(3f);
        Debug.Log("................... after combo current button switch ");
        DefaultBattleGUI.Share.StaminaArrow.gameObject.SetActive(false);
        DefaultBattleGUI.Share.TutorialMsg.text = "Your training has Completed";
        yield return new WaitForSeconds(4f);
        DefaultBattleGUI.Share.TutorialMsg.text = "Get ready for the fight!";
        yield return new WaitForSeconds(2f);
        DefaultBattleGUI.Share.TutorialMsg.text = "Good Luck  ";
        yield return new WaitForSeconds(2f);
        DefaultBattleGUI.Share.TutorialMsg.text = "U Can Switch The Player By Taping On Waiting Player's Image ";
        GameConstants.CheckTheSwitchButtonForTutorial = false;
        yield return new WaitForSeconds(3f);
        CFinputButtons.GetComponent<TouchController>().touchZones[12].Enable();
        CFinputButtons.GetComponent<TouchController>().touchZones[12].EnableGUI();
        StartCoroutine("PlayerSwitch");        
        HitConferm = false;
        CurrentButtonName = "SwitchPlayer";
        yield return new WaitForSeconds(3f);

    }
    /// <summary>
    /// Shows the switch arrow, reveals the waiting player and enables zone 12. After three seconds
    /// it restores zones 0 to 3, gives player 2 back to the CPU, resumes the timer, clears the
    /// message and deactivates this object, which stops Update.
    /// </summary>
    public IEnumerator PlayerSwitch()
    {
        DefaultBattleGUI.Share.SwitchPlayerArrow.gameObject.SetActive(true);
        ComboManager.Share.SwitchPlayerAvatarGlow.gameObject.SetActive(false);
        ComboManager.Share.WaitingPlayerHide.gameObject.SetActive(false);
        CFinputButtons.GetComponent<TouchController>().touchZones[12].Enable();
        CFinputButtons.GetComponent<TouchController>().touchZones[12].EnableGUI();
        Debug.Log("switch player tutrial manager");
        yield return new WaitForSeconds(2f);
        GaugeImage.SetBool("ColorChangeGauge", false);
        yield return new WaitForSeconds(1f);
        GameConstants.isTutorial = false;
        for (int i = 0; i < 4; i++)
        {
            CFinputButtons.GetComponent<TouchController>().touchZones[i].Enable();
            CFinputButtons.GetComponent<TouchController>().touchZones[i].EnableGUI();
        }
        UFE.SetCPU(2, true);       
        UFE.PlayTimer();
        DefaultBattleGUI.Share.TutorialMsg.text = " " ;
        this.gameObject.SetActive(false);
        StaminaMsgBg.SetActive(false);
    }
   /// <summary>
   /// Returns true as soon as any of the first four flags is 1 and false if none is, so it reports
   /// whether at least one direction was pressed, not all four.
   /// </summary>
   public bool CheckArrow()
    {
        for (int i = 0; i < 4; i++)
        {
            if (CheckArrowNumber[i] == 1)
            {
                return true;
            }
            else
            {
                continue;
            }
        }
        return false;
    }

    /// <summary>
    /// The four arrow blink methods flash only while their zone is enabled. Once a direction is
    /// pressed and its zone disabled, the repeating call turns into a no-op and needs no cancel of
    /// its own.
    /// </summary>
    public void BlinkForwordA()
    {
        if (CFinputButtons.GetComponent<TouchController>().touchZones[13].Enabled())
        {
            CFinputButtons.GetComponent<TouchController>().touchZones[13].DisableGUI();
            StartCoroutine(Cancelblink(13));
        }
    }
    public void BlinkDownA()
    {
        if (CFinputButtons.GetComponent<TouchController>().touchZones[14].Enabled())
        {
            CFinputButtons.GetComponent<TouchController>().touchZones[14].DisableGUI();
            StartCoroutine(Cancelblink(14));
        }
    }
    public void BlinkBackwardA()
    {
        if (CFinputButtons.GetComponent<TouchController>().touchZones[15].Enabled())
        {
            CFinputButtons.GetComponent<TouchController>().touchZones[15].DisableGUI();
            StartCoroutine(Cancelblink(15));
        }
    }
    public void BlinkUpA()
    {
        if (CFinputButtons.GetComponent<TouchController>().touchZones[16].Enabled())
        {
            CFinputButtons.GetComponent<TouchController>().touchZones[16].DisableGUI();
            StartCoroutine(Cancelblink(16));
        }
    }

    /// <summary>
    /// Reads GlobalNumer on every tick, so changing it moves a running blink loop to another zone.
    /// </summary>
    public void BttonBlink()
    {
        int i = GlobalNumer;
        Debug.Log("....................+ButtonBlimk");
        CFinputButtons.GetComponent<TouchController>().touchZones[i].DisableGUI();
        StartCoroutine(Cancelblink(i));
    }
    /// <summary>
    /// The 0.3 second delay is half of the 0.6 second repeat period used by every blink loop.
    /// </summary>
    public IEnumerator Cancelblink(int number)
    {
        yield return new WaitForSeconds(0.3f);
        CFinputButtons.GetComponent<TouchController>().touchZones[number].EnableGUI();
    }
    /// <summary>
    /// Does the same as BttonBlink through its own restore coroutine, without the log line.
    /// </summary>
    public void Btton2Blink()
    {
        int i = GlobalNumer;
        CFinputButtons.GetComponent<TouchController>().touchZones[i].DisableGUI();
        StartCoroutine(Cancelblink2(i));
    }
    public IEnumerator Cancelblink2(int number)
    {
        yield return new WaitForSeconds(0.3f);
        CFinputButtons.GetComponent<TouchController>().touchZones[number].EnableGUI();
    }
}
