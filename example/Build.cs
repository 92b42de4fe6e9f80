// Small helpers for laying out the scenes' objects in code, as the Unity editor would hold them.
using StandIns;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Each helper makes a fresh GameObject on every call and builds on Obj, so two calls with the
    /// same name give two separate objects.
    /// </summary>
    public static class Build
    {
        public static GameObject Obj(string name, Transform parent = null, float x = 0f, float y = 0f)
        {
            GameObject go = new GameObject(name);
            // Passing false keeps the local values as they are, so the localPosition set next is
            // measured from the parent.
            if (parent != null) go.transform.SetParent(parent, false);
            // With no parent the object sits at the scene root and x, y are world coordinates; z
            // is always 0.
            go.transform.localPosition = new Vector3(x, y);
            return go;
        }

        public static T Add<T>(string name, Transform parent = null, float x = 0f, float y = 0f) where T : Component
        {
            return Obj(name, parent, x, y).AddComponent<T>();
        }

        // A Text, with a LocalizedText when it shows a key from the language files.
        public static Text Txt(string name, Transform parent, string key = null)
        {
            Text t = Add<Text>(name, parent);
            if (key != null) t.gameObject.AddComponent<LocalizedText>().key = key;
            return t;
        }

        public static Button Btn(string name, Transform parent, UnityAction onClick = null, float x = 0f, float y = 0f)
        {
            GameObject go = Obj(name, parent, x, y);
            // This Image is the one callers later reach through GetComponent<Image>() to set a
            // sprite or hide it.
            go.AddComponent<Image>();
            Button b = go.AddComponent<Button>();
            // With no action the Button has no listener yet; callers such as the station add
            // theirs afterwards.
            if (onClick != null) b.onClick.AddListener(onClick);
            return b;
        }

        public static Slider Sld(string name, Transform parent, float min = 0f, float max = 1f)
        {
            Slider s = Add<Slider>(name, parent);
            s.minValue = min;
            s.maxValue = max;
            return s;
        }

        public static GameObject Panel(string name, Transform parent, bool active = false)
        {
            GameObject go = Obj(name, parent);
            go.AddComponent<Image>();
            // Panels start hidden unless active is true, as for the order buy page.
            go.SetActive(active);
            return go;
        }

        // A prefab asset: no messages, not found by Find; Instantiate makes live copies.
        public static GameObject Prefab(string name)
        {
            return Host.Prefab(new GameObject(name));
        }

        public static Sprite Sprite(string name)
        {
            return new Sprite { name = name };
        }

        public static Sprite[] Sprites(string name, int count)
        {
            Sprite[] s = new Sprite[count];
            // Sprites("GarbageBin", 4) names them GarbageBin0 to GarbageBin3; a count of 0 gives
            // an empty array.
            for (int i = 0; i < count; i++)
            {
                s[i] = Sprite(name + i);
            }
            return s;
        }

        public static Animator Anim(GameObject go, float clipLength = 1f)
        {
            Animator a = go.AddComponent<Animator>();
            // The clip takes the object's name, and its length is the seconds given, for example 3
            // for the under-construction popup.
            a.clip = new AnimationClip { name = go.name, length = clipLength };
            return a;
        }

        public static Collider2D Col(GameObject go, float width = 10f, float height = 10f)
        {
            Collider2D c = go.AddComponent<Collider2D>();
            // The box is width by height, 10 by 10 unless given, for example 2 by 2 for the wheel
            // pointer.
            c.size = new Vector2(width, height);
            return c;
        }
    }
}
