// The start: an example host that plays Unity's part. It builds the Select and ResultHellGate
// scenes (Scenes), runs the frame loop and feeds the typed taps, swipes and keys, one command a
// line from standard input or from the file named first. It holds no game logic.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class Host
{
    const float FRAME = 1f / 30f;

    public static void Main(string[] args)
    {
        TextReader reader = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
        for (string strLine; (strLine = reader.ReadLine()) != null;)
        {
            if (strLine.Trim().Length == 0 || strLine.StartsWith("#"))
                continue;
            Console.WriteLine("> " + strLine);
            try
            {
                Run(strLine);
            }
            catch (Exception ex)
            {
                Console.WriteLine("error: " + ex.Message);
            }
        }
    }

    public static void Run(string strLine)
    {
        Engine.levelLoaded = Scenes.Build;
        string[] arr = strLine.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (arr[0])
        {
            case "select":
                Load("Select");
                break;
            case "result":
                // A run of the hell gate has ended: these are the values its scene leaves.
                GameManager.instance.CurrentHellGateScore = int.Parse(arr[1]);
                ZombieManagerScript.ResultGameData.iCountZombieKill = int.Parse(arr[2]);
                GameManager.instance.BerserkBonusScore = int.Parse(arr[3]);
                Load("ResultHellGate");
                break;
            case "store-back":
                // The store is left: it records itself as the scene left last.
                GameSetting.instance.S_PRESCENE = "store";
                Load("ResultHellGate");
                break;
            case "tap":
                Tap(arr[1]);
                break;
            case "swipe":
                Move(new Vector2(240f, 160f), float.Parse(arr[1]), 0f);
                break;
            case "drag":
                Move(new Vector2(100f, 160f), 0f, float.Parse(arr[1]));
                break;
            case "key":
                Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arr[1], true));
                Frame();
                break;
            case "alert":
                EtceteraAndroid.pressAlertButton(strLine.Substring(strLine.IndexOf(arr[1])));
                Frame();
                break;
            case "wait":
                for (float f = 0f; f < float.Parse(arr[1]); f += FRAME)
                    Frame();
                break;
            case "send":
                First(arr[1]).SendMessage(arr[2], arr.Length > 3 ? arr[3] : null);
                Frame();
                break;
            case "pref":
                int iValue;
                if (int.TryParse(arr[2], out iValue))
                    PlayerPrefs.SetInt(arr[1], iValue);
                else
                    PlayerPrefs.SetString(arr[1], arr[2]);
                break;
            case "show":
                Show(First(arr[1]));
                break;
            default:
                Console.WriteLine("unknown command " + arr[0] + ": select, result SCORE KILLS BONUS, store-back, tap NAME, swipe DX, drag DY, key escape, alert BUTTON, wait SECONDS, send NAME METHOD [ARG], pref KEY VALUE, show NAME");
                break;
        }
    }

    /// <summary>The level loads at the end of a frame; the next frame starts the new scene.</summary>
    static void Load(string strScene)
    {
        Application.LoadLevelAsync(strScene);
        Frame();
        Frame();
    }

    static void Frame()
    {
        Engine.Frame(FRAME);
    }

    static GameObject First(string strName)
    {
        List<GameObject> list = Engine.Find(strName);
        if (list.Count == 0)
            throw new ArgumentException("the scene has no object " + strName);
        return list[0];
    }

    static void Touch(TouchPhase phase, Vector2 vPosition, Vector2 vDelta)
    {
        iPhoneToMouse.touch = new iPhoneToMouse.pos { phase = phase, position = vPosition, deltaPosition = vDelta };
        Frame();
        iPhoneToMouse.touch = null;
    }

    /// <summary>A touch on the screen point of the object's collider.</summary>
    static void Tap(string strName)
    {
        GameObject obj = Engine.Find(strName).Find(o => o.collider != null) ?? First(strName);
        Vector3 v = obj.transform.position - Camera.main.transform.position;
        Vector2 vScreen = new Vector2(v.x + Screen.width / 2f, v.y + Screen.height / 2f);
        Touch(TouchPhase.Began, vScreen, new Vector2(0f, 0f));
        Touch(TouchPhase.Ended, vScreen, new Vector2(0f, 0f));
    }

    /// <summary>A finger that moves by (fX, fY) over six frames, then lifts.</summary>
    static void Move(Vector2 vStart, float fX, float fY)
    {
        const int STEPS = 6;
        Touch(TouchPhase.Began, vStart, new Vector2(0f, 0f));
        for (int i = 1; i <= STEPS; i++)
            Touch(TouchPhase.Moved, new Vector2(vStart.x + fX * i / STEPS, vStart.y + fY * i / STEPS), new Vector2(fX / STEPS, fY / STEPS));
        Touch(TouchPhase.Ended, new Vector2(vStart.x + fX, vStart.y + fY), new Vector2(0f, 0f));
    }

    static void Show(GameObject obj)
    {
        string strText = obj.name + ": active " + obj.active + ", position " + obj.transform.position + ", scale " + obj.transform.localScale;
        if (obj.renderer != null)
            strText += ", renderer " + obj.renderer.enabled + (obj.renderer.material.mainTexture != null ? ", texture " + obj.renderer.material.mainTexture.name : string.Empty);
        if (obj.GetComponent<TextMesh>() != null)
            strText += ", text \"" + obj.GetComponent<TextMesh>().text + "\"";
        Console.WriteLine(strText);
    }
}
