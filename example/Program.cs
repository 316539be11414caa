// 시작: 메인 씬을 불러 한 줄에 명령 하나씩 받아 플레이하고, 명령마다 화면에 보이는 것을 찍는다.
// 명령은 README 에 있다. quit 이나 입력의 끝에서 씬을 내린다 (OnDestroy 가 저장한다).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Joins, with spaces and in argument order, the names of the given objects whose own active
    /// flag is set; gives an empty string when none are set.
    /// </summary>
    static string Shown(params GameObject[] objects)
    {
        return string.Join(" ", objects.Where(o => o.activeSelf).Select(o => o.name));
    }

    static void Show(Scene scene)
    {
        var game = scene.Game;
        int full = scene.FullHearts();
        // FullHearts gives 0 to 5, so 3 full hearts print as ♥♥♥♡♡.
        var hearts = new string('♥', full) + new string('♡', 5 - full);
        Console.WriteLine("Lv {0} score {1} {2} | hearts {3} {4}{5} | {6} | player {7:0.0} target {8:0.0} | shown: {9}",
            game.m_LevelText.text, game.m_ScoreText.text, game.LvText.text, hearts, Scene.TextOf(game.HartBoxObj.gameObject),
            game.HartTimeBox.activeSelf ? game.HartTimeShow.text : "", game.NowTimeShow.text,
            game.m_Player.transform.eulerAngles.z, game.m_HitPoint.transform.eulerAngles.z,
            Shown(game.PlayObject, game.CheckPoint, game.StopObject, game.QuitObject, game.NoHartAlim));
        // The video button reads white only when its image's red channel is exactly 1, and grey
        // otherwise.
        Console.WriteLine("  video {0} | skin {1}{2} | watch {3:0.0} {4:0.0} {5:0.0}",
            game.AdVideo.GetComponent<Image>().color.r == 1 ? "white" : "grey", scene.Event.m_ImgTypeBtnText.text,
            scene.Event.OpenAlim.activeSelf ? " locked: " + Scene.TextOf(scene.Event.OpenAlim) : "",
            scene.Watch.m_Hour.transform.eulerAngles.z, scene.Watch.m_Min.transform.eulerAngles.z,
            scene.Watch.m_Second.transform.eulerAngles.z);
    }

    public static void Main()
    {
        var scene = new Scene();
        Show(scene);
        string line;
        // Stops after Application.Quit sets QuitRequested, at the end of input, or on a trimmed
        // quit line. The flag is checked first, so no line is read after a quit.
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            if (!scene.Command(line))
                Console.WriteLine("unknown command: " + line);
            // The screen is printed after unknown commands too.
            Show(scene);
        }
        Host.Unload();
    }
}
