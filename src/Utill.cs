/*
 * Holds the progress shared through Single<Utill>. It saves level, hearts, heart time and hit
 * count to the GameData file, one per line, and reads them back in the same order; adVideoShow is
 * never saved.
 */
using System;
using System.IO;

public class Utill
{
    public int Level;
    public int HartPoint;
    public long HartTime;
    public int HitCount;
    public bool adVideoShow;

    public void GameSave()
    {
        StreamWriter sw = new StreamWriter(MainGameScript.GetPath("GameData"));
        sw.WriteLine(Convert.ToString(Level));
        sw.WriteLine(Convert.ToString(HartPoint));
        sw.WriteLine(Convert.ToString(HartTime));
        sw.WriteLine(Convert.ToString(HitCount));
        sw.Close();
    }

    public void GameLoad()
    {
        // 첫 실행 값: 저장 파일이 없으면 그대로 쓴다
        Level = 1;
        HartPoint = 5;
        HartTime = 0;
        HitCount = 0;
        if (!File.Exists(MainGameScript.GetPath("GameData")))
            return;

        StreamReader sr = new StreamReader(MainGameScript.GetPath("GameData"));
        // Lines are read in the order GameSave writes them; a missing or non-numeric line makes
        // Parse throw.
        Level = int.Parse(sr.ReadLine());
        HartPoint = int.Parse(sr.ReadLine());
        HartTime = long.Parse(sr.ReadLine());
        HitCount = int.Parse(sr.ReadLine());
        sr.Close();
    }
}
