// Stand-in for the Unity engine: only the members that the game's scripts, the example and the
// tests call. The host (the example, a test) plays the engine: it builds the scene, sends
// Awake, FixedUpdate and the mouse events with SendMessage, and sets Camera.current and
// Input.mousePosition. Nothing is rendered and no sound is played.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public class Object {

    public string name;

    /// <summary>Components of the active GameObjects of the scene.</summary>
    public static T[] FindObjectsOfType<T>() where T : Object {
        return GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().ToArray();
    }

    /// <summary>The GameObject leaves the scene.</summary>
    public static void Destroy(Object obj){
        GameObject.scene.Remove((GameObject)obj);
    }
}

public class GameObject : Object {

    internal static List<GameObject> scene = new List<GameObject>();
    internal List<Component> components = new List<Component>();

    public Transform transform;
    public string tag;
    public int layer;
    public bool activeSelf { get; private set; } = true;

    public GameObject(string name){
        this.name = name;
        transform = AddComponent<Transform>();
        scene.Add(this);
    }

    public static GameObject Find(string name){
        return scene.Find(g => g.activeSelf && g.name == name);
    }

    public void SetActive(bool value){
        activeSelf = value;
    }

    public T AddComponent<T>() where T : Component, new(){
        T component = new T();
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    public T GetComponent<T>(){
        return components.OfType<T>().FirstOrDefault();
    }

    /// <summary>Calls the parameterless method of that name, public or private, on each MonoBehaviour that has it.</summary>
    public void SendMessage(string methodName){
        foreach(MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList()){
            MethodInfo method = behaviour.GetType().GetMethod(methodName,
                BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, System.Type.EmptyTypes, null);
            method?.Invoke(behaviour, null);
        }
    }
}

public class Component : Object {

    public GameObject gameObject { get; internal set; }
    public Transform transform { get { return gameObject.transform; } }

    public T GetComponent<T>(){
        return gameObject.GetComponent<T>();
    }
}

public class Transform : Component {
    public Vector3 position;
    public Vector3 localEulerAngles;
}

public class Behaviour : Component {
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour {}

public class Light : Behaviour {}

public class Camera : Behaviour {

    /// <summary>The camera that the host renders with.</summary>
    public static Camera current;

    /// <summary>Orthographic, one pixel a unit; z is the depth from the camera.</summary>
    public Vector3 WorldToScreenPoint(Vector3 position){
        return position - transform.position;
    }
}

public class Texture : Object {}
public class Texture2D : Texture {}
public class RenderTexture : Texture {}
public class AudioClip : Object {}

public class AudioSource : Behaviour {

    public AudioClip clip;

    public void Play(){}
}

public static class Resources {

    /// <summary>A blank placeholder asset of that name: the game's art and sound are not in the project.</summary>
    public static T Load<T>(string name) where T : Object, new(){
        return new T { name = name };
    }
}

public enum CursorMode { Auto }

public static class Cursor {
    public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode){}
}

public static class Input {

    /// <summary>The mouse: set by the host.</summary>
    public static Vector3 mousePosition;
}

public class HideInInspector : System.Attribute {}

public struct Vector2 {
    public float x, y;
    public static Vector2 zero { get { return new Vector2(); } }
}

public struct Vector3 {

    public float x, y, z;

    public Vector3(float x, float y, float z){
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }

    public float magnitude { get { return (float)System.Math.Sqrt(x*x + y*y + z*z); } }

    /// <summary>A vector shorter than 1e-5 becomes zero.</summary>
    public void Normalize(){
        float length = magnitude;
        this = length > 1e-5f ? this * (1 / length) : new Vector3();
    }

    public static Vector3 Lerp(Vector3 a, Vector3 b, float t){
        return a + (b - a) * System.Math.Clamp(t, 0f, 1f);
    }

    public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
    public static Vector3 operator -(Vector3 a, Vector3 b){ return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    public static Vector3 operator *(Vector3 a, float d){ return new Vector3(a.x * d, a.y * d, a.z * d); }
}

public static class Mathf {
    public const float Deg2Rad = (float)(System.Math.PI / 180);
}

public static class Random {

    private static System.Random random = new System.Random();

    public static float Range(float min, float max){
        return min + (float)random.NextDouble() * (max - min);
    }

    /// <summary>max is exclusive.</summary>
    public static int Range(int min, int max){
        return random.Next(min, max);
    }
}

public struct Ray {

    public Vector3 origin, direction;

    public Ray(Vector3 origin, Vector3 direction){
        this.origin = origin;
        direction.Normalize();
        this.direction = direction;
    }
}

public struct RaycastHit {
    public Collider collider;
}

public struct Bounds {
    public Vector3 center, extents;
}

public class Collider : Component {}

public class BoxCollider : Collider {

    public Vector3 size = new Vector3(1, 1, 1);

    /// <summary>Axis-aligned around transform.position.</summary>
    public Bounds bounds { get { return new Bounds { center = transform.position, extents = size * 0.5f }; } }
}

public static class Physics {

    /// <summary>
    /// The nearest BoxCollider of an active GameObject on a layer of layerMask that the ray meets
    /// within maxDistance; a box that holds the ray's origin is not hit. The default mask leaves
    /// out layer 2.
    /// </summary>
    public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask = ~(1 << 2)){
        hitInfo = new RaycastHit();
        float nearest = maxDistance;
        foreach(BoxCollider box in Object.FindObjectsOfType<BoxCollider>()){
            if((layerMask & (1 << box.gameObject.layer)) == 0){
                continue;
            }
            Bounds bounds = box.bounds;
            float enter = float.NegativeInfinity;
            float exit = float.PositiveInfinity;
            bool holdsOrigin = true;
            for(int i=0; i<3; i++){
                float origin = ray.origin[i];
                float dir = ray.direction[i];
                float min = bounds.center[i] - bounds.extents[i];
                float max = bounds.center[i] + bounds.extents[i];
                if(origin < min || origin > max){
                    holdsOrigin = false;
                    if(dir == 0){
                        enter = float.PositiveInfinity;
                    }
                }
                if(dir != 0){
                    float t1 = (min - origin) / dir;
                    float t2 = (max - origin) / dir;
                    enter = System.Math.Max(enter, System.Math.Min(t1, t2));
                    exit = System.Math.Min(exit, System.Math.Max(t1, t2));
                }
            }
            if(!holdsOrigin && enter <= exit && enter >= 0 && enter <= nearest){
                nearest = enter;
                hitInfo.collider = box;
            }
        }
        return hitInfo.collider != null;
    }
}
}
