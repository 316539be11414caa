/*
 * Lets the player cycle through six visual themes, shown as A to F, and reskins the watch,
 * character, enemy, pins and edges with sprites from per-theme Resources folders. One more theme
 * unlocks for every ten levels of the shared level. The chosen index is read in Start and written
 * back in OnDestroy, at the path built by MainGameScript.GetPath.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EventScript : MonoBehaviour
{
    public Text m_ImgTypeBtnText;
    public GameObject m_Button;
    public GameObject m_Watch;
    public GameObject m_Character;
    public GameObject m_Enemy;
    public GameObject m_Pin1;
    public GameObject m_Pin2;
    public GameObject m_Mode;
    public Image ButImage;
    public Image ButImage2;

    public GameObject OpenAlim;
    public GameObject OpenAlim2;


    public GameObject[] m_Edge = new GameObject[4];
    /// <summary>
    /// Theme index 0 to 5, or -1 until Start loads it, so that the first ChangeImgType lands on 0.
    /// </summary>
    private int m_ImgTypeIndex = -1;
    void Start ()
    {
        try
        {
           
            StreamReader sr = new StreamReader(MainGameScript.GetPath("ImgType"));
            // One is taken off because ChangeImgType adds it back: a saved 3 becomes 2 and then 3
            // again. A missing or bad file leaves -1, which gives theme A.
            m_ImgTypeIndex = int.Parse(sr.ReadLine()) - 1;
            sr.Close();
        }
        catch (Exception Ex)
        {
           print(Ex.Message);
        }
        ChangeImgType();

    }

    void OnDestroy()
    {
        StreamWriter sw = new StreamWriter(MainGameScript.GetPath("ImgType"));
        sw.Write(Convert.ToString(m_ImgTypeIndex));
        sw.Close();
    }

    void FixedUpdate()
    {

}

    public void ChangeImgType()
    {
        m_ImgTypeIndex = ++m_ImgTypeIndex % 6;
        if (m_ImgTypeIndex < 0)
            m_ImgTypeIndex = 0;
        // 65 is 'A', so indices 0 to 5 show A to F.
        char index = (char)(65 + m_ImgTypeIndex);
        m_ImgTypeBtnText.text = Convert.ToString(index);
        m_Mode.transform.FindChild("Text").GetComponent<Text>().text = Convert.ToString(index);


        // Integer division unlocks one theme per ten levels. At level 15, 15/10+1 = 2, so A and B
        // apply and C shows Lv 20 Open. A locked choice only greys the buttons and keeps the
        // current sprites.
        if (Single<Utill>.ins.Level / 10 + 1 > m_ImgTypeIndex)
        {
            ButImage.color = new Color(1f, 1f, 1f, 1f);
            ButImage2.color = new Color(1f, 1f, 1f, 1f);

            OpenAlim.SetActive(false);
            OpenAlim2.SetActive(false);
            ChangeType();
        }
        else
        {
            ButImage.color = new Color(0.5f, 0.5f, 0.5f, 1f);
            ButImage2.color = new Color(0.5f, 0.5f, 0.5f, 1f);

            OpenAlim.SetActive(true);
            OpenAlim2.SetActive(true);
            OpenAlim.transform.FindChild("Text").GetComponent<Text>().text = "Lv "+ m_ImgTypeIndex*10+" Open";
            OpenAlim2.transform.FindChild("Text").GetComponent<Text>().text = "Lv " + m_ImgTypeIndex * 10 + " Open";
        }

    }

    void ChangeType()
    {
        // Every theme needs Img/<index>/Watch_Rock plus each suffix below. All four m_Edge slots
        // must be assigned, or GetComponent throws.
        string ImgPath = "Img/" + Convert.ToString(m_ImgTypeIndex) + "/Watch_Rock";
        for (int i = 0; i < m_Edge.Length; i++)
        {
            m_Edge[i].GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(ImgPath);
        }
        m_Button.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(ImgPath + "_Button");
        m_Watch.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(ImgPath + "_Circle");
        m_Character.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(ImgPath + "_Character");
        m_Enemy.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(ImgPath + "_Enemy");
        m_Pin1.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(ImgPath + "_Pin_001");
        m_Pin2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(ImgPath + "_Pin_002");
    }



}
