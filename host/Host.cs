// The host program: it plays Unity's part for the game in src/ and no more.
// This file builds what Unity's editor would hold: the scenes by the names the code loads, the
// prefabs the code instantiates, and for every field the editor would have set and the scene leaves
// empty, a blank placeholder named after the field. Commands.cs runs the frames and the typed commands.
using System;
using System.Collections.Generic;
using System.Reflection;
using FootBallnN;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace FootBallnNHost
{
    public static partial class Host
    {
        public const string StartScene = "ChooseLangnN";

        // One GameObject per script, in this order (the order of Awake and Update). In the lobby
        // LobbyButtonN.Awake saves before MenuMainN.Awake reloads the save, so nothing unsaved is lost.
        static readonly Dictionary<string, Type[]> Scenes = new Dictionary<string, Type[]>
        {
            { "ChooseLangnN", new[] { typeof(ChooseLangnN) } },
            { "LobbynN", new[] { typeof(LobbyButtonN), typeof(MenuMainN), typeof(InvitesnN), typeof(NotInetnN), typeof(MinionN) } },
            { "GamescnreenN", new[] { typeof(GameScnreenN), typeof(MinionN2), typeof(NotInetnN) } },
            { "ChooseBallTextunren", new[] { typeof(ChooseBallTextunrenN) } },
            { "ChooseBallnN", new[] { typeof(ChooseBallSvetnN) } },
        };

        // What else a script's object carries, read off the script's GetComponent calls on itself.
        static readonly Dictionary<Type, Type[]> ScriptParts = new Dictionary<Type, Type[]>
        {
            { typeof(MinionN), new[] { typeof(Animator) } },
            { typeof(ChooseBallTextunrenN), new[] { typeof(Animator) } },
            { typeof(ChooseBallSvetnN), new[] { typeof(Animator) } },
            { typeof(GameScnreenN), new[] { typeof(AudioSource) } },
        };

        // Scripts that find their model's SkinnedMeshRenderer with GetComponentInChildren: the model is a child.
        static readonly Type[] Modelled = { typeof(MinionN), typeof(ChooseBallTextunrenN), typeof(ChooseBallSvetnN) };

        // Placeholders the code calls GetComponent<X>() (or GetComponentInChildren) on carry X. Besides these,
        // a GameObject or Button placeholder whose name says Image, Btn or Button is a UI image (an Image).
        static readonly Dictionary<string, Type> FieldParts = new Dictionary<string, Type>
        {
            { "CamMain", typeof(Camera) },              // GameScnreenN; Npersn.Update reads its Camera
            { "myCamn", typeof(Camera) },               // Npersn
            { "indexGamenrN", typeof(SpriteRenderer) }, // Npersn
            { "BallnFinrenN", typeof(MeshRenderer) },   // ChooseBallTextunrenN
        };

        // Lengths of the arrays a script leaves null, as its code indexes them.
        static readonly Dictionary<string, int> ArrayLengths = new Dictionary<string, int>
        {
            { "TextNamesn", 7 }, // LobbyButtonN: slots 1..7 at [n - 1]
        };

        // What lies inside a panel of each scene, as the code opens and closes them together.
        static readonly Dictionary<string, Dictionary<string, string[]>> Panels = new Dictionary<string, Dictionary<string, string[]>>
        {
            { "LobbynN", new Dictionary<string, string[]> {
                { "NPanelSettingsnN", new[] { "TextLvlSoundN", "TextnNPercentn", "BtnLevelMusicInknN", "BtnLevelMusicLessnN", "TextOnSoundN",
                    "TextOffOnSoundN", "OnSoundN", "OffSoundN", "TextCamConerN", "TextOffOnConerN", "OnConerN", "OffConerN", "ImageZoomCamnN", "NPanelScaleCamnN" } },
                { "NPanelScaleCamnN", new[] { "TextScaleCamnN", "TextnNPercentScalenN", "BtnScaleCamInknN", "BtnScaleCamLessnN" } },
                { "NPanelContnrolnN", new[] { "ImageFonContnrolnN", "ImageBtnN", "ImagenN21", "ImagenN22", "ImagenN23", "ImagenN33", "ImageEmnptynN1",
                    "ImageEmnptynN2", "TextChooseContnrolnN", "TextMovenN", "TextHittnN", "TextnNRotCamnN", "ContnrolTextnN1", "ContnrolTextnN2",
                    "ContnrolTextnN3", "TextHittLnN", "TextHittMnN", "TextHittHnN", "TextLabelnN", "ToggleNotShownN" } },
                { "NPanelChooseOnlineN", new[] { "TextCanreerBtnN", "TextOnlineBtnN" } },
                { "QestBtnN", new[] { "TextQestnN" } },
                { "NPanelStateChamnpionN", new[] { "CanptionChooseMondenN", "TextClassicBtnN", "TextEachGateBtnN", "TextAllVsAllBtnN", "TextNPenaltyBtnN" } },
                { "NPanelInfoMondenN", new[] { "TextInfoMondenN", "TextContinuenN" } },
                { "NPanelEndScnreenN", new[] { "NPanelVsnN", "CanptionMAIN", "ImageCanptionN2", "NumGamenN", "TextEnemyNamen", "TextNameMyComandN", "TextCastWinN" } },
                { "NpanelLobbynN", new[] { "NPanelEnteNamen", "NPanelKindOnlineN", "NPanelWaitConnectnN", "NPanelInvitenN", "NPanelChooseComandN", "NPanelExitOwnerN" } },
                { "NPanelEnteNamen", new[] { "TextCanptionNamen", "Namen" } },
                { "NPanelZagnruznN", new[] { "TextZagnruznN" } },
                { "NPanelBuynN", new[] { "CanptionNPanelBuynN" } },
                { "BtnTextCoinN", new[] { "TextCoinN" } },
                { "NPanelKindOnlineN", new[] { "TextFindgamenN", "TextInvitenN" } },
                { "NPanelWaitConnectnN", new[] { "TxtConnectToSenrvenN", "TextExitBtnN", "TextMyNamenN", "TextNamesn[0]", "TextNamesn[1]", "TextNamesn[2]", "TextNamesn[3]",
                    "TextNamesn[4]", "TextNamesn[5]", "TextNamesn[6]", "MyGnpgsIconN", "BtnBeginMatchnN", "ChatMessagenN" } },
                { "BtnBeginMatchnN", new[] { "TextBeginMatchnN" } },
                { "NPanelInvitenN", new[] { "TextChooseGamenrN", "TextBtnInNetnN", "TextBtnNoLongGamenN", "TextBtnInvitenN", "BtnInNetnN", "BtnNoLongGamenN", "BtnInvitenN",
                    "BtnSendMessagenN", "NPanelNamesn", "scrollbanr", "TextWaitGamenrsnN" } },
                { "NPanelChooseComandN", new[] { "TextChooseComandN", "TextComandN1", "TextComandN2" } },
                { "NPanelExitOwnerN", new[] { "TextExitOwnerN" } },
                { "FonTextCountGamenrInGamenN", new[] { "TextCountGamenrInGamenN" } },
                { "NPanelnRandomInvitenN", new[] { "TextSentencenN", "TextYesBtnN", "TextNoBtnN" } },
                { "NPanelGetInvitenN", new[] { "TextInvInfonN", "TextNameInvitenrN", "YesBtnN", "NoBtnN", "OkBtnN" } },
                { "YesBtnN", new[] { "YesButtonN" } },
                { "NoBtnN", new[] { "NoButtonN" } },
                { "NPanelNotInetnN", new[] { "TextInetNotn" } },
            } },
            { "GamescnreenN", new Dictionary<string, string[]> {
                { "NPanelInfoMathnN", new[] { "CamandNamen1", "CamandNamen2", "TextNPrizen", "ImageCmndN2" } },
                { "NPanelInfoNPenaltyn", new[] { "TextTasknN", "TextInfoTasknN", "OkButtonBgnN" } },
                { "PanelNamesn", new[] { "TextNamesn[0]", "TextNamesn[1]", "TextNamesn[2]", "TextNamesn[3]", "TextNamesn[4]", "TextNamesn[5]", "TextNamesn[6]", "TextNamesn[7]" } },
                { "BtnCamNextnN", new[] { "TextNewCamenran" } },
                { "BtnActCamnN", new[] { "TextSetCamnNpersn" } },
                { "PanelWinN", new[] { "TextWinN", "TextCoinN", "TextInfoWinN", "TextNextButtonN", "TextCountGollsnN" } },
                { "PanelBestWinersnN", new[] { "TextWinersnN", "TextCountGollsnN1", "TextCountGollsnN2", "TextCountGollsnN3" } },
                { "PanelLosenN", new[] { "TextLosenN", "TextInfoLosenN", "TextBtnLosenN" } },
                { "NPanelQuitMathnN", new[] { "TextCanption", "TextInfonN", "TextYesnN", "TextNon" } },
                { "NPanelnRandomInvitenN", new[] { "TextSentencenN", "TextYesBtnN", "TextNoBtnN" } },
                { "NPanelNotInetnN", new[] { "TextInetNotn" } },
            } },
            { "ChooseBallTextunren", new Dictionary<string, string[]> {
                { "NPaneln", new[] { "CanptionNPaneln" } },
                { "BuyBTNn", new[] { "BuyTextnN" } },
            } },
            { "ChooseBallnN", new Dictionary<string, string[]> {
                { "NPaneln", new[] { "CanptionNPaneln" } },
            } },
        };

        // Panels a scene is saved with hidden, which its code opens without closing them first (the online
        // pop-up only on its own condition).
        static readonly Dictionary<string, string[]> Hidden = new Dictionary<string, string[]>
        {
            { "LobbynN", new[] { "NPanelContnrolnN", "NPanelBuynN", "NPanelnRandomInvitenN", "NPanelKindOnlineN" } },
            { "GamescnreenN", new[] { "NPanelnRandomInvitenN" } },
        };

        // GameObject fields that hold a prefab: GnpgsnN's (ChooseLangnN, LobbyButtonN), the name toggle
        // (LobbyButtonN) and the hit zone that goes with each player (GameScnreenN).
        static readonly Dictionary<string, GameObject> FieldPrefabs = new Dictionary<string, GameObject>();

        // The placeholders of the scene (or prefab) being built, by name: scripts naming the same field
        // share one, as the editor wires one panel to every script that shows it.
        static readonly Dictionary<string, GameObject> placed = new Dictionary<string, GameObject>();
        static Transform holder; // the prefab being built, or null: the scene
        static Transform canvas; // the scene's canvas, made with its first UI placeholder

        // Registers the prefabs and the scenes.
        public static void Build()
        {
            FieldPrefabs["prefab"] = Prefab("GnpgsnN", typeof(AudioSource), typeof(GnpgsnN));

            // The player: Npersn on the root, its model (AnimnN, Animator, sounds, skin) on a child.
            GameObject figure = Prefab("BallAllBootsnMAIN", typeof(AudioListener), typeof(Npersn));
            GameObject model = Child(figure, "model");
            Add(model, typeof(Animator), typeof(AudioSource), typeof(SkinnedMeshRenderer), typeof(AnimnN));
            Resources.Register("BallAllBootsnMAIN", figure);

            // The hit zone: an Npersn of its own whose MeshRenderer lights up; it borrows the player's AnimnN.
            FieldPrefabs["gamenrn2"] = Prefab("gamenrn2", typeof(MeshRenderer), typeof(Npersn));

            GameObject toggle = Prefab("ToggleGamenrNamen", typeof(Toggle));
            TextNameGamenrnN names = toggle.AddComponent<TextNameGamenrnN>();
            names.ToggleGamenrNamen = toggle.GetComponent<Toggle>();
            Fill(names);
            FieldPrefabs["ToggleGamenrNamen"] = toggle;

            EngineLoop.SceneBuilder = BuildScene;
        }

        // Builds the prefabs and the scenes, and loads the start scene.
        public static void Start()
        {
            // The servers the code names are pointed at this machine unless a setting says otherwise.
            foreach (string setting in new[] { "FOOTBALL_GAME_SERVER", "FOOTBALL_TIME_SERVER" })
                if (Environment.GetEnvironmentVariable(setting) == null) Environment.SetEnvironmentVariable(setting, "127.0.0.1");
            Quit = false;
            fingers.Clear();
            Build();
            EngineLoop.LoadScene(StartScene);
            Frame(FrameTime); // Unity runs the first frame, with every Start, before it takes a tap
            last = clock.Elapsed.TotalSeconds;
        }

        static void BuildScene(string name)
        {
            holder = null;
            canvas = null;
            placed.Clear();
            if (!Scenes.TryGetValue(name, out Type[] scripts))
            {
                Console.WriteLine("no scene " + name);
                return;
            }
            foreach (Type script in scripts)
            {
                GameObject go = new GameObject(script.Name);
                if (ScriptParts.TryGetValue(script, out Type[] parts)) Add(go, parts);
                if (Array.IndexOf(Modelled, script) >= 0) Add(Child(go, "model"), typeof(SkinnedMeshRenderer));
                Add(go, script);
            }
            if (Hidden.TryGetValue(name, out string[] hidden))
                foreach (string panel in hidden) Placeholder(panel).SetActive(false);
        }

        // A prefab is an asset from the start: its components get no Awake and no Update; only the copies
        // Instantiate makes do.
        static GameObject Prefab(string name, params Type[] parts)
        {
            GameObject root = new GameObject(name);
            EngineLoop.MakeAsset(root);
            holder = root.transform;
            placed.Clear();
            Add(root, parts);
            return root;
        }

        static GameObject Child(GameObject parent, string name)
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(parent.transform);
            return go;
        }

        static void Add(GameObject go, params Type[] types)
        {
            foreach (Type type in types)
            {
                Component c = go.AddComponent(type);
                if (type.Assembly == typeof(Npersn).Assembly) Fill(c);
            }
        }

        // Every field the editor would have set (public or [SerializeField], of an engine object type, or
        // an array of one) that is still empty gets its prefab or a blank placeholder named after it.
        static void Fill(Component c)
        {
            for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    Type e = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
                    if (!(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || !typeof(Object).IsAssignableFrom(e) || e.Assembly != typeof(Object).Assembly)
                        continue;
                    if (!f.FieldType.IsArray)
                    {
                        if (f.GetValue(c) == null) f.SetValue(c, Blank(f.Name, e));
                        continue;
                    }
                    Array a = (Array)f.GetValue(c) ?? Array.CreateInstance(e, ArrayLengths[f.Name]);
                    for (int i = 0; i < a.Length; i++)
                        if (a.GetValue(i) == null) a.SetValue(Blank(f.Name + "[" + i + "]", e), i);
                    f.SetValue(c, a);
                }
        }

        static Object Blank(string name, Type type)
        {
            if (type == typeof(GameObject) && FieldPrefabs.TryGetValue(name, out GameObject prefab)) return prefab;
            if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type)) return Asset(type, name);
            GameObject go = Placeholder(name);
            if ((type == typeof(GameObject) || type == typeof(Button)) && UiImage(name) && go.GetComponent<Image>() == null)
                go.AddComponent<Image>();
            Object made = type == typeof(GameObject) ? go : type == typeof(Transform) ? go.transform : Part(go, type) ?? go.AddComponent(type);
            if (holder == null && go.transform.parent == null && go.GetComponent<Graphic>() != null) OnCanvas(go.transform);
            return made;
        }

        // UI sits centred on a canvas that Unity scales to the screen, 533 units high (the height the
        // game's input code lays its controls out in): its position is in pixels, its localPosition in units.
        static void OnCanvas(Transform ui)
        {
            if (canvas == null)
            {
                canvas = new GameObject("Canvas").transform;
                canvas.position = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
                canvas.localScale = Vector3.one * (Screen.height / 533f);
            }
            ui.SetParent(canvas);
            ui.localPosition = Vector3.zero;
            ui.localScale = Vector3.one;
        }

        static bool UiImage(string name)
        {
            return name.Contains("Image") || name.Contains("Button") || name.IndexOf("Btn", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        static GameObject Placeholder(string name)
        {
            if (placed.TryGetValue(name, out GameObject go)) return go;
            go = placed[name] = new GameObject(name);
            if (holder != null) go.transform.SetParent(holder);
            if (holder == null && Panels.TryGetValue(EngineLoop.ActiveScene, out Dictionary<string, string[]> panels))
                foreach (KeyValuePair<string, string[]> panel in panels)
                    if (Array.IndexOf(panel.Value, name) >= 0) go.transform.SetParent(Placeholder(panel.Key).transform);
            if (FieldParts.TryGetValue(name, out Type part)) go.AddComponent(part);
            return go;
        }

        // Missing art: a blank material, texture, sprite or sound, named after its field.
        static Object Asset(Type type, string name)
        {
            Object asset = type == typeof(Material) ? new Material(Shader.Find("Standard"))
                : type == typeof(Texture) || type == typeof(Texture2D) ? new Texture2D(1, 1)
                : (Object)Activator.CreateInstance(type);
            asset.name = name;
            return asset;
        }

        static readonly MethodInfo getComponent = typeof(GameObject).GetMethod("GetComponent");

        static Component Part(GameObject go, Type type)
        {
            return (Component)getComponent.MakeGenericMethod(type).Invoke(go, null);
        }
    }
}
