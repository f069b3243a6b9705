using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Unity's part that a scene file holds: the objects, the scripts' fields and each button's method.
/// </summary>
public static class Scene
{
    public static void Build()
    {
        var canvas = new GameObject("Canvas") { tag = "main" };
        canvas.AddComponent<CanvasScaler>();
        var click = canvas.AddComponent<playSound>();
        click.playStation = canvas.AddComponent<AudioSource>();
        click.clic = new AudioClip { name = "click" };
        var main = canvas.AddComponent<Main>();
        var native = canvas.AddComponent<Native>();
        var rate = canvas.AddComponent<Rate>();
        canvas.AddComponent<startController>();
        var ads = canvas.AddComponent<ADS>();
        var custom = canvas.AddComponent<customSoundController>();
        var box = canvas.AddComponent<pressOnbox>();
        main.canvas = canvas;
        box.customController = canvas;
        custom.mainCanvas = canvas;

        Label("Status", canvas, "Status");
        main.Btn1 = Label("Btn1", canvas);
        main.startBtn = Tap("StartButton", canvas, main.pressOnStart);
        main.Btn2 = Label("Btn2", main.startBtn.gameObject);
        main.start1 = Obj("Start1", canvas, false);
        main.start2 = Obj("Start2", canvas, false);
        main.start3 = Obj("Start3", canvas, false);
        main.loadingObj = Obj("Loading", canvas, false);
        var check = main.loadingObj.AddComponent<sheckSrv>();
        check.btn1 = main.Btn1;
        check.btn2 = main.Btn2;
        check.onoff = main.startBtn;
        Label("LoadScr", main.loadingObj, "LoadScr");

        main.optionsBtn = Tap("OptionsButton", canvas, main.btnOptions).gameObject;
        main.optionsSpriteon = new Sprite { name = "OptionsOn" };
        main.optionsSpriteoff = new Sprite { name = "OptionsOff" };
        main.optionsBtn.AddComponent<Image>().sprite = main.optionsSpriteon;
        main.btnOptionsAnim = Anim(main.optionsBtn, false);
        main.optionsBtn.AddComponent<firstOpenOptions>().optionsAnim = main.btnOptionsAnim;
        main.options = Obj("Options", canvas, false);
        var volumeButton = Tap("VolumeButton", main.options, main.BtnVolume, "BtnVolume");
        var soundButton = Tap("SoundButton", main.options, main.Btnsound, "BtnSounds");
        var vibroButton = Tap("VibroButton", main.options, main.Btnvibro, "BtnVibro");

        main.volumeLayer = Obj("VolumeLayer", canvas, false);
        var volume = main.volumeLayer.AddComponent<autoChangeVolume>();
        volume.volume = Obj("Volume", main.volumeLayer).AddComponent<Slider>();
        volume.volume.onValueChanged.AddListener(value => volume.onChange());
        volume.percent = Label("Percent", main.volumeLayer);
        Label("AutoChLabel", main.volumeLayer, "AutoCh");
        volume.onOff = Tap("AutoChange", main.volumeLayer, volume.onOffState).gameObject.AddComponent<Text>();

        main.soundLayer = Obj("SoundLayer", canvas, false);
        custom.sounWind1 = Obj("SoundMain", main.soundLayer);
        for (int i = 0; i < 7; i++)
        {
            int index = i;
            var sound = Tap("Sound" + i, custom.sounWind1, () => box.PressOnSound(index), "BtnSounds", (i + 1).ToString());
            sound.gameObject.AddComponent<soundBox>().index = i;
        }
        Tap("YourMelody", custom.sounWind1, () => box.PressOnCustomSound(7), "YourM");
        custom.sounWind2 = Obj("SoundSettings", main.soundLayer, false);
        var settings = custom.sounWind2.AddComponent<SoundSettings>();
        settings.nameSoundText = Label("SongName", custom.sounWind2);
        settings.setTime = Obj("PlayTime", custom.sounWind2).AddComponent<Scrollbar>();
        settings.setTime.onValueChanged.AddListener(value => settings.onChange());
        settings.timeText = Label("Time", custom.sounWind2);
        Label("SoundLabel", custom.sounWind2, "Sound");
        settings.onOff = Tap("SoundSwitch", custom.sounWind2, settings.stateSvitch).gameObject.AddComponent<Text>();
        Label("LimitLabel", custom.sounWind2, "5sec");
        settings.onOff2 = Tap("LimitSwitch", custom.sounWind2, settings.stateSvitch5sec).gameObject.AddComponent<Text>();
        Tap("ChangeMelody", custom.sounWind2, custom.btnChangeMelody, "ChangeM");
        custom.sounWind3 = Obj("SoundChose", main.soundLayer, false);
        native.testParrent = Obj("SongList", custom.sounWind3);

        main.vibroLayer = Obj("VibroLayer", canvas, false);
        for (int i = 0; i < 4; i++)
        {
            int index = i;
            var vibro = i == 0 ? Tap("Vibro0", main.vibroLayer, () => box.PressOnVibro(0), "NoVibr")
                : Tap("Vibro" + i, main.vibroLayer, () => box.PressOnVibro(index), "Vibration", i.ToString());
            vibro.gameObject.AddComponent<vibroBox>().index = i;
        }

        var back = Obj("Back", canvas, false);
        var esc = back.AddComponent<escBtn>();
        Tap(back, esc.press);
        esc.opnionBtn = main.optionsBtn;
        esc.vibroBtn = vibroButton.gameObject;
        esc.soundBtn = soundButton.gameObject;
        esc.volumeBtn = volumeButton.gameObject;
        esc.soundMain = custom.sounWind1;
        esc.soundSettings = custom.sounWind2;
        esc.soundChose = custom.sounWind3;
        esc.soundList = native.testParrent;
        custom.exitBtnM = back;

        main.exitWind = Obj("ExitDialog", canvas, false);
        var exit = main.exitWind.AddComponent<exitChoise>();
        Tap("ExitX", main.exitWind, exit.btnX);
        Tap("Minimize", main.exitWind, exit.btnMin, "Minimize");
        Tap("CloseApp", main.exitWind, exit.btnExit, "ClsAp");

        rate.rateWindow = Obj("RateWindow", canvas, false);
        rate.starWindow = Obj("Stars", rate.rateWindow, false);
        for (int n = 1; n <= 5; n++)
        {
            int stars = n;
            Tap("Star" + n, rate.starWindow, () => rate.presOnStar(stars));
        }
        Tap("RateX", rate.starWindow, () => rate.btnExit(1));
        rate.commentWindow = Obj("Comment", rate.rateWindow, false);
        rate.comment = Anim(rate.commentWindow, false);
        rate.comment.clipLength = 1;
        rate.comment.endEvent = "onAnimationFin";
        var commentEnd = rate.commentWindow.AddComponent<commentEvent>();
        Label("RateScr", rate.commentWindow, "RateScr");
        Label("RateScr2", rate.commentWindow, "RateScr2");
        Label("EntText", rate.commentWindow, "EntText");
        Tap("Send", rate.commentWindow, rate.btnSend, "BtnSend");
        Tap("CommentX", rate.commentWindow, () => rate.btnExit(2));
        rate.thxWindow = commentEnd.thxWind = Obj("Thanks", rate.rateWindow, false);
        Label("ThxScr", rate.thxWindow, "ThxScr");
        Tap("ThanksX", rate.thxWindow, () => rate.btnExit(3));

        ads.adsDialog = Obj("AdsDialog", canvas, false);
        Label("AdsScr", ads.adsDialog, "AdsScr");
        Tap("AdsYes", ads.adsDialog, ads.btnYes, "BtnYes");
        Tap("AdsNo", ads.adsDialog, ads.btnNo, "BtnNo");

        var clap = Obj("Clap", canvas).AddComponent<clapAnimation>();
        clap.clapAnimator_ = Anim(clap.gameObject, true);
        Tap("ClapOpen", clap.gameObject, clap.playOpen);
        Tap("ClapClose", clap.gameObject, clap.playClose);

        var privacy = Obj("Privacy", canvas).AddComponent<privacyPolicy>();
        privacy.ppWind = privacy.gameObject;
        var agree = Obj("Agree", privacy.gameObject);
        privacy.pp = agree.AddComponent<Toggle>();
        privacy.pp.onValueChanged.AddListener(isOn => privacy.onChenge());
        privacy.checkBoxAnim = Anim(agree, true);
        Localized(agree, "Privacy");
        Tap("ReadPP", privacy.gameObject, privacy.readPP, "ReadPP");
        privacy.acept = Tap("Accept", privacy.gameObject, privacy.btnAccept, "Acc");
        privacy.acept.interactable = false;
        privacy.aceptBtnAnim = Anim(privacy.acept.gameObject, false);

        // Prefabs are assets, outside the scene: an inactive holder keeps them from running.
        var prefabs = Obj("Prefabs", null, false);
        native.testChild = Obj("SongRow", prefabs);
        var row = native.testChild.AddComponent<soundEl>();
        Tap(native.testChild, row.playChoise);
        row.name = Label("SongTitle", native.testChild);
        Tap("SongSave", native.testChild, row.saveChoise);
        native.prefabSohwMoreBtn = Obj("ShowMore", prefabs);
        Tap(native.prefabSohwMoreBtn, native.prefabSohwMoreBtn.AddComponent<showMoreElement>().btnShow);
        Localized(native.prefabSohwMoreBtn, "ShowBtn");
    }

    static GameObject Obj(string name, GameObject parent, bool active = true)
    {
        var obj = new GameObject(name);
        if (parent != null) obj.transform.SetParent(parent.transform);
        obj.SetActive(active);
        return obj;
    }

    /// <summary>A Text, with LocalizedText where a key is given.</summary>
    static Text Label(string name, GameObject parent, string key = null, string num = "")
    {
        var obj = Obj(name, parent);
        if (key != null) Localized(obj, key, num);
        return obj.GetComponent<Text>() ?? obj.AddComponent<Text>();
    }

    static void Localized(GameObject obj, string key, string num = "")
    {
        obj.AddComponent<Text>();
        var text = obj.AddComponent<LocalizedText>();
        text.key = key;
        text.num = num;
    }

    static Button Tap(string name, GameObject parent, UnityAction onClick, string key = null, string num = "")
    {
        var obj = Obj(name, parent);
        if (key != null) Localized(obj, key, num);
        return Tap(obj, onClick);
    }

    static Button Tap(GameObject obj, UnityAction onClick)
    {
        var button = obj.AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }

    static Animator Anim(GameObject obj, bool enabled)
    {
        var animator = obj.AddComponent<Animator>();
        animator.enabled = enabled;
        return animator;
    }
}
