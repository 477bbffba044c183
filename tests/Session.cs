using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new session with nothing saved and no scene, then drives the screens with
/// the example host's commands, as a user of the start would.
/// </summary>
public abstract class Session
{
    protected Session()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        GameManager.instance = new GameManager();
        GameSetting.instance = new GameSetting();
        SelectManagerScript.m_vLastPosition = new Vector3(0f, 0f, 0f);
        ZombieManagerScript.ResultGameData.iCountZombieKill = 0;
        LeaderBoardManager.instance.m_bLogIn = false;
        EtceteraAndroid.alertButtons = null;
        AudioListener.volume = 1f;
    }

    /// <summary>Runs host commands and returns what was printed.</summary>
    protected static string Run(params string[] arrCommand)
    {
        TextWriter console = Console.Out;
        StringWriter writer = new StringWriter();
        Console.SetOut(writer);
        try
        {
            foreach (string strCommand in arrCommand)
                Host.Run(strCommand);
        }
        finally
        {
            Console.SetOut(console);
        }
        return writer.ToString();
    }

    protected static GameObject Obj(string strName)
    {
        return Engine.Find(strName)[0];
    }

    protected static bool Shown(string strName)
    {
        return Obj(strName).renderer.enabled;
    }

    protected static string Text(string strName)
    {
        return Obj(strName).GetComponent<TextMesh>().text;
    }

    protected static Vector3 CameraPosition
    {
        get { return Obj("Camera").transform.position; }
    }
}
