// 메인 씬: Unity 의 씬 파일 대신 오브젝트를 만들고 세 스크립트의 public 필드를 채운 뒤 불러온다.
// 버튼은 명령 이름으로 스크립트의 메소드에 이어진다.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each new Scene builds and loads a fresh set of objects in Host; its methods turn a command into
/// input and frames.
/// </summary>
public class Scene
{
    public const float FrameTime = 1 / 60f;
    public MainGameScript Game;
    public EventScript Event;
    public WatchScript Watch;

    /// <summary>
    /// The new GameObject joins Host.Objects when it is created. When a parent is given, the object
    /// becomes its child, so FindChild can reach it.
    /// </summary>
    static T Make<T>(string name, GameObject parent = null) where T : Component, new()
    {
        var obj = new GameObject(name);
        if (parent != null)
            obj.transform.SetParent(parent.transform);
        return obj.AddComponent<T>();
    }

    /// <summary>
    /// Gives an object a child named Text that holds a Text, which is the shape TextOf and
    /// HartTimeShow read.
    /// </summary>
    static GameObject WithText(string name)
    {
        var obj = new GameObject(name);
        Make<Text>("Text", obj);
        return obj;
    }

    public Scene()
    {
        var camera = Make<Camera>("MainCam");
        // Camera.main finds the camera by this tag.
        camera.gameObject.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);
        // 화면 전체를 덮는 터치 영역
        var clickBase = Make<Collider2D>("ClickBase");
        // The area is 6 by 10 around the origin. With orthographic size 5, the screen spans 10
        // units high and 720 × 10 / 1280 = 5.625 units wide, so every point on screen falls inside
        // it.
        clickBase.size = new Vector2(6, 10);
        clickBase.gameObject.tag = "ClickBase";

        Game = Make<MainGameScript>("MainGame");
        Game.gameObject.AddComponent<AudioSource>();
        Game.MainCam = camera;
        Game.m_Player = new GameObject("Player");
        var character = Make<SpriteRenderer>("CharacterImg", Game.m_Player);
        character.transform.localPosition = new Vector3(0, 2, 0);
        Game.m_HitPoint = Make<SpriteRenderer>("HitPoint").gameObject;
        Game.m_ScoreText = Make<Text>("ScoreText");
        Game.m_LevelText = Make<Text>("LevelText");
        Game.m_LockObject = Make<SpriteRenderer>("Lock").gameObject;
        Game.m_Canvas = Make<Animator>("Canvas").gameObject;
        Game.StopObject = new GameObject("StopObject");
        Game.QuitObject = new GameObject("QuitObject");
        Game.PlayObject = new GameObject("PlayObject");
        Game.CheckPoint = new GameObject("CheckPoint");
        Game.BackAniObj = new GameObject("BackAniObj");
        Game.HartBoxObj = WithText("HartBox").transform;
        // Makes five hearts named 0 to 4, the names FullHearts looks up.
        for (int i = 0; i < 5; i++)
            Make<Image>(Convert.ToString(i), Game.HartBoxObj.gameObject);
        Game.NowTimeShow = Make<Text>("NowTime");
        Game.LvText = Make<Text>("LvText");
        Game.NoHartAlim = new GameObject("NoHartAlim");
        Game.m_HitRange = 10;
        Game.AdVideo = Make<Button>("AdVideo");
        Game.AdVideo.gameObject.AddComponent<Image>();
        Game.reSetAni = Make<Button>("ReSet");
        Game.HartTimeBox = WithText("HartTimeBox");
        // This works because WithText made Text a child of HartTimeBox.
        Game.HartTimeShow = Game.HartTimeBox.transform.FindChild("Text").GetComponent<Text>();

        Event = Make<EventScript>("Event");
        Event.m_ImgTypeBtnText = Make<Text>("ImgTypeBtn");
        Event.m_Button = Make<SpriteRenderer>("PlayButton").gameObject;
        // Event gets the same lock, character and hit-point objects as Game, so both scripts
        // change one set of objects.
        Event.m_Watch = Game.m_LockObject;
        Event.m_Character = character.gameObject;
        Event.m_Enemy = Game.m_HitPoint;
        Event.m_Pin1 = Make<SpriteRenderer>("Pin1").gameObject;
        Event.m_Pin2 = Make<SpriteRenderer>("Pin2").gameObject;
        Event.m_Mode = WithText("Mode");
        Event.ButImage = Make<Image>("ButImage");
        Event.ButImage2 = Make<Image>("ButImage2");
        Event.OpenAlim = WithText("OpenAlim");
        Event.OpenAlim2 = WithText("OpenAlim2");
        for (int i = 0; i < Event.m_Edge.Length; i++)
            Event.m_Edge[i] = Make<SpriteRenderer>("Edge" + i).gameObject;

        Watch = Make<WatchScript>("Watch");
        Watch.m_Hour = new GameObject("Hour");
        Watch.m_Min = new GameObject("Min");
        Watch.m_Second = new GameObject("Second");

        // Loading comes after every field is filled, so Awake sees them. The first frame then runs
        // Start and one Update before Program prints anything.
        Host.Load();
        Host.Frame(FrameTime);
    }

    public static string TextOf(GameObject obj)
    {
        return obj.transform.FindChild("Text").GetComponent<Text>().text;
    }

    // 꽉 찬 하트 그림 ("50") 의 수
    public int FullHearts()
    {
        return Enumerable.Range(0, 5).Count(i => Game.HartBoxObj.FindChild(Convert.ToString(i)).GetComponent<Image>().sprite.name == "50");
    }

    public void Tap()
    {
        // The centre of the 720 × 1280 screen maps to world point (0, 0), which is inside
        // ClickBase. Host clears mouseUp when the frame ends, so the tap lasts one frame.
        Input.mouseUp = true;
        Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
        Host.Frame(FrameTime);
    }

    public void Wait(float seconds)
    {
        // wait 1.5 gives 90 frames. A fraction rounds up, so 0.01 still runs one frame, while zero
        // or less runs none.
        for (int frame = 0; frame < seconds * 60; frame++)
            Host.Frame(FrameTime);
    }

    static float Gap(float a, float b)
    {
        // Gives the shortest angle between two headings, 0 to 180. For a = 10 and b = 350: (-340 +
        // 540) % 360 = 200, and 200 minus 180 gives 20.
        return Math.Abs(((a - b) % 360 + 540) % 360 - 180);
    }

    // 자물쇠가 다음 프레임에 과녁 위에 올 때까지 (최대 10초) 보고 있다가 누른다
    public void Hit()
    {
        for (int frame = 0; frame < 600; frame++)
        {
            float before = Game.m_Player.transform.eulerAngles.z;
            Host.Frame(FrameTime);
            float now = Game.m_Player.transform.eulerAngles.z;
            // Predicts the next frame's angle from this frame's step. Wrapping does no harm:
            // before 359 and now 1 predict -357, which Gap treats as 3. The loop stops once the
            // prediction is within m_HitRange - 1 degrees, which is 9 here.
            if (Gap(now + (now - before), Game.m_HitPoint.transform.eulerAngles.z) < Game.m_HitRange - 1)
                break;
        }
        // Taps even when all 600 frames pass without a match.
        Tap();
    }

    // 명령 하나: 버튼이면 누르고 한 프레임 돌린다. 모르는 명령이면 false
    public bool Command(string line)
    {
        // A blank line gives no words, falls to default and returns false.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.Length == 0 ? string.Empty : words[0])
        {
            // These three run their own frames, so they return before the extra frame below.
            case "tap": Tap(); return true;
            case "hit": Hit(); return true;
            case "wait": Wait(float.Parse(words[1], CultureInfo.InvariantCulture)); return true;
            // The frame below reads this key, and then Host clears it.
            case "esc": Input.keyDown = KeyCode.Escape; break;
            case "play": Game.GamePlayGO(); break;
            case "pause": Game.GameStopPage(); break;
            case "resume": Game.GameStopEndPage(); break;
            case "home": Game.OneClcik_Home(); break;
            case "retry": Game.OneClcik_ReGame(); break;
            case "reset": Game.ResetGame(); break;
            case "exit": Game.OneClcik_EndGame(); break;
            case "cancel": Game.QuitGameEndPage(); break;
            case "ok": Game.OnClick_HartAlimOK(); break;
            case "board": Game.OnClick_Leaderboard(); break;
            case "achievements": Game.OnClick_Achievements(); break;
            case "video": Game.AdVideo.onClick.Invoke(); break;
            case "skin": Event.ChangeImgType(); break;
            case "background": Host.Send("OnApplicationPause", true); break;
            case "foreground": Host.Send("OnApplicationPause", false); break;
            default: return false;
        }
        Host.Frame(FrameTime);
        return true;
    }
}
