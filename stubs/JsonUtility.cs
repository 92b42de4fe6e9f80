// Stand-in for Unity's JsonUtility: public (and [SerializeField]) fields of [Serializable] classes,
// arrays and List<T>, Color and vectors as objects of their fields; null arrays and strings are
// written as empty.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
    public static class JsonUtility
    {
        public static string ToJson(object obj)
        {
            return obj == null ? "" : Write(obj, obj.GetType()).ToJsonString();
        }

        /// <summary>
        /// A top-level JSON array is read here into a T[] or List&lt;T&gt;, whereas Unity's
        /// JsonUtility throws unless the JSON text is an object.
        /// </summary>
        public static T FromJson<T>(string json)
        {
            return (T)Read(JsonNode.Parse(json), typeof(T));
        }

        private static IEnumerable<FieldInfo> Fields(Type type)
        {
            return type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(f => !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField))));
        }

        private static Type ElementType(Type type)
        {
            return type.IsArray ? type.GetElementType() : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
        }

        private static JsonNode Write(object value, Type type)
        {
            if (type == typeof(string)) return JsonValue.Create((string)value ?? "");
            if (type == typeof(bool)) return JsonValue.Create((bool)value);
            if (type.IsEnum) return JsonValue.Create(Convert.ToInt32(value));
            if (type == typeof(float)) return JsonNode.Parse(((float)value).ToString("R", CultureInfo.InvariantCulture));
            if (type.IsPrimitive) return JsonNode.Parse(Convert.ToString(value, CultureInfo.InvariantCulture));
            Type element = ElementType(type);
            if (element != null)
            {
                JsonArray array = new JsonArray();
                if (value != null)
                {
                    foreach (object item in (IEnumerable)value)
                    {
                        array.Add(Write(item, element));
                    }
                }
                return array;
            }
            JsonObject o = new JsonObject();
            if (value == null) value = Activator.CreateInstance(type);
            foreach (FieldInfo f in Fields(type))
            {
                o[f.Name] = Write(f.GetValue(value), f.FieldType);
            }
            return o;
        }

        private static object Read(JsonNode node, Type type)
        {
            if (node == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type == typeof(string)) return node.GetValue<JsonElement>().ToString();
            if (type.IsEnum) return Enum.ToObject(type, node.GetValue<int>());
            if (type.IsPrimitive) return Convert.ChangeType(node.GetValue<JsonElement>().ToString(), type, CultureInfo.InvariantCulture);
            Type element = ElementType(type);
            if (element != null)
            {
                JsonArray array = node.AsArray();
                Array items = Array.CreateInstance(element, array.Count);
                for (int i = 0; i < array.Count; i++)
                {
                    items.SetValue(Read(array[i], element), i);
                }
                if (type.IsArray) return items;
                IList list = (IList)Activator.CreateInstance(type);
                foreach (object item in items)
                {
                    list.Add(item);
                }
                return list;
            }
            object result = Activator.CreateInstance(type, true);
            JsonObject o = node.AsObject();
            foreach (FieldInfo f in Fields(type))
            {
                if (o.TryGetPropertyValue(f.Name, out JsonNode v)) f.SetValue(result, Read(v, f.FieldType));
            }
            return result;
        }
    }
}
