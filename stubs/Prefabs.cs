// The prefabs (the host's part, as the prefab assets would hold them): each screen is built in code. A script's
// public reference fields are filled with child objects of the field's type named after the field (arrays as
// NAME0, NAME1, ...), wired before Awake; sprites, fonts and clips are blank placeholders named the same way.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Prefabs
{
    internal static readonly Dictionary<string, Func<GameObject>> All = new Dictionary<string, Func<GameObject>>
    {
        ["Prefabs/Loading"] = Loading,
        ["Prefabs/GameMenu"] = GameMenu,
        ["PrivacyUI/PrivacyUI01"] = Privacy,
        ["Game_FruitMa/Prefabs/Game_FruitMaUI"] = FruitMa,
        ["Cherry/Prefabs/Game_CherryUI"] = Cherry,
        ["Cherry/Prefabs/CompareUI01"] = Compare,
        ["Cherry/Prefabs/BigWin02"] = () => Screen<Ani_BigWin>("BigWin02").gameObject,
        ["Cherry/Prefabs/BigWin03"] = () => Screen<Ani_BigWin>("BigWin03").gameObject,
        ["S8Fruit/Prefabs/BigWin"] = () => Screen<Ani_BigWin>("BigWin").gameObject,
        ["Cherry/Prefabs/Jp_CoinFly_B10"] = () => new GameObject("Jp_CoinFly_B10"),
        ["Cherry/Prefabs/Jp_CoinFly_B50"] = () => new GameObject("Jp_CoinFly_B50"),
        ["Cherry/Prefabs/Jp_CoinFly_BAll"] = () => new GameObject("Jp_CoinFly_BAll"),
    };

    // Array sizes by field name.
    static readonly Dictionary<string, int> Sizes = new Dictionary<string, int>
    {
        ["Txt_MyBet"] = 8, ["BTN_Bet"] = 8, ["ImgBTN_Bet"] = 8, ["Tx_Fruit1"] = 8, ["Tx_Fruit2"] = 8, ["Sound_Tx"] = 2,
        ["L_RunLight"] = 22, ["Txt_LuckRate"] = 5, ["Img_LuckBall"] = 5, ["Roll_Tx"] = 18, ["Roll_Img"] = 4,
        ["R_Light"] = 24, ["Tx_Spr"] = 2, ["Img_Slt"] = 3, ["Txt_Line"] = 10,
    };

    static GameObject Loading()
    {
        var s = Screen<Ani_Loading>("Loading");
        s.Txt_Load.text = "Loading";
        return s.gameObject;
    }

    static GameObject GameMenu()
    {
        var s = Screen<Ani_GameMenu>("GameMenu");
        Box(s.Tip, s.Js_Tip);
        Buttons(s, "", "BTN_S8Fruit", "BTN_Cherry", "BTN_GetPoint", "BTN_MoreGame", "BTN_Exit");
        return s.gameObject;
    }

    static GameObject Privacy()
    {
        var s = Screen<PrivacyUI>("PrivacyUI01");
        ((Text)Make(typeof(Text), "Txt_Privacy", s.gameObject, Sizes)).text = "Privacy Policy";
        Buttons(s, "", "BTN_OK");
        return s.gameObject;
    }

    static GameObject FruitMa()
    {
        var s = Screen<PlayFruitMa>("Game_FruitMaUI");
        for (int i = 0; i < 5; i++) s.Js_AniLuckBall.Txt_LuckRate[i].text = "x" + Ma_Data.LuckBall_Rate[i];
        s.Js_AniLuckBall.gameObject.SetActive(false);
        foreach (var light in new[] { s.WinLight, s.WinLuckLight })
        {
            Attach(light, typeof(Ani_WinLight), Sizes);
            light.SetActive(false);
        }
        s.WaitUI.SetActive(false);
        Box(s.Tip, s.Js_Tip);
        Buttons(s, "Fun_", "BTN_Spin", "BTN_BetClear", "MyBTN_SoundOff=Fun_Btn_SoundOff", "BTN_GameExit=Fun_Btn_GameExit");
        Buttons(s, "Fun_", s.BTN_Bet.Select(b => b.gameObject.name).ToArray());
        return s.gameObject;
    }

    static GameObject Cherry()
    {
        var s = Screen<PlayCherry>("Game_CherryUI", 9);
        s.PayTableUI.gameObject.SetActive(false);
        s.WaitUI.SetActive(false);
        Box(s.Tip, s.Js_Tip);
        Make(typeof(Ani_RunLight), "RunLight", s.gameObject, Sizes);
        Buttons(s, "Fun_", "BTN_Spin", "BTN_Stop", "BTN_Compare", "BTN_AddSCore=Fun_BTN_AddScore", "BTN_AutoPlay", "BTN_BetMax",
            "BTN_BetAdd", "BTN_BetSub", "BTN_PayTable", "MyBTN_SoundOff=Fun_Btn_SoundOff", "BTN_GameExit=Fun_Btn_GameExit");
        return s.gameObject;
    }

    static GameObject Compare()
    {
        var s = Screen<Ani_CompaerUI>("CompareUI01", 4);
        s.Line_Rate = new[] { 1, 2, 3, 4, 5, 6, 8, 10, 20, 50 };
        Buttons(s, "FUN_", "BTN_Slt", "BTN_Slt01", "BTN_Slt02", "BTN_Exit=FUN_BTN_CompareExit");
        return s.gameObject;
    }

    static T Screen<T>(string name, int rolls = 0) where T : MonoBehaviour
    {
        var sizes = new Dictionary<string, int>(Sizes) { ["Js_Roll"] = rolls };
        return (T)Attach(new GameObject(name), typeof(T), sizes);
    }

    static object Make(Type type, string name, GameObject parent, Dictionary<string, int> sizes)
    {
        if (type == typeof(RectTransform)) return parent.transform;
        if (type != typeof(GameObject) && !type.IsSubclassOf(typeof(Component)))
        {
            var asset = (UnityEngine.Object)Activator.CreateInstance(type);
            asset.name = name;
            return asset;
        }
        var go = new GameObject(name);
        go.transform.parent = parent.transform;
        return type == typeof(GameObject) ? go : Attach(go, type, sizes);
    }

    static Component Attach(GameObject go, Type type, Dictionary<string, int> sizes)
    {
        // Unity's AddComponent of a Button adds no Image; here each built button gets one, so
        // Button.image is never null.
        if (type == typeof(Button)) go.AddComponent<Image>();
        if (type == typeof(TextMesh)) go.AddComponent<Renderer>();
        var c = go.AddComponent(type);
        if (c is MonoBehaviour) Wire(c, sizes);
        return c;
    }

    // Scripts come last, so that a Js_NAME script can sit on the object NAME (Js_Tip on Tip).
    static void Wire(Component c, Dictionary<string, int> sizes)
    {
        var fields = c.GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
        foreach (var f in fields.OrderBy(f => f.FieldType.IsSubclassOf(typeof(MonoBehaviour))))
        {
            Type type = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
            if (!type.IsSubclassOf(typeof(UnityEngine.Object)) || f.GetValue(c) != null) continue;
            if (f.FieldType.IsArray)
            {
                // An array with no size entry is left unset (null unless the script initialises
                // it), whereas Unity gives a serialized array field from a prefab an empty array,
                // not null.
                var items = Array.CreateInstance(type, sizes.TryGetValue(f.Name, out int n) ? n : 0);
                for (int i = 0; i < n; i++) items.SetValue(Make(type, f.Name + i, c.gameObject, sizes), i);
                if (n > 0) f.SetValue(c, items);
                continue;
            }
            var host = f.Name.StartsWith("Js_") ? c.GetType().GetField(f.Name.Substring(3))?.GetValue(c) as GameObject : null;
            f.SetValue(c, host != null ? Attach(host, type, sizes) : Make(type, f.Name, c.gameObject, sizes));
        }
    }

    // A message box starts hidden; its touch targets have a collider and a renderer.
    static void Box(GameObject tip, Component box)
    {
        tip.SetActive(false);
        foreach (var (field, name) in new[] { ("obj_OK", "AllMessage_OK"), ("obj_NO", "AllMessage_NO"), ("obj_GO", "AllMessage_GO"), ("obj_Close", "AllMessageCloseBTN") })
        {
            var target = (GameObject)box.GetType().GetField(field).GetValue(box);
            target.name = name;
            target.AddComponent<Collider>();
            target.AddComponent<Renderer>();
        }
    }

    // Each button calls the script's method of the button's name with the prefix, or the one after "=".
    static void Buttons(MonoBehaviour s, string prefix, params string[] names)
    {
        foreach (var entry in names)
        {
            var parts = entry.Split('=');
            var button = s.gameObject.Tree().Select(g => g.GetComponent<Button>()).FirstOrDefault(b => b != null && b.gameObject.name == parts[0])
                ?? (Button)Make(typeof(Button), parts[0], s.gameObject, Sizes);
            button.onClick.AddListener((Action)Delegate.CreateDelegate(typeof(Action), s, parts.Length > 1 ? parts[1] : prefix + parts[0]));
        }
    }
}
