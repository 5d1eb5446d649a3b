/*
 * Register binds each scene name to a builder with Host, and each builder creates objects, adds
 * components and fills their public fields and button callbacks directly. Splash sets up the ad
 * SDK's sequences and unit IDs, and a Loading component that loads MainMenu on its own. MainMenu
 * wires the menu panels and a selector of 15 level buttons. GamePlay wires GameManager's panels,
 * then builds 15 level roots through Levels. Progress and Controls are static so the level
 * builders can reach them; Controls is emptied before those builders run and copied into
 * GameManager after they finish.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

/// <summary>
/// The scenes, as code that builds each one where the editor would hold a scene file: Splash (the
/// first), MainMenu, LoadingScene and GamePlay. The levels of GamePlay are built in Levels.
/// </summary>
public static class Scenes
{
    /// <summary>GamePlay's progress bar and the level controls that GameManager turns off.</summary>
    public static Slider Progress;
    /// <summary>
    /// Cleared at the start of every GamePlay build, so entries from an earlier build never reach
    /// the new GameManager.
    /// </summary>
    public static readonly List<GameObject> Controls = new List<GameObject>();

    /// <summary>
    /// LoadingScene needs no builder method of its own, because its scene is a single object
    /// carrying the LoadingScene component.
    /// </summary>
    public static void Register()
    {
        Host.Register("Splash", Splash);
        Host.Register("MainMenu", MainMenu);
        Host.Register("LoadingScene", () => Build.Obj("LoadingScene", null).AddComponent<LoadingScene>());
        Host.Register("GamePlay", GamePlay);
    }

    /// <summary>
    /// The argument order differs from the field order: skipFirst first, then both fallbacks, then
    /// the rotation itself as params. For example, Sequence(true, EMPTY, EMPTY, A, B) gives
    /// adSequence {A, B} with skipFirst set.
    /// </summary>
    static AdSequence Sequence(bool skipFirst, AdNetwork failOver, AdNetwork failOver2, params AdNetwork[] networks)
    {
        return new AdSequence { adSequence = networks, failOver = failOver, failOver2 = failOver2, skipFirst = skipFirst };
    }

    static void Splash()
    {
        // Built inactive; CrossPromo.showZalrefenAds later activates this root, and the panel
        // under it shows with it.
        GameObject promo = Build.Inactive("ZalrefenCrossPromo", null);
        promo.AddComponent<CrossPromo>();
        Build.UI("CrossPromo.Panel", promo.transform);

        ZalrefenSdk sdk = Build.Obj("ZalrefenSdk", null).AddComponent<ZalrefenSdk>();
        // The first rotation holds only EMPTY. The second skips its first show and has EMPTY
        // fallbacks. The third falls back to APPLOVIN, then UNITYADS.
        sdk.adSequences = new[]
        {
            Sequence(false, AdNetwork.EMPTY, AdNetwork.EMPTY, AdNetwork.EMPTY),
            Sequence(true, AdNetwork.EMPTY, AdNetwork.EMPTY, AdNetwork.ADMOBHOUSEINTERSTITIAL, AdNetwork.SABLOINTERSTITIAL, AdNetwork.UNITYREWARDEDADS),
            Sequence(false, AdNetwork.APPLOVIN, AdNetwork.UNITYADS, AdNetwork.ADMOBINTERSTITIAL, AdNetwork.UNITYADS, AdNetwork.APPLOVIN),
        };
        // The chained assignment sets all three flags to true.
        sdk.admobBanner = sdk.admobNative = sdk.hideNativeOnStart = true;
        sdk.admobBannerPosition = AdPosition.Bottom;
        sdk.admobNativePosition = AdPosition.Top;
        sdk.gpMoreFunURL = "https://play.google.com/store/apps/developer?id=Example+Games";
        sdk.gpAdmobBannerID = "banner-unit";
        sdk.gpAdmobInterstitialID = "interstitial-unit";
        sdk.gpAdmobNativeID = "native-unit";
        sdk.gpAdmobHouseInterstitialID = "house-interstitial-unit";
        sdk.developerName = "example-games";
        sdk.ZalrefenCrossPromo = promo;

        // The LoadingBar fill starts at 0, so the bar is empty until Loading moves it.
        Loading loading = Build.Obj("Loading", null).AddComponent<Loading>();
        loading.autoload = true;
        loading.level = "MainMenu";
        loading.load = Build.UI("LoadingBar", loading.transform).AddComponent<Image>();
        loading.load.fillAmount = 0;
        loading.text = Build.Text("LoadingText", loading.transform);
    }

    static void MainMenu()
    {
        Build.Obj("Music", null).AddComponent<DontDestroyOnLoad>().gameObject.AddComponent<AudioSource>();
        Build.Obj("SkyboxRotator", null).AddComponent<SkyboxRotator>().Skyboxes = new[]
        {
            new Material { name = "Sky.Day" }, new Material { name = "Sky.Dusk" }, new Material { name = "Sky.Cloudy" },
        };

        Transform canvas = Build.UI("Canvas", null).transform;
        MainMenuUI menu = Build.Obj("MainMenuUI", null).AddComponent<MainMenuUI>();
        GameObject main = Build.UI("MainMenu", canvas);
        menu.mainpn = main.AddComponent<CanvasGroup>();
        menu.MainMenu = main;
        menu.helpScreen = Build.UI("HelpScreen", canvas, false);
        Build.Button("Help.Back", menu.helpScreen.transform, menu.btn_help_Back);
        Transform exit = Build.Panel("ExitPanel", canvas);
        // Build.Panel returns the panel's inner content. The panel object stored here is that
        // content's grandparent.
        menu.exit_Panel = exit.parent.parent.gameObject;
        Build.Button("Yes", exit, menu.btn_Exit_Yes);
        Build.Button("No", exit, menu.btn_Exit_No);
        Transform rate = Build.Panel("RatePanel", canvas);
        menu.rate_Us_Panel = rate.parent.parent.gameObject;
        Build.Button("RateNow", rate, menu.btn_rate_Now);
        Build.Button("RateLater", rate, menu.btn_rate_Later);

        LevelSelection levels = Build.UI("LevelSelection", canvas, false).AddComponent<LevelSelection>();
        menu.panelLevel = levels;
        // Play runs menu.btn_Play and then levels.Level_IN, in that order.
        menu.play = Build.Button("Play", main.transform, () => { menu.btn_Play(); levels.Level_IN(); }).transform;
        menu.buttons = new[]
        {
            Build.Button("Help", main.transform, menu.btn_help).transform,
            Build.Button("Exit", main.transform, menu.btn_Exit).transform,
            Build.Button("RateUs", main.transform, () => menu.rate_Us_Panel.SetActive(true)).transform,
            Build.Button("MoreFun", main.transform, menu.btn_More_Fun).transform,
            Build.Button("RemoveAds", main.transform, menu.btn_RemoveAds).transform,
        };
        // The Play button and every other menu button start at zero scale, so none of them can be
        // seen until something scales them up.
        menu.play.localScale = Vector3.zero;
        foreach (Transform button in menu.buttons)
            button.localScale = Vector3.zero;
        // An empty array, not null, so code that loops over Arms finds nothing to do.
        menu.Arms = new Transform[0];

        Transform panel = levels.transform;
        levels.Levelpn = levels.gameObject.AddComponent<CanvasGroup>();
        levels.pleaseWait = Build.UI("PleaseWait", panel);
        levels.mainMenu = main;
        levels.levelSelection = levels.gameObject;
        levels.left = Build.UI("Levels.Left", panel);
        levels.rigth = Build.UI("Levels.Right", panel);
        levels.title = Build.UI("Levels.Title", panel).transform;
        levels.backbtn = Build.Button("Levels.Back", panel, levels.btn_back).transform;
        // Play and the level panel's play button are the same transform.
        levels.playbtn = menu.play;
        levels.levelsPanel = Build.UI("LevelsPanel", panel).transform;
        levels.levelsPanel.gameObject.AddComponent<CanvasGroup>();
        // These arrays hold 15 entries, matching the 15 buttons the loop makes. Index i belongs to
        // level i + 1.
        levels.levels = new CanvasGroup[15];
        levels.locked = new Sprite[15];
        for (int i = 0; i < 15; i++)
        {
            // The copy matters. The for variable i is a single variable shared by every lambda, so
            // without the copy every button would pass 16. With it, the Level3 button calls
            // btnSelectLevel(3).
            int level = i + 1;
            GameObject button = Build.Button("Level" + level, levels.levelsPanel, () => levels.btnSelectLevel(level));
            levels.levels[i] = button.AddComponent<CanvasGroup>();
            levels.locked[i] = new Sprite { name = "Locked" + level };
            GameObject icon = Build.UI("Level" + level + ".Icon", button.transform);
            icon.AddComponent<Image>();
            Build.UI("Level" + level + ".Lock", icon.transform);
        }
        levels.lockSprite = new Sprite { name = "Lock" };
        levels.unlocksprite = new Sprite { name = "Unlock" };
    }

    static void GamePlay()
    {
        GameObject holder = Build.Obj("Game Manager", null);
        GameManager gm = holder.AddComponent<GameManager>();
        // Set here so that GameManager.instance refers to this object as soon as the scene is
        // built.
        GameManager.instance = gm;
        gm.audiosource = holder.AddComponent<AudioSource>();
        Transform ui = holder.transform;

        gm.pnGamePlay = Build.UI("GamePlay", ui);
        Build.Button("Pause", gm.pnGamePlay.transform, gm.btn_pause);
        // Progress and gm.progress hold the same slider.
        Progress = gm.progress = Build.UI("Progress", gm.pnGamePlay.transform).AddComponent<Slider>();

        Transform pause = Build.Panel("Pause", ui);
        gm.pnPause = pause.parent.parent.gameObject;
        Build.Button("Resume", pause, gm.btn_resume);
        Build.Button("Pause.Replay", pause, gm.btn_Replay);
        Build.Button("Pause.MainMenu", pause, gm.btn_MainMenu);

        Transform complete = Build.Panel("LevelComplete", ui);
        gm.pnLevelComplete = complete.parent.parent.gameObject;
        gm.nextButton = Build.Button("Next", complete, gm.btn_Next);
        Build.Button("Complete.Replay", complete, gm.btn_Replay);
        Build.Button("Complete.MainMenu", complete, gm.btn_MainMenu);
        Build.Button("MoreFun", complete, gm.btn_moreFun);
        // Placed under the LevelComplete panel object itself, not under its inner content.
        gm.userexp = Build.UI("UserExp", gm.pnLevelComplete.transform);
        Transform ask = Build.UI("UserExp.Ask", gm.userexp.transform).transform;
        Build.Button("Like", ask, () => gm.UserExp("Like"));
        Build.Button("Dislike", ask, () => gm.UserExp("Dislike"));
        // An x scale of 0 squashes the thanks message to nothing until it is scaled up.
        Build.UI("UserExp.Thanks", gm.userexp.transform).transform.localScale = new Vector3(0, 1, 1);

        Transform over = Build.Panel("GameOver", ui);
        gm.pnGameOver = over.parent.parent.gameObject;
        Build.Button("GameOver.Replay", over, gm.btn_Replay);
        Build.Button("GameOver.MainMenu", over, gm.btn_MainMenu);
        // The inner content of all three panels starts with x scale 0. Scaling x back to 1 is what
        // makes each one visible.
        foreach (Transform content in new[] { pause, complete, over })
            content.localScale = new Vector3(0, 1, 1);

        gm.pnPleaseWait = Build.UI("PleaseWait", ui);
        gm.blacksreen = Build.UI("BlackScreen", ui);
        // Alpha 1 makes the black screen fully opaque.
        gm.blacksreen.AddComponent<Image>().color = new Color(0, 0, 0, 1);

        MissionStatement mission = Build.UI("MissionStatement", null).AddComponent<MissionStatement>();
        // Empty, so the mission has no text entries.
        mission.mission = new MissionStatement.missionText[0];
        mission.txtMission = Build.Text("MissionText", mission.transform);
        mission.hint = Build.Text("HintText", mission.transform);
        mission.panelMission = Build.UI("MissionPanel", mission.transform).AddComponent<CanvasGroup>();
        Build.Button("Briefing", mission.transform, mission.btnOpenBriefingAutoclose);

        CarControls car = Build.Obj("CarControls", null).AddComponent<CarControls>();
        // These are input axis and button names that CarControls reads by name.
        car.steer = "Horizontal";
        car.gas_brake = "Vertical";
        car.handbrake = "Handbrake";

        LevelManager manager = Build.Obj("LevelManager", null).AddComponent<LevelManager>();
        gm.levelManager = manager;
        // Level N goes in Levels[N - 1], which is the slot LevelManager.Awake looks up from the
        // saved level.
        manager.Levels = new GameObject[15];
        Controls.Clear();
        Action<Transform>[] levels =
        {
            Levels.L1, Levels.L2, Levels.L3, Levels.L4, Levels.L5, Levels.L6, Levels.L7, Levels.L8,
            Levels.L9, Levels.L10, Levels.L11, Levels.L12, Levels.L13, Levels.L14, Levels.L15,
        };
        // Each root is made inactive under the manager and handed to its builder. For example, i =
        // 4 makes "L5" and passes it to Levels.L5.
        for (int i = 0; i < 15; i++)
        {
            manager.Levels[i] = Build.Inactive("L" + (i + 1), manager.transform);
            levels[i](manager.Levels[i].transform);
        }
        // Copied only after all 15 builders have run, so gm.controls holds everything they added
        // to Controls.
        gm.controls = Controls.ToArray();
    }
}
