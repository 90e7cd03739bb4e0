// The game's three scenes, built in code on the engine stand-in; sprites and clips are blank assets with a name.
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// The order of registration is the build index that Application.LoadLevel(int) uses: Menu 0,
    /// LevelGame 1, GamePlay 2.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("Menu", Menu);
        Engine.AddScene("LevelGame", LevelGame);
        Engine.AddScene("GamePlay", GamePlay);
    }

    static void Menu()
    {
        // Every scene opens with the tagged camera, because Press maps positions to the pointer
        // through Camera.main.
        Camera();
        Button<cls_menu_btn>("btn_play", 0, 1);
        Button<cls_menu_btn>("btn_sound", -1, -1);
        Button<cls_menu_btn>("btn_rate", 0, -1);
        Button<cls_menu_btn>("btn_more", 1, -1);
        new GameObject("quangcao").AddComponent<cls_quangcao>();
    }

    static void LevelGame()
    {
        Camera();
        cls_select_level_ctrl select = new GameObject("select_level").AddComponent<cls_select_level_ctrl>();
        select._max_level = 24;
        // The level button and its text child are built in the scene and then taken out of it by
        // Prefab, so they remain only as the template stored in _go_btn_level.
        GameObject level = Button<cls_btn_next_level>("btn_level", 0, 0);
        Child(level, "txt_level", 0, 0).AddComponent<tk2dTextMesh>();
        select._go_btn_level = Prefab(level);
        Button<cls_btn_next_ctrl>("btn_pre", -1, -3.2f);
        Button<cls_btn_next_ctrl>("btn_next", 1, -3.2f);
        Button<cls_btn_next_ctrl>("btn_back", 0, -4.2f);
    }

    static void GamePlay()
    {
        Camera();
        cls_gameplay_ctrl gameplay = new GameObject("gameplay").AddComponent<cls_gameplay_ctrl>();
        cls_zombie_ctrl zombies = new GameObject("zombie_ctrl").AddComponent<cls_zombie_ctrl>();
        gameplay._txt_heart = Text("txt_heart", -1.5f, 4.6f);
        gameplay._txt_thunder = Text("txt_thunder", -0.5f, 4.6f);
        gameplay._txt_boom = Text("txt_boom", 0.5f, 4.6f);
        gameplay._txt_score = Text("txt_score", 1, 4.6f);
        Button<cls_gameplay_btn>("btn_pause", 1.6f, 4.6f);
        cls_btn_boom boom = Button<cls_btn_boom>("btn_boom", -1, -4.2f).GetComponent<cls_btn_boom>();
        cls_btn_thunder thunder = Button<cls_btn_thunder>("btn_thunder", 1, -4.2f).GetComponent<cls_btn_thunder>();
        Wall("wallLeft", -2.2f, 0);
        Wall("wallRight", 2.2f, 0);
        Wall("wallBottom", 0, -5);

        // The two pickups are prefabs that differ only in their name and _item.
        GameObject itBoom = Pickup("itBoom", Item.boom), itThunder = Pickup("itThunder", Item.thunder);
        cls_zom6_move zom6 = Zombie<cls_zom6_move>("zom6", "zombie");
        zom6._sprite_dead = Asset<Sprite>("zom6_dead");
        zom6.thunders = new[] { Asset<Sprite>("zom6_burnt") };
        zom6._click = Asset<AudioClip>("click");
        zom6.itBoom = itBoom;
        zom6.itThunder = itThunder;
        // zom6 is set up directly and made a prefab only here, whereas Walker makes its own
        // prefab; the array order is zombie, nv, zom6.
        zombies._zombie = new[] { Walker("zombie").gameObject, Walker("nv").gameObject, Prefab(zom6.gameObject) };
        boom.boom = Effect<CircleCollider2D>("bomb", "boom");
        thunder.thunder = Effect<BoxCollider2D>("bolt", "thunder");
        // Text returns the mesh, so its object is taken before it is made a prefab.
        gameplay._tip = Prefab(Text("tip", 0, 0).gameObject);
        gameplay._go_pause = Dialog("pause", "btn_resume", "btn_menu", "btn_replay");
        gameplay._go_nextlevel = Dialog("nextlevel", "lbl_score", "btn_menu", "btn_replay", "btn_next");
        gameplay._go_gameover = Dialog("gameover", "lbl_level", "lbl_score", "btn_menu", "btn_replay");
    }

    static void Camera()
    {
        // The MainCamera tag is what Camera.main looks up; a z of -10 means the position
        // conversion gives a screen z of 10 for objects at z 0.
        GameObject go = Make("Main Camera", 0, 0);
        go.tag = "MainCamera";
        go.transform.position = new Vector3(0, 0, -10);
        go.AddComponent<UnityEngine.Camera>();
        go.AddComponent<cls_system>();
    }

    /// <summary>
    /// The Vector2 becomes a Vector3 with z 0.
    /// </summary>
    static GameObject Make(string name, float x, float y)
    {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector2(x, y);
        return go;
    }

    /// <summary>
    /// x and y are world coordinates: setting the parent afterwards does not move the child.
    /// </summary>
    static GameObject Child(GameObject parent, string name, float x, float y)
    {
        GameObject go = Make(name, x, y);
        go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>
    /// Returns its argument, so a builder can end with this call.
    /// </summary>
    static GameObject Prefab(GameObject go)
    {
        Engine.Prefab(go);
        return go;
    }

    /// <summary>
    /// A blank asset told apart only by its name, which Show prints for sprites.
    /// </summary>
    static T Asset<T>(string name) where T : Object, new()
    {
        return new T { name = name };
    }

    /// <summary>
    /// Components are added in this order, which is also the order in which SendMessage reaches
    /// them; the BoxCollider2D is what lets Press and Collide reach the button at all.
    /// </summary>
    static GameObject Button<T>(string name, float x, float y) where T : Component, new()
    {
        GameObject go = Make(name, x, y);
        go.AddComponent<tk2dSprite>();
        go.AddComponent<BoxCollider2D>();
        go.AddComponent<tk2dButton>();
        go.AddComponent<T>();
        return go;
    }

    static tk2dTextMesh Text(string name, float x, float y)
    {
        return Make(name, x, y).AddComponent<tk2dTextMesh>();
    }

    /// <summary>
    /// The tag equals the name, so the hit command addresses a wall by it, as in "hit zombie(Clone)
    /// wallBottom".
    /// </summary>
    static void Wall(string name, float x, float y)
    {
        GameObject go = Make(name, x, y);
        go.tag = name;
        go.AddComponent<BoxCollider2D>();
    }

    static GameObject Pickup(string name, Item item)
    {
        GameObject go = Make(name, 0, 0);
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<CircleCollider2D>();
        go.AddComponent<cls_click_item>()._item = item;
        return Prefab(go);
    }

    /// <summary>
    /// The sprite is an asset with the object's own name, while the tag is given separately: zom6
    /// is tagged zombie.
    /// </summary>
    static T Zombie<T>(string name, string tag) where T : Component, new()
    {
        GameObject go = Make(name, 0, 0);
        go.tag = tag;
        go.AddComponent<SpriteRenderer>().sprite = Asset<Sprite>(name);
        go.AddComponent<Animator>();
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<PolygonCollider2D>();
        go.AddComponent<AudioSource>();
        return go.AddComponent<T>();
    }

    /// <summary>
    /// A walker carries its own name as its tag, so zombie and nv get the tags zombie and nv.
    /// </summary>
    static cls_move Walker(string name)
    {
        cls_move move = Zombie<cls_move>(name, name);
        move.deadEnemy = Asset<Sprite>(name + "_dead");
        move.thunders = new[] { Asset<Sprite>(name + "_burnt") };
        move._click = Asset<AudioClip>("click");
        Prefab(move.gameObject);
        return move;
    }

    static GameObject Effect<T>(string name, string tag) where T : Collider2D, new()
    {
        GameObject go = Make(name, 0, 0);
        go.tag = tag;
        // The collider starts disabled, so Press and Collide ignore the effect until something
        // enables it.
        go.AddComponent<T>().enabled = false;
        go.AddComponent<Animator>();
        go.AddComponent<AudioSource>();
        go.AddComponent<cls_destroy>();
        return Prefab(go);
    }

    static GameObject Dialog(string name, params string[] parts)
    {
        GameObject go = Make(name, 0, 0);
        go.tag = "dialog";
        // Labels go down the middle and buttons across one row: for nextlevel, lbl_score sits at
        // (0, 1), and btn_menu, btn_replay and btn_next sit at x -0.5, 0.5 and 1.5 with y -1.
        for (int i = 0; i < parts.Length; i++)
        {
            if (parts[i].StartsWith("lbl_")) Child(go, parts[i], 0, 1 - i).AddComponent<tk2dTextMesh>();
            else
            {
                GameObject button = Button<cls_btn_dialog>(parts[i], i - 1.5f, -1);
                // The reparenting matters: Prefab at the end takes children out of the scene only
                // through the transform hierarchy.
                button.transform.parent = go.transform;
            }
        }
        return Prefab(go);
    }
}
