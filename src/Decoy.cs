/*
 * Runs a timed lure that spawns cats around the player. CreateLure spends a stored lure unless it
 * is restoring one, places the lure object, and starts lureTimer and the Lure coroutine, which
 * calls LureKitten at set ticks and finally EndLure. Resume reconciles the button and timer when
 * play resumes, and EndLure or PauseLure save the lured-cat count for a later restore.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;

public class Decoy : MonoBehaviour {


    private static Decoy _instance;

    public AnimatedPlayer player;
    public float lureOfset = 0.0f;
    public float offset = 10;
    /// <summary>
    /// Ticks elapsed, seeded from lureTimer.GetTime and compared with the configured lifetime.
    /// </summary>
    private long lureTimePassed = 0;
    /// <summary>
    /// Random spawns in this lure, capped at three and saved to StaticData.luredCatsCount on end or
    /// pause.
    /// </summary>
    private int currLuredCatsCount = 0;
    /// <summary>
    /// Centre of the spawn square, set only when a lure is created.
    /// </summary>
    private Vector3 currPlayerPos;
    public Action OnLureExpired;



    // NEW LURE
    [SerializeField]
    private BaseTimer lureTimer;
    [SerializeField]
    private CounterButton lureButton;

    void Awake() {
        if (_instance == null) {
            _instance = this;
        } else {
            Destroy(this.gameObject);
        }
    }

    public static Decoy GetInstance() {
        return _instance;
    }

    void Stop() {
        StopAllCoroutines();
        lureTimePassed = 0;
    }

    /// <summary>
    /// Must precede Resume and CreateLure, which use both objects.
    /// </summary>
    public void Init(BaseTimer lureTimer, CounterButton lureButton) {
        this.lureTimer = lureTimer;
        this.lureButton = lureButton;
        if (StaticData.tutorial) {
            lureTimer.Create(_define.lureLifeTimeForTutorial, null);
        } else {
            lureTimer.Create(_define.lureLifeTime);
        }
    }

    public void Resume() {
        // A timer left running has either expired meanwhile, so the button returns with the stored
        // count, or is still live, so the lure is rebuilt with standed set and no lure spent.
        if (lureTimer != null && lureTimer.WasRunning()) {
            if (lureTimer.IsExpiredWhenOffline()) {
                Debug.Log("Stop in Lure resume");
                lureTimer.Stop();
                lureButton.TurnOn();
                lureButton.UpdateCounter(Base64Xor.Decode(Player.Instance.GetInfo().lureCount));
            } else {
                lureButton.TurnOff();
                lureTimer.Run();
                GetInstance().CreateLure(true);
            }
        } else {
            lureButton.TurnOn();
            lureButton.UpdateCounter(Base64Xor.Decode(Player.Instance.GetInfo().lureCount));
            if (GameObject.FindGameObjectWithTag("Lure") != null) {
                lureButton.TurnOff();
            }
        }
    }

    /// <summary>
    /// standed marks restoring a running lure: nothing is spent and the saved lured count returns,
    /// whereas a fresh lure spends one and resets the count; the tutorial spends none.
    /// </summary>
    public void CreateLure(bool standed) {
        Analytics.LogEvent(_define.lureWasActivated);
        int _count = Convert.ToInt32(Base64Xor.Decode(Player.Instance.GetInfo().lureCount));
        if (StaticData.tutorial) {
            player = World.GetInstance().GetPlayer();
            currLuredCatsCount = 0;
        } else if (_count > 0 || standed) {
            player = World.GetInstance().GetPlayer();
            if (!standed) {
                currLuredCatsCount = 0;
                _count--;
                if (_count < 0) _count = 0;
                CustomeAnalitics.FishUsed();
            } else {
                currLuredCatsCount = StaticData.luredCatsCount;
            }
            Player.Instance.GetInfo().lureCount = Base64Xor.Encode(_count.ToString());
        }

        GameObject playerObject = GameObject.Find("Player");
        Vector3 position;
        Vector2 target;

        // The target's second coordinate is z minus lureOfset outside the tutorial and fixed at
        // -120 inside it.
        if (!StaticData.tutorial) {
            position = player.GetTransform().position;
            target = new Vector2(position.x, position.z - lureOfset);
        } else {
            position = playerObject.transform.position;
            target = new Vector2(position.x, (-120));
        }
           
        lureButton.TurnOff();
        lureTimer.Run();

        // An existing Lure-tagged object is reused; the timer and coroutine restart regardless.
        if (GameObject.FindGameObjectWithTag("Lure") == null) {
            if (!StaticData.tutorial) {
                ObjectGenerator.GetInstance().GenerateLure(World.GetInstance().GetCenterTile().GetInfo().TileTms, target);
            } else {
                ObjectGenerator.GetInstance().GenerateLure(Vector2.zero, target);
            }
        }
        Map.MapViewController.GetInstance().UpdatePlayerInfo();
        // Seeding from the timer lets a restored lure continue its schedule rather than restart at
        // tick zero.
        lureTimePassed = lureTimer.GetTime();
        Debug.Log("luretimeleft is " + lureTimePassed);
        if (!StaticData.tutorial) {
            currPlayerPos = player.GetTransform().position;
        } else {
            currPlayerPos = playerObject.transform.position;
        }

        StopAllCoroutines();
        StartCoroutine(Lure());
    }

    public bool IsNonEmpty() {
        Debug.Log("lures before decoding " + Base64Xor.Decode(Player.Instance.GetInfo().lureCount));
        Debug.Log("lures after decoding " + Convert.ToInt32(Base64Xor.Decode(Player.Instance.GetInfo().lureCount)));
        return Convert.ToInt32(Base64Xor.Decode(Player.Instance.GetInfo().lureCount)) > 0;
    }

    public bool IsLureActive() {
        return World.GetInstance().decoy != null;
    }

    /// <summary>
    /// Spawns at a random point within offset of currPlayerPos on x and z, 150 in the tutorial and
    /// 70 otherwise, so a player at x 10 gives x from -60 to 130. Guaranteed calls make a rare cat
    /// without counting it; random ones flip a coin and stop after three successes.
    /// </summary>
    void LureKitten(bool guarantee) {
        bool luringSuccess = false;
        if (StaticData.tutorial) {
            offset = 150;
        } else {
            offset = 70;
        }
        Vector2 loc = new Vector2(UnityEngine.Random.Range(currPlayerPos.x - offset, currPlayerPos.x + offset), UnityEngine.Random.Range(currPlayerPos.z - offset, currPlayerPos.z + offset));
        Rarity rarity;
        if (guarantee) {
            Debug.Log(currLuredCatsCount);
            if (currLuredCatsCount >= 0) {
                rarity = Rarity.RARE;
                ObjectGenerator.GetInstance().GenerateCatAtPos(rarity, loc);
            }
        } else {
            if (currLuredCatsCount < 3) {
                luringSuccess = UnityEngine.Random.Range(0, 2) == 0 ? true : false;
                if (luringSuccess) {
                    rarity = DefineExtendedRarity();
                    ObjectGenerator.GetInstance().GenerateCatAtPos(rarity, loc);
                    currLuredCatsCount++;
                }
            }
        }
    }

    void RemoveLure() {
        if (World.GetInstance().decoy != null) {
            if (Map.MapController.GetInstance() != null) {
                Map.MapController.GetInstance().CheckOutLureForCats();
            }
            Destroy(World.GetInstance().decoy);
        }
    }

    public void EndLure() {
        StopAllCoroutines();
        lureTimePassed = 0;
        // A later standed CreateLure restores this value; four or more is stored as zero.
        StaticData.luredCatsCount = currLuredCatsCount >= 4 ? 0 : currLuredCatsCount;
        RemoveLure();

        lureButton.TurnOn();
        lureButton.UpdateCounter(Base64Xor.Decode(Player.Instance.GetInfo().lureCount));
        if (OnLureExpired != null) OnLureExpired();
    }

    /// <summary>
    /// Like EndLure but leaves the button, counter and OnLureExpired untouched.
    /// </summary>
    public void PauseLure() {
        StopAllCoroutines();
        lureTimePassed = 0;
        StaticData.luredCatsCount = currLuredCatsCount >= 4 ? 0 : currLuredCatsCount;
        RemoveLure();
    }

    /// <summary>
    /// Draws 0..100: multiples of 30 give UNIQUE, other multiples of 20 (20, 40, 80, 100) give
    /// EPIC, the other 13 multiples of 5 give RARE, and the remaining 80 values give COMMON.
    /// </summary>
    Rarity DefineExtendedRarity() {
        int randomPosibility = UnityEngine.Random.Range(0, 101);
        if (randomPosibility % 30 == 0) {
            return Rarity.UNIQUE;
        } else if (randomPosibility % 20 == 0) {
            return Rarity.EPIC;
        } else if (randomPosibility % 5 == 0) {
            return Rarity.RARE;
        } else {
            return Rarity.COMMON;
        }
    }

    /// <summary>
    /// Each tick waits _define.timeStep. Tick 3 brings a guaranteed rare cat, each positive
    /// multiple of 15 a random try, and the tick five before the end another guaranteed cat; the
    /// checks run in that order, so with lifetime 65 tick 60 gets only the random try.
    /// </summary>
    IEnumerator Lure() {
        int _defaultTime = StaticData.tutorial ? _define.lureLifeTimeForTutorial : _define.lureLifeTime;
        while (true) {
            if (lureTimePassed >= _defaultTime) {
                Debug.Log("endlure");
                EndLure();
                break;
            } else {
                if (lureTimePassed == 3) {
                    LureKitten(true);
                } else {
                    if (lureTimePassed % 15 == 0 && lureTimePassed > 0) {
                        LureKitten(false);
                    } else {
                        if (_defaultTime - lureTimePassed == 5) {
                            LureKitten(true);
                        }
                    }
                }
            }
            lureTimePassed++;
            yield return new WaitForSeconds(_define.timeStep);
        }
    }
}
