// The scenes of the example host, built as their Unity scenes hold them: the objects that the
// scripts find by name, the buttons with their colliders, and the public fields filled in as the
// Inspector does. Objects whose scripts are not in this code are plain objects.
using System;
using UnityEngine;

/// <summary>
/// Host sets Engine.levelLoaded to Build before each command, so a scene loaded by name is built
/// here. Each builder makes the camera first and hangs the scene's manager script on it. It then
/// fills that script's fields before Build calls Engine.StartScene.
/// </summary>
public static class Scenes
{
    /// <summary>Builds and starts a scene that the host knows; says so for any other.</summary>
    public static void Build(string strScene)
    {
        // Names must match exactly, case included; any other name prints a line and gets nothing
        // built.
        if (strScene == "Select")
            BuildSelect();
        else if (strScene == "ResultHellGate")
            BuildResultHellGate();
        else
        {
            Console.WriteLine("[Host] loaded scene " + strScene + ", which this host does not build");
            // Returning here also skips Engine.StartScene, so an unknown scene is never started.
            return;
        }
        // This comes after the builder, so the scene starts only once all its objects and script
        // fields are set.
        Engine.StartScene();
    }

    /// <summary>
    /// Every object gets a Renderer, so GameManager.SetView and the host's show command can hide or
    /// report it. With bCollider it also gets a 40 by 30 by 1 collider, which the host's tap looks
    /// for.
    /// </summary>
    static GameObject Make(string strName, GameObject objParent, float x, float y, bool bCollider = false)
    {
        GameObject obj = new GameObject(strName);
        obj.AddComponent<Renderer>();
        if (bCollider)
            obj.AddComponent<Collider>().size = new Vector3(40f, 30f, 1f);
        if (objParent != null)
            obj.transform.parent = objParent.transform;
        // The parent is set before localPosition, so x and y are offsets from the parent; children
        // sit at z 1, roots at z 0.
        obj.transform.localPosition = new Vector3(x, y, objParent != null ? 1f : 0f);
        return obj;
    }

    /// <summary>
    /// Makes a collider-free object with a TextMesh, the component that ExText.SetText writes and
    /// the host's show command reads.
    /// </summary>
    static GameObject Text(string strName, GameObject objParent, float x, float y)
    {
        GameObject obj = Make(strName, objParent, x, y);
        obj.AddComponent<TextMesh>();
        return obj;
    }

    /// <summary>
    /// Places the names left to right, fStep apart on one y, in array order. The returned array
    /// keeps that order, so callers can pick an object by its index.
    /// </summary>
    static GameObject[] Row(string[] arrName, GameObject objParent, float x, float y, float fStep, bool bCollider)
    {
        GameObject[] arr = new GameObject[arrName.Length];
        for (int i = 0; i < arrName.Length; i++)
            arr[i] = Make(arrName[i], objParent, x + fStep * i, y, bCollider);
        return arr;
    }

    /// <summary>
    /// The MainCamera tag lets Camera.main find this object, and Host.Tap measures every tap from
    /// this camera's position.
    /// </summary>
    static GameObject MakeCamera(float x, float y)
    {
        GameObject objCamera = new GameObject("Camera");
        objCamera.tag = "MainCamera";
        objCamera.AddComponent<Camera>();
        objCamera.AddComponent<AudioSource>();
        objCamera.AddComponent<CameraFade>();
        objCamera.transform.position = new Vector3(x, y, -100f);
        return objCamera;
    }

    static void BuildSelect()
    {
        GameObject objCamera = MakeCamera(240f, -160f);
        objCamera.AddComponent<SelectStartScript>().enabled = false;
        SelectManagerScript sSelect = objCamera.AddComponent<SelectManagerScript>();

        // The control bar moves with the camera; its indicators carry no collider.
        GameObject objBar = Make("ControlBar", objCamera, 0f, -130f);
        // Starting at -200 with a step of 50, index 5 (title_sound_off) lands at x 50 and index 6
        // (UI_Trophy) at x 100. The next lines read those two indices, so reordering the names
        // moves the sound-on and trophy marks and changes m_arrSound.
        GameObject[] arrButton = Row(new string[] { "title_store", "title_stats", "title_option", "title_achievements", "title_leaderboards", "title_sound_off", "UI_Trophy", "btnMoveHellGate", "UI_sim_option" }, objBar, -200f, 0f, 50f, true);
        // This sits on the same x as title_sound_off but has no collider, so only the off button
        // takes taps.
        GameObject objSoundOn = Make("title_sound_on", objBar, arrButton[5].transform.localPosition.x, 0f);
        // This sits on UI_Trophy's x, 10 higher, without a collider.
        Make("TouchTrophy", objBar, arrButton[6].transform.localPosition.x, 10f);

        // The title page (page 0) and the hell gate page.
        Row(new string[] { "title_Facebook", "Like", "FacebookLike", "Rate", "title_FeedBack", "title_Editor2", "DataTrans" }, null, 90f, -100f, 50f, true);
        Make("DataTrans_Touch", null, 390f, -90f);
        Make("logopremium", null, 240f, -40f);
        // Page n starts at x 480 times n (SCREEN_WIDTH), and 240 is the middle of a page, so this
        // button sits in the middle of the hell gate page; UpdateNotice below uses the same x, 120
        // higher.
        Make("btnHellGate", null, 240f + GameSetting.SCREEN_WIDTH * SelectManagerScript.HELLGATE_SET, -160f, true);

        // The guns of each set on its page, in the table's order.
        int[] arrInSet = new int[GameData.SET_COUNT + 1];
        // arrInSet counts the guns placed so far in each set, and its SET_COUNT + 1 slots let
        // categories 1 to 5 index it directly. A gun's x is 90, plus 480 per set, plus 100 per
        // earlier gun of its set. MP5, the second gun of set 1, gets 90 + 480 + 100 = 670, and
        // Minigun, fourth of set 5, gets 90 + 2400 + 300 = 2790.
        foreach (GunData sGunData in GameData.GUN)
        {
            GameObject objGun = Make(sGunData.strName, null, 90f + GameSetting.SCREEN_WIDTH * sGunData.iCategory + 100f * arrInSet[sGunData.iCategory]++, -160f, true);
            objGun.tag = "Ui_Gun";
        }

        // One scroll text and one bar a page.
        GameObject objScroll = Make("BarScroll", objCamera, 0f, 140f);
        BarScrollScript sScroll = objScroll.AddComponent<BarScrollScript>();
        // There is one slot per page, from 0 up to HELLGATE_SET inclusive, hence the + 1.
        sScroll.m_arrTextScroll = new GameObject[SelectManagerScript.HELLGATE_SET + 1];
        sScroll.m_arrOnBarScroll = new GameObject[SelectManagerScript.HELLGATE_SET + 1];
        for (int i = 0; i <= SelectManagerScript.HELLGATE_SET; i++)
        {
            sScroll.m_arrTextScroll[i] = Make("TextScroll" + i, objScroll, 0f, 0f);
            // Bar i sits at x -90 + 30 i, so bar 0 is at -90 and bar 3 at 0.
            sScroll.m_arrOnBarScroll[i] = Make("OnBarScroll" + i, objScroll, -90f + 30f * i, -15f);
        }

        // The popups stack on y from 2000 upward, 100 apart: PopUpMessage, then the weapon popup,
        // medal, gun info, objective and option.
        GameObject objMessage = Make("PopUpMessage", null, 0f, 2000f);
        Text("Text", objMessage, 0f, 0f);
        // The script is added only after its Text child exists.
        sSelect.m_sPopUpMessage = objMessage.AddComponent<PopUpScript>();
        // SetView walks the message and its Text child, turning off their renderers and colliders,
        // so the popup starts hidden and takes no taps.
        GameManager.instance.SetView(objMessage, false);

        sSelect.m_objControlBar = objBar;
        sSelect.m_objControlBarScroll = objScroll;
        sSelect.m_objControlWeaponPopUp = Make("ControlWeaponPopUp", null, 0f, 2100f);
        sSelect.m_objPopUpMedal = Make("PopUpMedal", null, 0f, 2200f);
        sSelect.m_objPopUpGunInfo = Make("PopUpGunInfo", null, 0f, 2300f);
        sSelect.m_objObjective = Make("Objective", null, 0f, 2400f);
        sSelect.m_objOption = Make("Option", null, 0f, 2500f);
        sSelect.m_objUpdateNotice = Make("UpdateNotice", null, 240f + GameSetting.SCREEN_WIDTH * SelectManagerScript.HELLGATE_SET, -40f);
        // Slot 0 holds the sound-off button and slot 1 the sound-on mark.
        sSelect.m_arrSound = new GameObject[] { arrButton[5], objSoundOn };
        sSelect.m_sndSelect = new AudioClip { name = "select" };
        sSelect.MovingTime = 0.3f;
        sSelect.m_fTouchMove = 30f;
    }

    static void BuildResultHellGate()
    {
        // This camera is placed at y 160, while the select scene's camera is at -160.
        GameObject objCamera = MakeCamera(240f, 160f);
        objCamera.AddComponent<Animation>();
        ResultHellGateScript sResult = objCamera.AddComponent<ResultHellGateScript>();

        // back1 holds the rank on the left, and back2 holds the level, counts and buttons on the
        // right, 240 apart.
        GameObject objBack = Make("back1", objCamera, -120f, 0f);
        GameObject objRank = Make("TextRank", objBack, 0f, 80f);
        Make("YourRankBar", objRank, -16f, 0f);

        objBack = Make("back2", objCamera, 120f, 0f);
        GameObject objLevel = Make("Level", objBack, 0f, 60f);
        // ExText.SetText writes the TextMesh that Text has just added.
        Text("Text_Lv", objLevel, -40f, 0f).AddComponent<ExText>();
        Make("UI_icon", objLevel, -100f, 0f);
        Make("UI_result_exp", objLevel, 0f, -20f);
        // The particle object starts inactive.
        Make("GradeParticle", objLevel, 0f, 0f).active = false;
        GameObject objInfo = Make("Info", objBack, 0f, 0f);
        Text("Text_NumKill", objInfo, 0f, 20f);
        Text("Text_NumPlayCount", objInfo, 0f, 0f);
        Text("Text_NumBonusScore", objInfo, 0f, -20f);
        // This makes five buttons from x -100 to 100, 50 apart, under back2.
        Row(new string[] { "Revenge", "Quit", "Store", "LeaderBoard", "Berserk" }, objBack, -100f, -120f, 50f, true);

        GameObject objBar = Make("Bar_Upper", objCamera, 0f, 130f);
        Make("Trophy", objBar, -200f, 0f, true);
        // The glow sits on the same spot as Trophy, but only Trophy has a collider.
        GameObject objGlow = Make("TrophyGlow", objBar, -200f, 0f);
        Make("TrophyGlowA", objGlow, 0f, 0f);
        Make("TrophyGlowB", objGlow, 0f, 0f);
        GameObject objScore = Make("Score", objBar, -60f, 0f);
        Text("Text_HellGateHighScore", objScore, 0f, 10f);
        Text("Text_HellGateOver", objScore, 0f, -10f);
        Make("Text_HellGateNew", objScore, 40f, 0f);
        Text("Text_NumGp", objBar, 60f, 0f);
        foreach (string strShare in new string[] { "Facebook", "Twitter" })
        {
            // Facebook sits at x 150 and Twitter at 200. Each holder has a same-named child button
            // with a collider and a Bonus child 10 above it. GameManager.SetFaceBook and
            // SetTwitter find Bonus under the object given, and Host.Tap picks the same-named
            // object with a collider, which is the inner button.
            GameObject objShare = Make(strShare, objBar, strShare == "Facebook" ? 150f : 200f, 0f);
            Make("Bonus", Make(strShare, objShare, 0f, 0f, true), 0f, 10f);
        }

        sResult.m_objPopUpGrade = Make("PopUpGrade", null, 0f, 2000f);
        sResult.m_objPopUpReward = Make("PopUpReward", null, 0f, 2100f);
        sResult.m_objPopUpTrophy = Make("PopUpTrophy", null, 0f, 2200f);
        sResult.m_objPopUpTrophy.AddComponent<Animation>();
        // These three come from Engine.Prefab rather than Make, so the loop below gives each one
        // the Renderer and TextMesh that Text gives scene objects.
        sResult.m_objTextPrivateRank = Engine.Prefab("RankText");
        sResult.m_objTextPrivateKilled = Engine.Prefab("RankKilled");
        sResult.m_objFeedBonus = Engine.Prefab("FeedBonus");
        foreach (GameObject objPrefab in new GameObject[] { sResult.m_objTextPrivateRank, sResult.m_objTextPrivateKilled, sResult.m_objFeedBonus })
        {
            objPrefab.AddComponent<Renderer>();
            objPrefab.AddComponent<TextMesh>();
        }
        sResult.m_sndSelect = new AudioClip { name = "select" };
        sResult.m_sndResult = new AudioClip { name = "result" };
        sResult.m_sndSns = new AudioClip { name = "sns" };
        // The test popups act only in the game's test mode.
        sResult.bTestLevel = true;
        sResult.bTestHellReward = true;
        sResult.bTestTrophy = true;
    }
}
