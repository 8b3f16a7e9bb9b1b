using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;

/// <summary>
/// A level "Parkour&lt;chapter&gt;.&lt;stage&gt;", loaded into 014gameStart: the runner "Ren" on the ground, the
/// finish, the level's settings (Barrierproperties) and the four loaders that read the level's tables
/// (Resources/Data/Levels/&lt;level&gt;/) and take their obstacles, NPCs, scenery, coins and chest from
/// Resources; those prefabs are registered here from the rows. The runner starts at x -4800, the finish
/// stands at -2200, and the ground's top is at y -20.
/// </summary>
public static class LevelScene
{
    const float StartX = -4800, FinishX = -2200, Top = -20, Tile = 470f;

    /// <summary>The prompts Parkour readies a special move for (RightClickedPlay counts all but ShanBi).</summary>
    static readonly string[] Moves = { "KongFan", "CeShen", "XiaHua", "ShanBi", "LiHou", "XuanGua", "KuaLan", "LingKong", "JinDianTi",
        "TeShu_LaoBo", "TeShu_SiJi", "TeShu_MiShu", "TeShu_DaShen", "TeShu_XingGan", "TeShu_LingDao", "TeShu_QiGai", "TeShu_TianQiao" };

    [Scene("Parkour*")]
    static void Level(string scene) { Level(scene, scene); }

    /// <summary>The tutorial stage (customs 99, noLevel 99): XinShou's tips on a chapter 1 level with the
    /// hurdle, the somersault and a low footbridge deck before the finish (the runner that touches a
    /// "Ding" stands on it), whose jump falls from high enough for the umbrella.</summary>
    [Scene("XinShou")]
    static void Tutorial() { Level("XinShou", "Parkour1.3"); }

    /// <summary>Builds level `scene` from the tables of level `data` (its chapter is the first digit of
    /// `data`, its stage the digits after the dot).</summary>
    public static void Level(string scene, string data)
    {
        int ch = data.First(char.IsDigit) - '0';
        string dir = Path.Combine(Resources.Root, "Data", "Levels", data);
        Func<string, TextAsset> table = f => new TextAsset(File.ReadAllText(Path.Combine(dir, f + ".xml")));
        Func<string, string[]> names = f => XDocument.Parse(table(f).text).Root.Elements("table").Select(e => (string)e.Attribute("name")).ToArray();
        string[] zhangAi = names("ZhangAi");
        foreach (string n in zhangAi) Register("GameObJect/ZhangAi/" + ch + "/" + n, () => Obstacle(n));
        foreach (string n in names("HuDong")) Register("GameObJect/HuDong/" + ch + "/" + n, () => Npc(n));
        foreach (string n in names("ChangJing").Where(n => n != "Camera2")) Register("GameObJect/ChangJing/" + ch + "/" + n, () => Scenery(n, ch));

        Barrierproperties bp = Build.Add<Barrierproperties>("Barrierproperties");
        bp.chapter_num = ch;
        // The stage's place in the game (Global.strLevels): the tenth, 4-1, is the boss stage that starts with one life.
        bp.level_num = Array.IndexOf(Global.strLevels, data) + 1;
        bp.time = 88;
        bp.juli = FinishX - StartX;
        bp.TeShu_Num = zhangAi.Count(n => Moves.Contains(n) && n != "ShanBi");
        bp.JinBi_Num = names("JinBi").Count(n => n == "JinBi");

        Runner();
        GameObject ground = Build.Obj("DiMian", null, typeof(BoxCollider), typeof(Rigidbody));
        ground.transform.position = new Vector3(-3000, Top - 5, 0);
        ground.transform.localScale = new Vector3(6000, 10, 100);
        Still(ground);
        Build.Obj("DiMian2", ground, typeof(BoxCollider));

        GameObject finish = Trigger(Build.Obj("ZhongDian"), 20, 200);
        finish.transform.position = new Vector3(FinishX, -10, 0);
        if (ch == 1)
        {
            // The bus at the stop drives the runner off; Parkour passes the level 200 units on.
            Moving(finish);
            Build.Obj("Bus", finish);
            Actor("s001", finish);
            finish.AddComponent<Bus>();
        }
        if (ch == 3)
        {
            Actor("DaKaJi_P", finish);
            Still(Build.Obj("women", null, typeof(Rigidbody))).transform.position = new Vector3(FinishX + 30, -10, 0);
        }
        if (ch == 1 || ch == 2)
        {
            // The door by the start: its opening lets the run begin (AnimalTest sets Parkour.KaiMen_Load).
            GameObject door = Actor("KaiMen", null);
            door.transform.position = new Vector3(StartX + 10, -10, 0);
            door.AddComponent<HuDong>().Anim_Name = "kaimen";
        }

        GameObject gui = Build.Obj("ShiJianBuZu", null, typeof(GUITexture));
        gui.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0f);
        Build.Obj("TeXiao_TeShu", null, typeof(GUITexture), typeof(TeXiao_TeShu)).transform.localScale = new Vector3(0, 0, 1);
        Effect("TeXiao_TiaoYue");
        foreach (string e in new[] { "000", "001", "002", "003", "007", "009" }) Effect("AnimationItem" + e);
        GameObject tips = Build.Obj("TeShuTiShi");
        for (int i = 1; i <= 3; i++) Build.Obj("TeShuTiShi" + i, tips, typeof(GUITexture)).guiTexture.enabled = false;
        tips.AddComponent<TeShuTiShi_Play>();

        Build.Obj("ZhangAi");
        Build.Obj("HuDong");
        Build.Obj("TeShu");
        Build.Obj("DaoJu");
        GameObject loading = Build.Obj("Loaders");
        loading.AddComponent<ChangJingLoading>().Text_ChangJing = table("ChangJing");
        loading.AddComponent<ZhangAiLoading>().Text_JinBi = table("ZhangAi");
        loading.AddComponent<HuDongLoading>().Text_JinBi = table("HuDong");
        loading.AddComponent<JinBi>().Text_JinBi = table("JinBi");

        if (scene == "XinShou") Build.Add<XinShou>("XinShou");
        // The side-step is taught where it is first offered (action a05: stages 4, 5, 12).
        if (scene == "Parkour2.4") Build.Add<XinShou1>("XinShou1");
    }

    static void Register(string path, Func<GameObject> prefab) { Engine.Prefabs[path] = prefab; }

    /// <summary>The runner: Parkour and its helpers, the four bodies, the blood overlay and the camera.</summary>
    static void Runner()
    {
        GameObject ren = Build.Obj("Ren", null, typeof(Rigidbody), typeof(CapsuleCollider), typeof(ZhuangBei), typeof(Parkour),
            typeof(KongZhi), typeof(RenDongZuo), typeof(CameraZoom), typeof(GouMai));
        ren.transform.position = new Vector3(StartX, Top + 15, -1);
        ren.rigidbody.useGravity = false;
        CapsuleCollider body = ren.GetComponent<CapsuleCollider>();
        body.radius = 5;
        body.height = 20;
        ren.GetComponent<Parkour>().Collider_Ren = body;
        for (int i = 1; i <= 4; i++) Actor("Ren" + i, ren);
        Actor("BiXue", ren).renderer.enabled = false;
        Camera camera = Build.Add<Camera>("Camera", ren);
        camera.orthographicSize = 65;
        camera.transform.localPosition = new Vector3(25, 12, -50);
        ZhuangBei zb = ren.GetComponent<ZhuangBei>();
        zb.fashions = Common.Data("tables.xml");
        zb.zhuangbei_obj = Outfits;
    }

    /// <summary>The outfit pieces the runner wears (MaoZi, LingDai, YiFu, XieZi, YuSan), made once: Global
    /// keeps them for the next levels, as assets outlive scenes.</summary>
    static GameObject[] outfits;
    static GameObject[] Outfits
    {
        get
        {
            if (outfits == null || outfits[0] == null)
                outfits = new[] { "MaoZi", "LingDai", "YiFu", "XieZi", "YuSan" }.Select(n => Parts(Build.Prefab(n))).ToArray();
            return outfits;
        }
    }

    /// <summary>A Spine part: skeleton (blank art), renderer and the project's animator.</summary>
    public static GameObject Actor(string name, GameObject parent) { return Parts(Build.Obj(name, parent)); }

    static GameObject Parts(GameObject g)
    {
        g.AddComponent<MeshRenderer>();
        g.AddComponent<SkeletonAnimation>().skeletonDataAsset = new SkeletonDataAsset();
        g.AddComponent<AnimalTest>();
        return g;
    }

    /// <summary>An effect (EffectAnimationManager) with its hidden, looping Item.</summary>
    static void Effect(string name)
    {
        GameObject g = Build.Obj(name);
        GameObject item = Build.Obj("Item", g);
        SkeletonAnimation sa = item.AddComponent<SkeletonAnimation>();
        sa.skeletonDataAsset = new SkeletonDataAsset();
        sa.loop = true;
        ItemAnimationOp op = item.AddComponent<ItemAnimationOp>();
        op.AnimationManager = g.AddComponent<EffectAnimationManager>();
        op.SkeletonAnimation = sa;
        g.GetComponent<EffectAnimationManager>().Item = item;
        item.SetActive(false);
    }

    static GameObject Trigger(GameObject g, float width, float height)
    {
        BoxCollider box = g.GetComponent<BoxCollider>() ?? g.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = new Vector3(width, height, 100);
        return g;
    }

    /// <summary>A body that stays put (kinematic): the ground, a bridge, the lift.</summary>
    static GameObject Still(GameObject g)
    {
        Rigidbody r = g.GetComponent<Rigidbody>();
        r.useGravity = false;
        r.isKinematic = true;
        return g;
    }

    /// <summary>No gravity: a body that moves only by the velocity its script gives it.</summary>
    static GameObject Moving(GameObject g)
    {
        g.AddComponent<Rigidbody>().useGravity = false;
        return g;
    }

    /// <summary>GameObJect/ZhangAi/&lt;chapter&gt;/&lt;name&gt;: a trigger that Parkour answers by its name, with
    /// the warning "symbol" for a move and the parts its own script looks for.</summary>
    static GameObject Obstacle(string name)
    {
        GameObject g = Build.Prefab(name);
        if (name != "TianQiao" && name != "TiLi") Trigger(g, 30, 40);
        if (Moves.Contains(name)) Build.Obj("symbol", g, typeof(MeshRenderer));
        switch (name)
        {
            case "Keng":
                // A narrow hole in the ground's top: a jump clears it, and Parkour puts a fallen runner
                // back 20 units on, past it.
                Trigger(g, 10, 4).GetComponent<BoxCollider>().center = new Vector3(0, Top + 10, 0);
                Build.Obj("Cube", g);
                break;
            case "RuKou":
                // The passage's own floor "DiMian1" while the ground is off, until "ChuKou".
                Still(g.AddComponent<Rigidbody>().gameObject);
                GameObject passage = Build.Obj("DiMian1", g, typeof(BoxCollider));
                passage.transform.localPosition = new Vector3(110, Top - 5 + 10, 0);
                passage.transform.localScale = new Vector3(220, 10, 100);
                break;
            case "TiLi":
                // A health pickup: it heals when the runner comes within 10 units.
                g.AddComponent<TiLi>();
                break;
            case "Xiao":
                Moving(g);
                Build.Obj("Cube", g);
                Build.Obj("Cube0", g);
                break;
            case "LaJiTong": Actor("s004", g); g.AddComponent<LaJiTong>(); break;
            case "NiLu": Actor("s005", g); g.AddComponent<NiLu>(); break;
            case "SheShui": Actor("s006", g); g.AddComponent<SheShui>(); break;
            case "TianQiao":
                // A footbridge: its deck "Ding" goes when the runner passes under "QiaoXia".
                Still(g.AddComponent<Rigidbody>().gameObject);
                Build.Obj("QiaoXia", g);
                GameObject deck = Build.Obj("Ding", g, typeof(BoxCollider));
                deck.transform.localPosition = new Vector3(0, 45, 0);
                deck.transform.localScale = new Vector3(120, 10, 100);
                g.AddComponent<TianQiao>();
                break;
            case "JinDianTi":
                // The lift: its car "DianTi_shang" and the floor "DiMian" that Parkour turns on at the top,
                // 187 above the ground.
                Still(g.AddComponent<Rigidbody>().gameObject);
                Actor("DianTi_shang", g);
                GameObject floor = Build.Obj("DiMian", g, typeof(BoxCollider));
                floor.transform.localPosition = new Vector3(0, Top + 187 - 4 + 10, 0);
                floor.transform.localScale = new Vector3(100, 10, 100);
                floor.collider.enabled = false;
                break;
        }
        return g;
    }

    /// <summary>GameObJect/HuDong/&lt;chapter&gt;/&lt;name&gt;: a moving NPC or vehicle (trigger, rigidbody) with
    /// its script and the animated part it finds by name.</summary>
    static GameObject Npc(string name)
    {
        GameObject g = Moving(Trigger(Build.Prefab(name), 20, 40));
        switch (name)
        {
            case "Che": g.AddComponent<Che>().Animal = Actor("Animal", g); g.GetComponent<Che>().SuDu = 50; break;
            case "DaShen": Actor("ren1", g); g.AddComponent<DaShen>(); break;
            case "LaoBo": Actor("LiuGou", g); g.AddComponent<LaoBo>(); break;
            case "NPC": Actor("Animal", g); g.AddComponent<NPC>(); break;
            case "Bus": Build.Obj("Bus", g); Actor("s001", g); g.AddComponent<Bus>(); break;
            case "MiShu": Build.Obj("MiShu_P", g); Actor("ren2", g); g.AddComponent<MiShu>(); break;
            case "SiJi": Actor("s002", g); g.AddComponent<SiJi>(); break;
            case "LingDao": Actor("LingDao_P", g); g.AddComponent<LingDao>(); break;
            default:
                // QiGai, XingGan, XiangJiaoPi: a figure that starts its animation as the runner comes.
                Parts(g).AddComponent<HuDong>().Anim_Name = "go";
                break;
        }
        return g;
    }

    /// <summary>GameObJect/ChangJing/&lt;chapter&gt;/&lt;layer&gt;: a background tile that follows the runner and
    /// copies itself ahead (chapter 3's layers also follow it up).</summary>
    static GameObject Scenery(string name, int ch)
    {
        GameObject g = Build.Prefab(name);
        switch (name)
        {
            case "YuanJing":
                if (ch == 3) g.AddComponent<YuanJing3>(); else g.AddComponent<YuanJing>();
                break;
            case "HouJing":
                Moving(g);
                if (ch == 3) { HouJing3 h = g.AddComponent<HouJing3>(); h.HouJing_Size_X = Tile; h.HouJing_Num = ch; }
                else { HouJing h = g.AddComponent<HouJing>(); h.HouJing_Size_X = Tile; h.HouJing_Num = ch; }
                break;
            case "ZhongJing":
                ZhongJing z = Moving(g).AddComponent<ZhongJing>();
                z.ZhongJing_Size_X = Tile;
                z.ZhongJing_Num = ch;
                break;
            case "QianJing":
                if (ch == 3) { QianJing3 q = g.AddComponent<QianJing3>(); q.QianJing_Size_X = Tile; q.QianJing_Num = ch; }
                else { QianJing q = g.AddComponent<QianJing>(); q.QianJing_Size_X = Tile; q.QianJing_Num = ch; }
                break;
        }
        return g;
    }

    /// <summary>The level camera: the dialogues the runner's encounters play (AnimationManager), and the
    /// camera that pausing turns off.</summary>
    [Prefab("GameObJect/ChangJing/Camera2")]
    static GameObject Camera2()
    {
        GameObject g = Build.Prefab("Camera2", typeof(Camera));
        Dialogues(g);
        return g;
    }

    /// <summary>An AnimationManager on `g` with its 17 clips "1101".."1117" (each an AnimationOp that hides
    /// itself at its end; Parkour waits for dialogue "11xx" to go).</summary>
    public static AnimationManager Dialogues(GameObject g)
    {
        AnimationManager am = g.AddComponent<AnimationManager>();
        am.AnimationList = new GameObject[17];
        for (int i = 0; i < 17; i++)
        {
            GameObject clip = Build.Obj((1101 + i).ToString(), g);
            SkeletonAnimation sa = clip.AddComponent<SkeletonAnimation>();
            sa.skeletonDataAsset = new SkeletonDataAsset();
            AnimationOp op = clip.AddComponent<AnimationOp>();
            op.AnimationManager = am;
            op.SkeletonAnimation = sa;
            clip.SetActive(false);
            am.AnimationList[i] = clip;
        }
        return am;
    }

    [Prefab("GameObJect/JinBi")]
    static GameObject Coin() { return Build.Prefab("JinBi", typeof(MeshRenderer)); }

    [Prefab("GameObJect/BaoXiang")]
    static GameObject Chest() { return Trigger(Build.Prefab("BaoXiang", typeof(BaoXiang)), 20, 20); }

    [Prefab("GameObJect/YuSan")]
    static GameObject Umbrella()
    {
        GameObject g = Parts(Build.Prefab("YuSan"));
        g.renderer.enabled = false;
        return g;
    }

    [Prefab("GameObJect/ChangJing/Yu")]
    static GameObject Rain() { return Build.Prefab("Yu", typeof(Yu)); }
}
