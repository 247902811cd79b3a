// The game's two scenes, menu and play, built as the engine would load them from its scene files:
// GameObjects with the game's components, and blank placeholder art and sound that are only names.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Each name maps to a builder that Engine.Load runs after destroying the root objects that are
    /// not kept; registering a name again replaces its builder.
    /// </summary>
    public static void Register()
    {
        Engine.Register("menu", Menu);
        Engine.Register("play", Play);
    }

    /// <summary>
    /// Builds the menu scene while Engine.Load has its loading flag set; only after this returns
    /// does Load enable the new objects that are active in the hierarchy, so objects made inactive
    /// here are skipped by that pass.
    /// </summary>
    static void Menu()
    {
        var mainCamera = MainCamera();
        var utility = mainCamera.gameObject.AddComponent<CameraUtility>();
        utility.screenMode = CameraUtility.ScreenMode.VERTICAL_800_480;
        var back = Make("back camera");
        back.AddComponent<Camera>();
        // bgcame is handed the main camera's Camera component, not its GameObject.
        back.AddComponent<bgcame>().fore = mainCamera;

        // Viewport 0.5, 0.5 is the screen centre.
        var backdrop = Gui("midbg", 0.5f, 0.5f, false);
        // The popup starts inactive, so its yes and no children are inactive in the hierarchy too
        // and Engine.Tap cannot find them until the popup is activated.
        var popup = Sprite("popup", 0, -10, active: false);
        var popupAni = popup.AddComponent<PopupAni>();
        popupAni.midbg = backdrop;
        // Only no gets a reference to the popup's PopupAni; yes is given no fields.
        Sprite("yes", -1, -10, popup).AddComponent<btn_yes>();
        Sprite("no", 1, -10, popup).AddComponent<btn_no>().popup = popupAni;

        var menu = Make("menu");
        Sound(menu, "menu music");
        // GM_menu gets the popup GameObject itself, while btn_no above holds its PopupAni
        // component.
        menu.AddComponent<GM_menu>().popup = popup;
        Sprite("play", 0, -1).AddComponent<menuPlay>();
        Sprite("more", 0, -2).AddComponent<more>();
        var sound = Gui("sound", 0.9f, 0.95f);
        // In Unity's GUITexture layout an inset of -32, -32, 64, 64 is a 64-pixel square centred
        // on the viewport point: on a 480 by 800 screen the centre is 432, 760 and the square
        // spans 400 to 464 by 728 to 792.
        sound.GetComponent<GUITexture>().pixelInset = new Rect(-32, -32, 64, 64);
        var soundButton = sound.AddComponent<soundoff>();
        soundButton.son = Art("sound on");
        soundButton.soff = Art("sound off");
        sound.AddComponent<GuiScale>();
        // Twelve sprites named game 1 to game 12; the banner starts on games[0], which is the same
        // object as the first entry of the array given to xmlBehavier.
        var games = Enumerable.Range(1, 12).Select(n => new Sprite { name = "game " + n }).ToArray();
        var banner = Make("banner", 0, -3);
        banner.AddComponent<SpriteRenderer>().sprite = games[0];
        banner.AddComponent<xmlBehavier>().texture = games;
        banner.AddComponent<SortingLayer>();

        // The intro dialog starts inactive and is shared: CameraUtility.dialog and CheckRun.intro
        // point at the same GameObject.
        var intro = Gui("intro", 0.5f, 0.5f, false);
        intro.AddComponent<StartDialog>().checkbanner = true;
        utility.dialog = intro;
        Make("checkrun").AddComponent<CheckRun>().intro = intro;

        var music = Make("music");
        // Sound returns the source it adds, so SoundBackground and PlaySoundController get the
        // AudioSource on their own object.
        music.AddComponent<SoundBackground>().source = Sound(music, "music");
        var voice = Make("voice");
        var delayed = voice.AddComponent<PlaySoundController>();
        delayed.source = Sound(voice, "welcome");
        // isNowPlay and time are set before this builder returns and Load enables the voice
        // object.
        delayed.isNowPlay = true;
        delayed.time = 1f;
    }

    /// <summary>
    /// Builds the play scene: live objects first, then the prefabs, which leave the scene together
    /// at the very end.
    /// </summary>
    static void Play()
    {
        var mainCamera = MainCamera();
        mainCamera.gameObject.AddComponent<cameraResize>();
        mainCamera.gameObject.AddComponent<CameraFollow>();
        Make("pool").AddComponent<ObjectPool>();

        // digits[n] is the art named n, for n from 0 to 9, and the same array goes to guiScore and
        // pointShow.
        var digits = Enumerable.Range(0, 10).Select(n => Art(n.ToString())).ToArray();
        var next = Gui("next", 0.5f, 0.5f, false);
        // gameOver starts inactive, so its restart and home children are inactive in the hierarchy
        // and cannot be tapped until it is shown.
        var gameOver = Gui("gameover", 0.5f, 0.5f, false);
        var finalScore = gameOver.AddComponent<guiScore>();
        finalScore.number = digits;
        finalScore.y = -350;
        Sprite("restart", -1, -1, gameOver).AddComponent<restart>();
        Sprite("home", 1, -1, gameOver).AddComponent<home>();
        // The ink overlay sits at viewport 0, 0, the bottom left, and starts inactive; muc gets
        // three full-screen opaque textures.
        var ink = Gui("ink", 0, 0, false);
        ink.AddComponent<muc>().tex = new[] { Ink("ink 1"), Ink("ink 2"), Ink("ink 3") };

        var manager = Make("manager");
        Sound(manager, "play music");
        var game = manager.AddComponent<Manager>();
        // Manager holds the three GUI objects that start inactive: next, game over and ink.
        game.next = next;
        game.guiGameOver = gameOver;
        game.mucef = ink;
        // A one-element array holding the level up clip.
        game.audio = new[] { Clip("level up") };
        var hud = Make("hud").AddComponent<pointShow>();
        hud.number = digits;
        hud.health = Art("heart");
        hud.box = Art("box");
        var pauseButton = Gui("pause", 0.92f, 0.95f).AddComponent<pause>();
        pauseButton.pau = Art("pause");
        pauseButton.play = Art("resume");

        // Fish start at x -3 or 3. Fish-layer fish leave through the far side's area; the others
        // meet an "all" area first.
        Area("all left", -3.7f, 0.2f, "all");
        Area("all right", 3.7f, 0.2f, "all");
        Area("left", -4.3f, 0.6f, "left");
        Area("right", 4.3f, 0.6f, "right");

        var prefabs = new List<GameObject>();
        // Collects every prefab so they can all be taken out of the scene together after the last
        // one is wired.
        GameObject Prefab(GameObject go)
        {
            prefabs.Add(go);
            return go;
        }
        // star is made before coin because coin needs it as pre_star.
        var star = Prefab(Make("star"));
        var sorting = Particles(star).AddComponent<particle>();
        sorting.layer = "fg";
        sorting.order = 11;
        star.AddComponent<destroy>().timeAlive = 1f;
        var coin = Prefab(Sprite("coin")).AddComponent<coinEffect>();
        coin.target = new Vector3(-0.9f, -2.6f, 0);
        coin.audio = Clip("coin");
        coin.pre_star = star;
        var burst = Prefab(Particles(Make("burst")));
        burst.AddComponent<particleObover>();
        // fire and bomb below share this one explosion prefab.
        var explosion = Prefab(Particles(Make("explosion"))).AddComponent<Explosion>();
        explosion.sound = Clip("explosion");
        var small = Prefab(Sprite("bubble small"));
        var medium = Prefab(Sprite("bubble medium"));
        var big = Prefab(Sprite("bubble big"));

        // Builds a Fish-layer fish whose InputFish gets all three bubble sizes, the burst, the
        // coin and a pop clip; basestyle is the only setting that differs between the two normal
        // fish, and each call makes a fresh pop clip object.
        InputFish Normal(string name, int basestyle)
        {
            var fish = Prefab(Fish(name, "Fish")).AddComponent<InputFish>();
            fish.basestyle = basestyle;
            fish.adjust = new Vector3(0.2f, 0.1f, 0);
            fish.pre_bubble_small = small;
            fish.pre_bubble_medium = medium;
            fish.pre_bubble_big = big;
            fish.pre_bubble_bom = burst;
            fish.pre_coin = coin.gameObject;
            fish.sound = Clip("pop");
            return fish;
        }
        // The special fish differ in layer and component: catfish on FishMeo, squid on FishMuc,
        // firefish and firebreather on Default, bomb on Bom. Of these, only the catfish gets the
        // medium and big bubbles besides the small one, and none gets a coin.
        var cat = Prefab(Fish("catfish", "FishMeo")).AddComponent<Fish_8_effect>();
        cat.pre_bubble_small = small;
        cat.pre_bubble_medium = medium;
        cat.pre_bubble_big = big;
        cat.pre_bubble_bom = burst;
        cat.sound = Clip("meow");
        var squid = Prefab(Fish("squid", "FishMuc")).AddComponent<mucEffect>();
        squid.pre_bubble_small = small;
        squid.pre_bubble_bom = burst;
        squid.sound = Clip("squirt");
        var fire = Prefab(Fish("firefish", "Default")).AddComponent<caluaeff2>();
        fire.pre_bubble_small = small;
        fire.pre_bubble_bom = burst;
        fire.bomef = explosion.gameObject;
        fire.sound = Clip("fire");
        var bomb = Prefab(Fish("bomb", "Bom")).AddComponent<bomeffect>();
        bomb.pre_bubble_small = small;
        bomb.pre_bubble_bom = burst;
        bomb.bomef = explosion.gameObject;
        bomb.sound = Clip("boom");
        var breather = Prefab(Fish("firebreather", "Default"));
        // The flame is a child of the breather, so Engine.Prefab takes it out of the scene with
        // its parent and Instantiate copies it along with the fish.
        var flame = Sprite("fire", 1, 0, breather);
        // Tagged lua and given its own collider, the flame takes part in trigger checks apart from
        // the fish body.
        flame.tag = "lua";
        flame.AddComponent<BoxCollider2D>();
        flame.AddComponent<luaeffect>();
        breather.AddComponent<caluaeffect>().luaeffect = flame;

        // Normal runs here, inside the array, so both normal fish are added to prefabs after the
        // firebreather.
        Make("emitter").AddComponent<Emitter>().fishs = new[]
        {
            Normal("fish1", 1).gameObject, Normal("fish2", 2).gameObject, cat.gameObject, squid.gameObject,
            fire.gameObject, bomb.gameObject, breather,
        };
        // Runs last so every reference above is set first. Engine.Prefab removes each object and
        // its children from the scene list, so Load, which enables only objects still in that
        // list, gives them no Awake or OnEnable; they serve only as templates for Instantiate.
        prefabs.ForEach(go => Engine.Prefab(go));
    }

    /// <summary>
    /// Tagged MainCamera so Camera.main finds it while its object is active; z -10 places it behind
    /// the sprites at z 0.
    /// </summary>
    static Camera MainCamera()
    {
        var go = Make("Main Camera");
        go.tag = "MainCamera";
        go.transform.position = new Vector3(0, 0, -10);
        return go.AddComponent<Camera>();
    }

    /// <summary>
    /// Every object is made at z 0. With a null parent it stays a root object, which is what
    /// Engine.Load destroys on the next load, taking its children with it.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.position = new Vector3(x, y, 0);
        go.transform.parent = parent?.transform;
        go.SetActive(active);
        return go;
    }

    static GameObject Sprite(string name, float x = 0, float y = 0, GameObject parent = null, bool active = true)
    {
        var go = Make(name, x, y, parent, active);
        // The sprite is new art named after its object.
        go.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
        return go;
    }

    /// <summary>A GUITexture at a viewport position, 0 to 1 from the bottom left.</summary>
    static GameObject Gui(string name, float x, float y, bool active = true)
    {
        var go = Make(name, x, y, null, active);
        // The texture is new art named after its object.
        go.AddComponent<GUITexture>().texture = Art(name);
        return go;
    }

    static GameObject Fish(string name, string layer)
    {
        var fish = Sprite(name);
        fish.layer = LayerMask.NameToLayer(layer);
        // Fish boxes are 1 wide and 0.8 tall, the figures used in the area example above.
        fish.AddComponent<BoxCollider2D>().size = new Vector3(1, 0.8f, 0);
        return fish;
    }

    static GameObject Particles(GameObject go)
    {
        // Returns the same object so the call can be chained with Make or Prefab.
        go.AddComponent<ParticleSystem>();
        go.AddComponent<Renderer>();
        return go;
    }

    static void Area(string name, float x, float width, string type)
    {
        var area = Make(name, x);
        // Each area is a box of the given width and 10 tall, centred at x and y 0.
        area.AddComponent<BoxCollider2D>().size = new Vector3(width, 10, 0);
        area.AddComponent<DestroyArea>().type = type;
    }

    static AudioSource Sound(GameObject go, string clip)
    {
        // Callers that drop the returned source, such as the menu and play music, still leave it
        // on the object.
        var source = go.AddComponent<AudioSource>();
        source.clip = Clip(clip);
        return source;
    }

    /// <summary>
    /// Each call makes a new object, so two calls with the same name give two distinct textures.
    /// </summary>
    static Texture Art(string name) => new Texture { name = name };

    static AudioClip Clip(string name) => new AudioClip { name = name };

    /// <summary>A screen-sized ink placeholder, every pixel opaque.</summary>
    static Texture2D Ink(string name)
    {
        // 480 by 800 matches the default screen size that Engine.Reset sets; the loop sets all
        // 384,000 pixels to opaque black, since a new Texture2D starts clear.
        var ink = new Texture2D(480, 800) { name = name };
        for (int x = 0; x < ink.width; x++)
            for (int y = 0; y < ink.height; y++) ink.SetPixel(x, y, new Color(0, 0, 0, 1));
        return ink;
    }
}
