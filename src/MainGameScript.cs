/*
 * Runs a timing game and the menu around it through a GAMESTATE machine in Update. GamePlayGO
 * spends a heart and sets PLAY_INIT, which shows the play objects for one frame before PLAYING. In
 * PLAYING, m_Player spins and each valid tap goes through HitCheck. Hits within m_HitRange of
 * m_HitPoint lower m_HitScore, and reaching zero levels up through ClearEffect and Init_2; a miss
 * goes through ShakeFunc and Init back to READY. Hearts, level and hit count live in
 * Single<Utill>.ins and are stored with GameSave. ShowTime refills hearts from NowTimeReturn's
 * seconds count.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using GPGSCloudSample;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainGameScript : MonoBehaviour
{
    public GameObject m_Player;
    public GameObject m_HitPoint;
    public Text m_ScoreText;
    public Text m_LevelText;
    public GameObject m_LockObject;
    public GameObject m_Canvas;
    public GameObject StopObject;
    public GameObject QuitObject;
    public GameObject PlayObject;
    public GameObject CheckPoint;
    public GameObject BackAniObj;
    public Transform HartBoxObj;
    public Text NowTimeShow;

    public Text LvText;

    public GameObject NoHartAlim;

    GameObject GameBgm;
    /// <summary>
    /// Half-width, in degrees, of the window around m_HitPoint's z angle that HitCheck counts as a
    /// hit.
    /// </summary>
    public float m_HitRange;
    /// <summary>
    /// Hits still needed to clear the level. It is set to m_Level at each level start and after a
    /// miss, and lowered by one per hit.
    /// </summary>
    int m_HitScore;
    GAMESTATE m_GameState;
    int m_SleepTime;
    AudioSource m_Sound;
    /// <summary>
    /// Index 0 holds the hit sound, 1 the miss sound and 2 the clear sound, as loaded in Awake.
    /// </summary>
    AudioClip[] m_EffectSound = new AudioClip[3];

    public Button AdVideo;
    /// <summary>
    /// Extra degrees per second per level. It also grows by 2 on each clear and each ReGame, so
    /// speed keeps rising within a session.
    /// </summary>
    public float m_Player_SpeedUp_Rate = 10f;
    /// <summary>
    /// Base spin in degrees per second. Frame speed is m_PlayerSpeed + m_Player_SpeedUp_Rate *
    /// m_Level, for example 50 + 10 * 3 = 80 at level 3 with the default rate.
    /// </summary>
    float m_PlayerSpeed= 50f;
    /// <summary>
    /// Spin direction, +1 or -1, flipped after every hit that does not clear the level.
    /// </summary>
    int m_RotDir = 1;
    int m_Level = 1;
    bool bPaused;

    public Button reSetAni;

    bool backAniT = true;

    public Camera MainCam;

    long _NowTime;
    public GameObject HartTimeBox;
    public Text HartTimeShow;

    /// <summary>
    /// Scaled Time.time at which the ad button is re-enabled; it is read only while NoPlaySetting
    /// is true.
    /// </summary>
    private float PlayAdVideo;
    private bool NoPlaySetting;

    void Awake()
    {
        bPaused = false;

        

        // Data Load
        try
        {
            // Must run first, because m_Level and the heart icons both come from the loaded data.
            // The try block keeps a load error from stopping the rest of Awake.
            Single<Utill>.ins.GameLoad();
            m_Level = Single<Utill>.ins.Level;
            // A level below 1 would start with no hits to make, so it is clamped.
            if (m_Level < 1)
                m_Level = 1;

            // Clearing first keeps OnClick_Video registered only once.
            AdVideo.onClick.RemoveAllListeners();
            AdVideo.onClick.AddListener(OnClick_Video);

            NoHartAlim.SetActive(false);
        }
        catch (Exception Ex)
        {
            print(Ex.Message);
        }


        if (Screen.width < 400)
        {
            
            transform.localScale = Vector3.one * 1.5f;
        }

        // Hides the play objects; Init then sets READY, resets the angles and starts the music
        // before the heart icons are drawn.
        GamePlayEnd();
        StopObject.SetActive(false);
        QuitObject.SetActive(false);
        Init();

        HartImageSetting();
        m_EffectSound[0] = Resources.Load<AudioClip>("Sound/Hit");
        m_EffectSound[1] = Resources.Load<AudioClip>("Sound/NonHit");
        m_EffectSound[2] = Resources.Load<AudioClip>("Sound/Clear");

        // PlaySound needs an AudioSource on this same GameObject.
        m_Sound = gameObject.GetComponent<AudioSource>();
        StartCoroutine("BackAni");

        Single<AnalyticsManager>.ins.LogEvent("메인게임"
            , "메인게임 진입"
            , "진입"
            , 0);
    }

    void OnDestroy()
    {
        Screen.sleepTimeout = m_SleepTime;

        // Copies the level back before saving, so a level reached in play survives leaving the
        // scene.
        Single<Utill>.ins.Level = m_Level;
        Single<Utill>.ins.GameSave();

    }

    // Update is called once per frame
    void Update ()
    {
        // Only PLAYING moves the player and reads taps. CLEAR and FAIL take no input and wait for
        // their coroutines to call Init_2 or Init.
        switch (m_GameState)
        {
            case GAMESTATE.GS_READY:
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    QuitGamePage();
                    return;
                }
                break;
            // One-frame step for starting, resuming or continuing a level: it reshows what
            // GamePlayEnd hid, then switches to PLAYING.
            case GAMESTATE.GS_PLAY_INIT:
                PlayObject.SetActive(true);
                CheckPoint.SetActive(true);

                m_GameState = GAMESTATE.GS_PLAYING;

                break;
            case GAMESTATE.GS_PLAYING:
                // Scaled by Time.deltaTime, so the spin halts while Time.timeScale is 0 on the
                // stop and quit pages.
                m_Player.transform.Rotate(0, 0, (m_PlayerSpeed + (m_Player_SpeedUp_Rate * m_Level)) * Time.deltaTime * m_RotDir);

                if (ClickBase_ClickCheck())
                {
                    HitCheck();
                }

                // 멈춤
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                     GameStopPage();
                }
                break;
            case GAMESTATE.GS_STOP:
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                     GameStopEndPage();
                }
                break;

            case GAMESTATE.GS_QUITGAME:
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                     QuitGameEndPage();
                }
                break;
        }

        // Runs in every state, so heart refill, the clock and the ad cooldown keep updating even
        // while stopped.
        ShowTime();
    }

    void FixedUpdate()
    {
    }

    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            bPaused = true;
            // Leaving the app mid-round opens the stop page, so the round is frozen on return.
            if (m_GameState == GAMESTATE.GS_PLAYING)
                GameStopPage();
        }
        else
        {
            bPaused = false;
        }
    }

    public void GameStopPage()
    {
        // Freezing time stops the spin. GamePlayEnd then hides the play objects until
        // GameStopEndPage goes back through PLAY_INIT.
        Time.timeScale = 0;
        StopObject.SetActive(true);

        m_GameState = GAMESTATE.GS_STOP;

        Single<AnalyticsManager>.ins.LogEvent("플레이"
          , "일시정지"
          , "플레이중 일시정지"
          , (int)m_GameState);
        GamePlayEnd();
    }

     public void GameStopEndPage()
    {
        // Unfreezes time; the angles and remaining hits stay as they were when the game stopped.
        Time.timeScale = 1;
        StopObject.SetActive(false);

        // 이어하기: 하트를 쓰지 않는다
        m_GameState = GAMESTATE.GS_PLAY_INIT;
    }

    void QuitGamePage()
    {
        Time.timeScale = 0;
        QuitObject.SetActive(true);


        // Logged before the state change, so the value sent is the state the page was opened from.
        Single<AnalyticsManager>.ins.LogEvent("종료"
           , "종료 팝업"
           , "종료 팝업"
           , (int)m_GameState);

        m_GameState = GAMESTATE.GS_QUITGAME;
    }


    public void QuitGameEndPage()
    {
        Single<AnalyticsManager>.ins.LogEvent("종료"
         , "종료 팝업"
         , "종료 취소"
         , (int)m_GameState);

        Time.timeScale = 1;
        QuitObject.SetActive(false);
        // Update opens the quit page only from READY, so closing it returns there.
        m_GameState = GAMESTATE.GS_READY;
    }
    
    public void OneClcik_EndGame()
    {
        Single<AnalyticsManager>.ins.LogEvent("종료"
          , "종료 팝업"
          , "어플 종료"
          , (int)m_GameState);
        Application.Quit();
    }

    public void OneClcik_Home()
    {
        // GameStopEndPage restores the time scale and sets PLAY_INIT. GamePlayEnd and the final
        // READY then cancel that resume, leaving the level and m_HitScore unchanged.
        GameStopEndPage();
        GamePlayEnd();

        Single<AnalyticsManager>.ins.LogEvent("플레이"
           , "일시정지"
           , "메뉴로 가기"
           , (int)m_GameState);

        m_GameState = GAMESTATE.GS_READY;
    }

    public void OneClcik_ReGame()
    {
        GameStopEndPage();

        // 다시하기는 하트를 쓴다
        m_GameState = GAMESTATE.GS_READY;
        // GamePlayGO sets PLAY_INIT only when it spends a heart. If the state is still READY, no
        // heart was left and the no-heart popup is already up.
        GamePlayGO();
        if (m_GameState == GAMESTATE.GS_READY)
            return;

        m_Player_SpeedUp_Rate += 2f;

        Single<AnalyticsManager>.ins.LogEvent("플레이"
         , "일시정지"
         , "다시하기"
         , (int)m_GameState);

        // Takes the clear path. ClearEffect ends in Init_2, which restarts the same level with
        // m_HitScore reset to m_Level and new music.
        m_GameState = GAMESTATE.GS_CLEAR;
        StartCoroutine("ClearEffect");
        Destroy(GameBgm);

        GamePlayEnd();
    }

    public void GamePlayGO()
    {
       
        
        // With no hearts, the state is left as it was, the level is saved, and the popup and EndUI
        // animation are shown.
        if (Single<Utill>.ins.HartPoint <= 0)
        {
           
            Single<AnalyticsManager>.ins.LogEvent("플레이"
           , "실패"
           , "하트부족"
           , m_Level);

            Destroy(GameBgm);
            Single<Utill>.ins.Level = m_Level;
            Single<Utill>.ins.GameSave();
           
            NoHartAlim.SetActive(true);

            m_Canvas.GetComponent<Animator>().SetTrigger("EndUI");
            return;
        }
        m_GameState = GAMESTATE.GS_PLAY_INIT;

        Single<AnalyticsManager>.ins.LogEvent("게임메뉴"
         , "버튼 클릭"
         , "게임 플레이 버튼"
         , (int)m_GameState);

        // The refill clock starts only when the count drops from exactly 5. Spending more hearts
        // while below 5 keeps the running countdown, and ShowTime refills only below 5.
        if (Single<Utill>.ins.HartPoint==5)
            Single<Utill>.ins.HartTime = NowTimeReturn();

        Single<Utill>.ins.HartPoint--;
        HartImageSetting();

        Single<Utill>.ins.GameSave();
       
    }

    /// <summary>
    /// Update's PLAY_INIT case is what shows these objects again.
    /// </summary>
    void GamePlayEnd()
    {
       

        PlayObject.SetActive(false);
        CheckPoint.SetActive(false);
    }

    public void HitCheck()
    {
        
        // eulerAngles.z comes in the 0 to 360 range, so the window is also tested shifted by 360
        // either way. For example, HitP 355 with range 10 gives 345..365. A player at 3 fails the
        // first test but falls inside the shifted window 335..5 and counts as a hit.
        float HitP = m_HitPoint.transform.eulerAngles.z;
        float PlayerP = m_Player.transform.eulerAngles.z;
        float HitMin = HitP - m_HitRange;
        float HitMax = HitP + m_HitRange;

        if (
            (HitMin <= PlayerP && HitMax >= PlayerP) ||
            ((HitMin + 360) <= PlayerP && (HitMax + 360) >= PlayerP) ||
            ((HitMin - 360) <= PlayerP && (HitMax - 360) >= PlayerP))
        {
            // 맞췄다!
            m_HitPoint.transform.eulerAngles = new Vector3
                (0, 0, UnityEngine.Random.Range(0, 360));
            SetHitScore(m_HitScore - 1);

            // Running total across all levels, sent to the hit-count leaderboard.
            Single<Utill>.ins.HitCount++;


            // 클리어!
            if (m_HitScore == 0)
            {

                // ClearEffect runs for about a second and then calls Init_2, which builds the next
                // level from this raised m_Level.
                m_Level++;
                m_Player_SpeedUp_Rate += 2f;
                m_GameState = GAMESTATE.GS_CLEAR;
                StartCoroutine("ClearEffect");

                Single<AnalyticsManager>.ins.LogEvent("플레이"
                 , "클리어"
                 , "레벨업"
                 , m_Level);
                AddAchievements();
                Single<Utill>.ins.Level = m_Level;
                Single<Utill>.ins.GameSave();

                Single<GPlayManager>.ins._AddLeaderboardData("LEADERBOARD_ID_HIT_COUNT"
                    , Single<Utill>.ins.HitCount);
                Single<GPlayManager>.ins._AddLeaderboardData("LEADERBOARD_ID_LEVEL"
                    , Single<Utill>.ins.Level);
                Destroy(GameBgm);
                PlaySound(2);
                GamePlayEnd();
            }
            else
            {
                // A hit that does not finish the level reverses the spin, spawns a particle at the
                // CharacterImg child and plays the hit sound.
                m_RotDir *= -1;

                GameObject BreakerObj = Instantiate(Resources.Load("BrickBreakerParticle")) as GameObject;
                BreakerObj.transform.position = m_Player.transform.FindChild("CharacterImg").position;
                PlaySound(0);
            }

        }
        else
        {
            // 실패
            SetHitScore(m_Level);
            // 리더보드에 점수 적용
            Single<GPlayManager>.ins._AddLeaderboardData("LEADERBOARD_ID_HIT_COUNT"
                    , Single<Utill>.ins.HitCount);
            Single<GPlayManager>.ins._AddLeaderboardData("LEADERBOARD_ID_LEVEL"
                , Single<Utill>.ins.Level);

            Single<AnalyticsManager>.ins.LogEvent("플레이"
                 , "실패"
                 , "게임오버"
                 , m_Level);

            AddAchievements();

            // FAIL blocks input until ShakeFunc ends. ShakeFunc then triggers EndUI and calls
            // Init, which returns to READY; the level is kept, not lowered.
            m_GameState = GAMESTATE.GS_FAIL;
            Single<Utill>.ins.Level = m_Level;
            Single<Utill>.ins.GameSave();

            Destroy(GameBgm);
            StartCoroutine("ShakeFunc");
            GamePlayEnd();
            PlaySound(1);
        }
    }

    /// <summary>
    /// Both setters keep the field and its on-screen text in step.
    /// </summary>
    void SetHitScore(int _Value)
    {
        m_HitScore = _Value;
        m_ScoreText.text = Convert.ToString(m_HitScore);
    }

    void SetLevel(int _Value)
    {
        m_Level = _Value;
        m_LevelText.text = Convert.ToString(m_Level);
    }

    void Init()
    {
        // Sets up a round in READY: new music object, player angle zero, and the target at a
        // random whole degree from 0 to 359.
        m_GameState = GAMESTATE.GS_READY;
        Destroy(GameBgm);  
        GameBgm = Instantiate(Resources.Load("GameBGM")) as GameObject;     
        m_Player.transform.eulerAngles = new Vector3(0, 0, 0);
        m_HitPoint.transform.eulerAngles = new Vector3
            (0, 0, UnityEngine.Random.Range(0, 360));

        Single<Utill>.ins.Level = m_Level;
        SetHitScore(m_Level);
        SetLevel(m_Level);
    }
    // 히트하면 쓰는것
    void Init_2()
    {
        // Same setup as Init except for PLAY_INIT, so play resumes at once without a button press
        // or a heart.
        m_GameState = GAMESTATE.GS_PLAY_INIT;
        Destroy(GameBgm);
        GameBgm = Instantiate(Resources.Load("GameBGM")) as GameObject;

        m_Player.transform.eulerAngles = new Vector3(0, 0, 0);
        m_HitPoint.transform.eulerAngles = new Vector3
            (0, 0, UnityEngine.Random.Range(0, 360));


        Single<Utill>.ins.Level = m_Level;
        SetHitScore(m_Level);
        SetLevel(m_Level);
    }

    public void ResetGame()
    {
        // Drops to level 1 with one hit needed. Single<Utill>.ins.Level takes the new value only
        // when Init or OnDestroy copies m_Level into it.
        m_GameState = GAMESTATE.GS_READY;

        Single<AnalyticsManager>.ins.LogEvent("게임메뉴"
         , "버튼 클릭"
         , "레벨 초기화"
         , m_Level);

        m_Player.transform.eulerAngles = new Vector3(0, 0, 0);
        m_HitPoint.transform.eulerAngles = new Vector3
            (0, 0, UnityEngine.Random.Range(0, 360));

        Destroy(GameBgm);
        GameBgm = Instantiate(Resources.Load("GameBGM")) as GameObject;

        SetHitScore(1);
        SetLevel(1);
    }

    IEnumerator ShakeFunc()
    {
        // Each frame moves the camera to a random point within 0.3 units of its start, for about
        // 0.5 seconds of scaled time, then restores it.
        float ShakeAmount = 0.3f;
        float ShakeTime = 0.5f;
        Vector3 OriginPos = Camera.main.transform.localPosition;

        while (ShakeTime > 0.0f)
        {
           
            Camera.main.transform.localPosition = OriginPos
                + UnityEngine.Random.insideUnitSphere
                * ShakeAmount;
            ShakeTime -= Time.deltaTime;
            yield return null;
        }

        Camera.main.transform.localPosition = OriginPos;
        // The end screen and the return to READY come only after the shake.
        m_Canvas.GetComponent<Animator>().SetTrigger("EndUI");
        Init();
        yield return null;
    }

    IEnumerator ClearEffect()
    {
        // For about one second the lock grows by 0.3 per second on each axis. It then snaps back
        // to scale 1 and the level restarts through Init_2.
        float Rate = 0;
        float Scale = 0.3f;
        while (Rate < 1f)
        {
            m_LockObject.transform.localScale += Vector3.one * Time.deltaTime * Scale;
            Rate += Time.deltaTime;

            yield return null;
        }
        m_LockObject.transform.localScale = Vector3.one;
        Init_2();
        yield return null;
    }

    /// <summary>
    /// Static so that EventScript can build its save path the same way. Mobile platforms use the
    /// writable persistent data folder; other platforms use the data folder.
    /// </summary>
    public static string GetPath(string _FileName)
    {
        string filePath = string.Empty;
        if (Application.platform == RuntimePlatform.Android ||
            Application.platform == RuntimePlatform.IPhonePlayer)
        {
            filePath = Application.persistentDataPath;
        }
        else
        {
            filePath = Application.dataPath;
        }
        return filePath + '/' + _FileName;
    }

    void PlaySound(int _Index)
    {
        if(_Index> m_EffectSound.Length)
            return;

        m_Sound.clip = m_EffectSound[_Index];
        m_Sound.Play();
    }

    bool ClickBase_ClickCheck()
    {
        // Counts only a release, either a touch ending or a mouse-up, and only during PLAYING.
        if (m_GameState != GAMESTATE.GS_PLAYING) return false;
        if ((Input.touchCount > 0 &&
            Input.GetTouch(0).phase == TouchPhase.Ended) || Input.GetMouseButtonUp(0))
        {
            // The screen point comes from Input.mousePosition for both touch and mouse. A raycast
            // with zero direction tests just that world point, and the collider hit must carry the
            // ClickBase tag.
            Vector2 fMousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Ray2D ray = new Ray2D(fMousePos, Vector2.zero);
            RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction);

            if (hit.collider != null && hit.collider.CompareTag("ClickBase"))
                return true;
        }
        return false;
    }

    /***** 시계 테스트 ******/
    void ShowTime()
    {
        // The clock text uses this single reading, so its hours, minutes and seconds all come from
        // the same moment.
        DateTime nt = System.DateTime.Now;
        _NowTime = NowTimeReturn();



        //다음 하트 까지의 시간
        if (Single<Utill>.ins.HartPoint < 5)
        {
            // m is the number of seconds since the stored refill time; every 120 seconds gives one
            // heart.
            long m = _NowTime - Single<Utill>.ins.HartTime;
          
            long HartTimeP = 120 - m;


            // HartTime moves forward by exactly 120 rather than to now, so leftover seconds carry
            // over. One heart is added per frame, so a long absence refills over several frames.
            // For example, 250 elapsed seconds give a heart and leave 130, the next frame gives
            // another and leaves 10.
            if (m > 120)
            {
                Single<Utill>.ins.HartPoint++;
                HartImageSetting();
                Single<Utill>.ins.HartTime += 120;
            }

            // Shown as minutes and seconds, so 75 seconds left reads + 01:15.
            int mint = (int) HartTimeP / 60;
            int sec = (int) HartTimeP % 60;
            HartTimeShow.text = "+ " + mint.ToString("D2")
           + ":" + sec.ToString("D2");

        }

        // 현재 시간
        if (NowTimeShow != null)
        {
          
            string H = nt.ToString("HH");
            string M = nt.ToString("mm");
            string S = nt.ToString("ss");

            var T = int.Parse(H);
            var Time = string.Empty;

            // Hours up to 12 are shown as they are, with AM. Later hours have 12 taken off and
            // show PM, so 15:04:09 reads PM 3:04:09.
            if (T <= 12)
            {
                Time += "AM " + H
               + ":" + M
               + ":" + S;
            }
            else
            {
                T -= 12;
                Time += "PM " + T
            + ":" + M
            + ":" + S;
            }



            NowTimeShow.text = Time;
        }
        // 실시간 레벨 표시
        if (LvText != null)
        {
            // Hits made so far in this level: at level 5 with 3 hits left the text is Lv5/2.
            var _Lv = m_Level - m_HitScore;
            LvText.text = "Lv" + m_Level + "/" + _Lv;
        }
        if (NoPlaySetting)
        {
            

            // UnityEngine.Time is written out in full because the block above declares a local
            // string named Time. Once the 120-second cooldown set in OnClick_Video has passed, the
            // listener is added back and the grey tint removed.
            if (PlayAdVideo - UnityEngine.Time.time < 0)
            {
                NoPlaySetting = false;
                PlayAdVideo = 0;
                AdVideo.onClick.AddListener(OnClick_Video);
                AdVideo.transform.GetComponent<Image>().color
               =new Color (1f,1f,1f,1f);
            }

        }

        // When the shared adVideoShow flag is raised, the heart icons are redrawn once and the
        // flag is cleared.
        if (Single<Utill>.ins.adVideoShow)
        {
            HartImageSetting();
            Single<Utill>.ins.adVideoShow = false;
        }

    }

    #region 날짜 로직
    /// <summary>
    /// Returns local time as whole seconds: days since DateTime's first day (ticks divided by ticks
    /// per day) times 86400, plus seconds into today. ShowTime uses it only as a difference from
    /// HartTime.
    /// </summary>
    long NowTimeReturn()
    {
      

        long _Time = 0;
        DateTime nt = System.DateTime.Now;
        int Y = Convert.ToInt32(nt.ToString("yyyy"));
        int M = Convert.ToInt32(nt.ToString("MM"));
        int D = Convert.ToInt32(nt.ToString("dd"));
        int H = Convert.ToInt32(nt.ToString("HH"));
        int m = Convert.ToInt32(nt.ToString("mm"));
        int s = Convert.ToInt32(nt.ToString("ss"));

        _Time = s;
        _Time += m * 60;
        _Time += H * 3600;
        _Time += new DateTime(Y, M, D).Ticks / TimeSpan.TicksPerDay * 86400;

        return _Time;
    }

    /// <summary>
    /// Needs children named 0 to 4 and Text under HartBoxObj. All five icons are set to Img/49,
    /// then the first min(HartPoint, 5) get Img/50. The timer box hides from 5 hearts up, and any
    /// extra is shown as text, so 7 hearts show + 2.
    /// </summary>
    void HartImageSetting()
    {
        Text _TimeText;
        var IMG = new Image[5];
        var _Hp = Single<Utill>.ins.HartPoint;

        IMG[0] = HartBoxObj.FindChild("0").GetComponent<Image>();
        IMG[1] = HartBoxObj.FindChild("1").GetComponent<Image>();
        IMG[2] = HartBoxObj.FindChild("2").GetComponent<Image>();
        IMG[3] = HartBoxObj.FindChild("3").GetComponent<Image>();
        IMG[4] = HartBoxObj.FindChild("4").GetComponent<Image>();
        _TimeText = HartBoxObj.FindChild("Text").GetComponent<Text>();

        //Disable
        for (int i = 0; i < 5; i++)
        {
            IMG[i].sprite = Resources.Load<Sprite>("Img/49");
        }
        HartTimeBox.SetActive(true);
        _TimeText.text = string.Empty;

        if (_Hp >= 1)
        {
            IMG[0].sprite = Resources.Load<Sprite>("Img/50");
            if (_Hp >= 2)
            {
                IMG[1].sprite = Resources.Load<Sprite>("Img/50");
                if (_Hp >= 3)
                {
                    IMG[2].sprite = Resources.Load<Sprite>("Img/50");
                    if (_Hp >= 4)
                    {
                        IMG[3].sprite = Resources.Load<Sprite>("Img/50");
                        if (_Hp >= 5)
                        {
                            HartTimeBox.SetActive(false);
                            IMG[4].sprite = Resources.Load<Sprite>("Img/50");

                            if (_Hp >= 6)
                            {
                                _TimeText.text = "+ " + (_Hp-5);
                            }
                        }
                    }
                }
            }
        }
    }
    #endregion


    #region 구글 메소드
    /// <summary>
    /// Toggles BackAniObj every 0.2 seconds for the life of this object. WaitForSeconds runs on
    /// scaled time, so the toggling stops while Time.timeScale is 0.
    /// </summary>
    public IEnumerator BackAni()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.2f);

            if (backAniT)
            {
                BackAniObj.SetActive(true);
                backAniT = false;
            }
            else
            {
                BackAniObj.SetActive(false);
                backAniT = true;
            }
        }

    }


    public void OnClick_Leaderboard()
    {
        Single<AnalyticsManager>.ins.LogEvent("게임메뉴"
         , "버튼 클릭"
         , "리더보드"
         , m_Level);

        Single<GPlayManager>.ins._ScoreLeaderboard();
    }

    public void OnClick_Achievements()
    {
        Single<AnalyticsManager>.ins.LogEvent("게임메뉴"
         , "버튼 클릭"
         , "업적페이지"
         , m_Level);

        Single<GPlayManager>.ins._ShowAchievements();
    }

    public void OnClick_Video()
    {

        Debug.Log("--------------RewardBasedVideo-------------");
        Single<AnalyticsManager>.ins.LogEvent("게임메뉴"
       , "버튼 클릭"
       , "동영상 광고"
       , m_Level);

        // 광고 출력
        Single<AdMobManager>.ins.Show_RewardBasedVideo();
        // With its listeners removed, the button does nothing until ShowTime adds OnClick_Video
        // back after 120 seconds of scaled time.
        AdVideo.onClick.RemoveAllListeners();
        AdVideo.transform.GetComponent<Image>().color
        = new Color(0.5f, 0.5f, 0.5f, 1f);
        PlayAdVideo = Time.time + 120;
        NoPlaySetting = true;
    }

    void AddAchievements()
    {
        // Thresholds add up: a shared level of 35 sends the 10, 20 and 30 achievements, each with
        // the value 5, on every call.
        if (Single<Utill>.ins.Level >= 10)
        {
            Single<GPlayManager>.ins._AddAchievements("ACHIEVEMENT_ID_LEVEL_10", 5);
        }
        if (Single<Utill>.ins.Level >= 20)
        {
            Single<GPlayManager>.ins._AddAchievements("ACHIEVEMENT_ID_LEVEL_20", 5);
        }
        if (Single<Utill>.ins.Level >= 30)
        {
            Single<GPlayManager>.ins._AddAchievements("ACHIEVEMENT_ID_LEVEL_30", 5);
        }
        if (Single<Utill>.ins.Level >= 40)
        {
            Single<GPlayManager>.ins._AddAchievements("ACHIEVEMENT_ID_LEVEL_40", 5);
        }
        if (Single<Utill>.ins.Level >= 50)
        {
            Single<GPlayManager>.ins._AddAchievements("ACHIEVEMENT_ID_LEVEL_50", 5);
        }
    }
    #endregion


    #region GameAlim


    /// <summary>
    /// Closes the no-heart popup opened by GamePlayEnd's caller GamePlayGO.
    /// </summary>
    public void OnClick_HartAlimOK()
    {
        NoHartAlim.SetActive(false);
    }
    #endregion



}
