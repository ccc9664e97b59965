/*
 * A pooled guest or robber that walks back and forth across a wave, can be caught by the player,
 * and then returns itself to MainGame's pools. SetGuest fills it from a random HotelGuest or
 * Robber and starts it running. Update then moves it along local x between -2 and 2, driven by
 * three flags. Reaching an edge either turns it around or ends it. The cleanup paths (EndRunAway,
 * EndRunEndGame, FinishWave, DisableGuest) deactivate it, remove it from its Wave, and put it back
 * in availableGuestsWave under the pool parent. When the wave has no guests or robbers left, they
 * also hand the wave and its floor back to MainGame, so wave must be set before SetGuest.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class GuestWave : MonoBehaviour
{
    /// <summary>
    /// Cached in Initialize and used by Update and by the pooling code in place of repeated
    /// transform lookups.
    /// </summary>
    private Transform _transform;
    public int reputation = 1;
    public bool caught = false;
    public string nameIdentifier;
    public string type; // HotelGuest | Robber

    /// <summary>
    /// Update translates by Time.deltaTime times this, giving one local unit per second in the
    /// current facing.
    /// </summary>
    private Vector3 moveDirection = Vector3.right;

    private tk2dSprite sprite;
    private tk2dSpriteAnimator animator;
    private tk2dTextMesh textCoins;

    private TweenPosition earnCoinsTweenPosition;

    #region running on wave variables
    /// <summary>
    /// Update checks running, then runAway, then runEndGame, so only the first true flag drives
    /// movement in a frame.
    /// </summary>
    private bool running = false;
    private bool runAway = false;
    private bool runEndGame = false;
    public Wave wave;
    #endregion

    /// <summary>
    /// Setup happens on the first SetGuest rather than in Start, so a pooled object can be
    /// configured before it is ever activated.
    /// </summary>
    private bool initialized = false;

    /// <summary>
    /// Counts edge hits since SetGuest; on the third hit the guest leaves the wave through
    /// FinishWave instead of turning.
    /// </summary>
    private int qtyRun = 0;

    void Start()
    {
        print("START");
    }

    private void Initialize()
    { 
        _transform = transform;
        sprite = GetComponent<tk2dSprite>();
        animator = GetComponent <tk2dSpriteAnimator>();
        // Needs a child "Earn Coins" with a TweenPosition, which in turn has a child "Text" with a
        // tk2dTextMesh; if either is missing, the chained GetComponent throws.
        earnCoinsTweenPosition = transform.FindChild("Earn Coins").GetComponent<TweenPosition>();
        textCoins = earnCoinsTweenPosition.transform.FindChild("Text").GetComponent<tk2dTextMesh>();
        initialized = true;
        print("INITT");
    }

    public void SetGuest(string type, string tag)
    {
        // Incremented once per setup; FinishWave and EndRunAway compare it to zero to decide
        // whether to start the level change.
        MainGame.Instance.qytWaveGuests++;
        
        if (!initialized)
        {
            Initialize();
        }

        // The object is reused from the pool, so the edge count, alpha and caught state are reset
        // here; alpha must return to 1 because a caught robber is faded to 0.
        qtyRun = 0;

        sprite.color = new Color(1, 1, 1, 1);

        caught = false;

        this.type = type;
        this.tag = tag;

        // For any other type string, nameIdentifier and reputation keep the values from the
        // previous use.
        if (type == "HotelGuest")
        {
            HotelGuest hotelGuest = MainGame.Instance.GetRandomHotelGuest();
            nameIdentifier = hotelGuest.NameIdentifier;
            reputation = hotelGuest.Reputation;
        }
        else if (type == "Robber")
        {
            Robber robber = MainGame.Instance.GetRandomRobber();
            nameIdentifier = robber.NameIdentifier;
            reputation = robber.Reputation;
        }

        // Clip names are built from nameIdentifier, so each guest needs a "<name>_Walk" clip and a
        // "<name>_Caught" sprite.
        animator.Play(nameIdentifier + "_Walk");

        collider.enabled = true;

        runAway = false;
        runEndGame = false;
        running = true;

        gameObject.SetActive(true);
    }

    public void Catch()
    { 
        // Makes repeated catches a no-op until SetGuest clears caught.
        if (!caught)
        {
            caught = true;
            collider.enabled = false;
            running = false;

            if (type == "Robber")
            {
                animator.Stop();
                
                sprite.SetSprite(nameIdentifier + "_Caught");

                // Shows whatever CatchRight returns for this reputation as the floating coin text.
                AnimateTextCoins(GameManager.Instance.CatchRight(reputation));
                
                // The 1.5 s fade matches the wait in RemoveGuest, so the robber is deactivated
                // just as it becomes fully transparent.
                HOTween.To(sprite, 1.5f, new TweenParms().Prop("color", new Color(1, 1, 1, 0)));

                // The robber is removed before the count check, so catching the last robber drops
                // qtyRobber to 0 and triggers Thanks.
                wave.RemoveRobber(this);

                if (wave.qtyRobber <= 0)
                {
                    Debug.Log("Acabou os ladraum!");
                    wave.Thanks();
                }

                if (nameIdentifier == "Cruella")
                {
                    AchievementManager.Instance.AddProgressToAchievement("dalmatians", 1);
                }

                StartCoroutine(RemoveGuest());
            }
            else if (type == "HotelGuest") //Catch the good hated guest
            {
                // Catching a hotel guest is the penalty branch: it ends the wave, hides the
                // bonus-round sprite, and plays the error sound and vibration.
                GuiManager.Instance.borderWarnings.PlayAnimation();

                sprite.SetSprite(nameIdentifier + "_Caught");
                animator.Stop();
                
                // Running is already false, so after RunAway's delay Update switches to the
                // runAway branch and walks the guest off in its current direction.
                StartCoroutine(RunAway());

                MainGame.Instance.FinishWave();

                //Desativar bonus round
                GuiManager.Instance.spriteBonusRound.SetActive(false);

                SoundManager.StopSFX();
                SoundManager.PlaySFX("Error", false, 0f, GameManager.Instance.sound, float.MaxValue);
                if (GameManager.Instance.vibrate)
                    Handheld.Vibrate();


            }
        }
    }

    /// <summary>
    /// Pooling path for caught robbers only; the wave removal already happened in Catch, and the
    /// collider is re-enabled for the next use.
    /// </summary>
    public IEnumerator RemoveGuest()
    {
        yield return new WaitForSeconds(1.5f);
        gameObject.SetActive(false);
        collider.enabled = true;
        MainGame.Instance.availableGuestsWave.Add(this);
        _transform.parent = MainGame.Instance.poolAvailableGuestWave;
    }

    public void AnimateTextCoins(int coins)
    {
        SoundManager.PlaySFX("Coin", false, 0f, GameManager.Instance.sound, float.MaxValue);

        textCoins.text = coins.ToString();
        // Reset before Play restarts the tween from its start each time coins are shown.
        earnCoinsTweenPosition.Reset();
        earnCoinsTweenPosition.Play();
        earnCoinsTweenPosition.gameObject.SetActive(true);
    }

    /// <summary>
    /// The saved guest stops bouncing and walks off; EndRunAway pools it at the next edge.
    /// </summary>
    public void Thanks()
    {
        //Save the Guest
        collider.enabled = false;
        running = false;
        runAway = true;
        AnimateTextCoins(GameManager.Instance.HotelGuestSaved(reputation));
    }

    /* PANIC ATTACK */
    public void GoAway()
    {
        collider.enabled = false;
        running = false;
        runAway = true;
    }

    #region running on wave
    void Update()
    {
        if (running)
        {
            // Bounce: at x ≤ -2, MoveRight snaps x to -2 and faces right. The Translate later in
            // the same frame moves it back inside, so each edge counts once.
            if (_transform.localPosition.x <= -2)
            {
                MoveRight();
            }
            else if (_transform.localPosition.x >= 2)
            {
                MoveLeft();
            }

            _transform.Translate(Time.deltaTime * moveDirection);
        }
        else if (runAway)
        {
            // Unlike the running branch, the first edge reached ends the walk; a guest already at
            // or beyond ±2 is pooled on the next frame.
            if (_transform.localPosition.x <= -2 || _transform.localPosition.x >= 2)
            {
                EndRunAway();
            }
            _transform.Translate(Time.deltaTime * moveDirection);
        }
        else if (runEndGame)
        {
            if (_transform.localPosition.x <= -2 || _transform.localPosition.x >= 2)
            {
                EndRunEndGame();
            }
            _transform.Translate(Time.deltaTime * moveDirection);
        }
    }

    private IEnumerator RunAway()
    {
        // Holds the caught sprite for two seconds before the guest walks away.
        yield return new WaitForSeconds(2.0f);
        animator.Play(nameIdentifier + "_Walk");
        runAway = true;
    }

    public void RunAwayEndWave()
    {
        collider.enabled = false;
        running = false;
        runEndGame = false;
        runAway = true;
    }

    private void EndRunAway()
    {
        gameObject.SetActive(false);
        if (type == "HotelGuest")
        {
            wave.RemoveHotelGuest(this);
        }
        else
        {
            wave.RemoveRobber(this);
        }
        runAway = false;
        MainGame.Instance.availableGuestsWave.Add(this);
        _transform.parent = MainGame.Instance.poolAvailableGuestWave;
        Debug.Log("END RUN AWAY, QTY DE ROBBER E GUEST:" + wave.qtyHotelGuest + " - " + wave.qtyRobber);
        // Only the last guest out of a wave returns the wave object and its floor to MainGame's
        // free lists.
        if (wave.qtyHotelGuest <= 0 && wave.qtyRobber <= 0)
        {
            MainGame.Instance.availableWaves.Add(wave.gameObject);
            MainGame.Instance.usingWaves.Remove(wave.gameObject);
            MainGame.Instance.availableFloorWave.Add(wave.GetComponent<Wave>().floor);
            Debug.Log("QTY WAVE GUESTS:" + MainGame.Instance.qytWaveGuests);
            if (MainGame.Instance.qytWaveGuests == 0)
            { 
                // Stopping first keeps two AnimateChangeLevel coroutines from running at once when
                // several waves empty.
                GuiManager.Instance.StopCoroutine("AnimateChangeLevel");
                GuiManager.Instance.StartCoroutine("AnimateChangeLevel");
                MainGame.Instance.FadeInGuards();
            }
        }
    }

    /* End game */
    public void RunEndGame()
    {
        animator.Play(nameIdentifier + "_Walk");
        running = false;
        runAway = false;
        runEndGame = true;
    }

    /// <summary>
    /// Immediate removal with no walk-off and no level-change check.
    /// </summary>
    public void DisableGuest()
    {
        running = false;
        runAway = false;
        runEndGame = false;
        gameObject.SetActive(false);
        if (type == "HotelGuest")
        {
            wave.RemoveHotelGuest(this);
        }
        else
        {
            wave.RemoveRobber(this);
        }
        MainGame.Instance.availableGuestsWave.Add(this);
        _transform.parent = MainGame.Instance.poolAvailableGuestWave;

        if (wave.qtyHotelGuest <= 0 && wave.qtyRobber <= 0)
        {
            MainGame.Instance.availableWaves.Add(wave.gameObject);
            MainGame.Instance.usingWaves.Remove(wave.gameObject);
            MainGame.Instance.availableFloorWave.Add(wave.GetComponent<Wave>().floor);
        }
    }

    /// <summary>
    /// Same cleanup as EndRunAway but never starts the level change.
    /// </summary>
    private void EndRunEndGame()
    {
        gameObject.SetActive(false);
        if (type == "HotelGuest")
        {
            wave.RemoveHotelGuest(this);
        }
        else
        {
            wave.RemoveRobber(this);
        }
        MainGame.Instance.availableGuestsWave.Add(this);
        _transform.parent = MainGame.Instance.poolAvailableGuestWave;
        runEndGame = false;
        if (wave.qtyHotelGuest <= 0 && wave.qtyRobber <= 0)
        {
            MainGame.Instance.availableWaves.Add(wave.gameObject);
            MainGame.Instance.usingWaves.Remove(wave.gameObject);
            MainGame.Instance.availableFloorWave.Add(wave.GetComponent<Wave>().floor);
        }
    }

    /// <summary>
    /// Reached from MoveRight or MoveLeft after the third edge hit; the caller clears running
    /// afterwards.
    /// </summary>
    private void FinishWave()
    {
        gameObject.SetActive(false);
        if (type == "HotelGuest")
        {
            wave.RemoveHotelGuest(this);
        }
        else
        {
            wave.RemoveRobber(this);
        }
        MainGame.Instance.availableGuestsWave.Add(this);
        _transform.parent = MainGame.Instance.poolAvailableGuestWave;
        if (wave.qtyHotelGuest <= 0 && wave.qtyRobber <= 0)
        {
            MainGame.Instance.availableWaves.Add(wave.gameObject);
            MainGame.Instance.usingWaves.Remove(wave.gameObject);
            MainGame.Instance.availableFloorWave.Add(wave.GetComponent<Wave>().floor);
            if (MainGame.Instance.qytWaveGuests == 0)
            {
                GuiManager.Instance.StopCoroutine("AnimateChangeLevel");
                GuiManager.Instance.StartCoroutine("AnimateChangeLevel");
                MainGame.Instance.FadeInGuards();
            }
        }
    }

    /// <summary>
    /// Trace: after SetGuest qtyRun is 0, so the edge hits give 1, 2 and 3, and the third one pools
    /// the guest. During endGame the guest switches to runEndGame without turning, so at the same
    /// edge EndRunEndGame fires on the next frame.
    /// </summary>
    private void MoveRight()
    {
        qtyRun++;
        if (qtyRun >= 3)
        {
            if (running)
            {
                FinishWave();
                running = false;
            }
        }
        else if (!MainGame.Instance.endGame)
        {
            // An x scale of -1 mirrors the sprite so it faces right, the direction it now moves.
            sprite.scale = new Vector3(-1, 1, 1);
            moveDirection = Vector3.right;
            _transform.localPosition = new Vector3(-2, _transform.localPosition.y, _transform.localPosition.z);
        }
        else
        {
            running = false;
            runAway = false;
            runEndGame = true;
        }
    }

    private void MoveLeft()
    {
        qtyRun++;
        if (qtyRun >= 3)
        {
            if (running)
            {
                FinishWave();
                running = false;
            }
        }
        else if (!MainGame.Instance.endGame)
        {
            // A scale of 1 restores the sprite's default facing for leftward movement.
            sprite.scale = new Vector3(1, 1, 1);
            moveDirection = Vector3.left;
            _transform.localPosition = new Vector3(2, _transform.localPosition.y, _transform.localPosition.z);
        }
        else
        {
            running = false;
            runAway = false;
            runEndGame = true;
        }
    }
    #endregion
}
